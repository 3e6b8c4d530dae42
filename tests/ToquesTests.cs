/*
 * Drives touch input through Program.Executar. A swipe is a Began frame at the first point and a
 * Moved frame at the second. A pinch does the same with two fingers, D1 then D2 apart. The
 * expected values show each gesture adding its delta to the current intensity, not setting it.
 */
using UnityEngine;
using Xunit;

// Pontos da tela como no README: sol em (640, 384), rio em x 112..208 e y 0..240, Arvore1 em (448, 120)
public class ToquesTests
{
    [Fact]
    public void Swipe_horizontal_muda_o_vento_com_som_e_particulas_no_toque()
    {
        Cena.Jogo();
        InputScript input = Cenas.input;
        // From x 100 to 600 is +500.
        Program.Executar("swipe 100 240 600 240");
        Assert.Equal(input.multSpeedWind * 500f, Cenas.manager.vento_intensity, 3);
        Assert.Same(input.soundEffects[0], input.source.clip);
        Assert.True(input.source.isPlaying);
        Assert.True(input.vento_p.isPlaying);
        // The wind particles are expected at the world point of the last touch, converted with z
        // 10.
        Vector3 ponto = Camera.main.ScreenToWorldPoint(new Vector3(600f, 240f, 10f));
        Assert.Equal(ponto.x, input.vento_p.transform.position.x, 3);
        Assert.Equal(ponto.y, input.vento_p.transform.position.y, 3);

        // The -200 move takes 500 to 300.
        Program.Executar("swipe 600 240 400 240");
        Assert.Equal(input.multSpeedWind * 300f, Cenas.manager.vento_intensity, 3);
    }

    [Fact]
    public void Swipe_vertical_no_rio_muda_o_rio_e_fora_dele_nada()
    {
        Cena.Jogo();
        InputScript input = Cenas.input;
        // From y 40 to 200 is +160, inside the river's x range.
        Program.Executar("swipe 160 40 160 200");
        Assert.Equal(input.multSpeedRiver * 160f, Cenas.manager.rio_intensity, 3);
        Assert.Same(input.soundEffects[1], input.source.clip);
        Assert.True(input.rio_p.isPlaying);

        Program.Executar("swipe 160 200 160 100");
        // The -100 move takes 160 to 60.
        Assert.Equal(input.multSpeedRiver * 60f, Cenas.manager.rio_intensity, 3);

        // At x 300, outside the river, the value must stay 60.
        Program.Executar("swipe 300 40 300 200");
        Assert.Equal(input.multSpeedRiver * 60f, Cenas.manager.rio_intensity, 3);
    }

    [Fact]
    public void Pinca_no_sol_muda_o_sol_e_longe_dele_nada()
    {
        Cena.Jogo();
        InputScript input = Cenas.input;
        // Finger gap 40 to 100 is +60 at the sun's centre. The next pinch, 100 to 80, is -20,
        // giving 40.
        Program.Executar("pinch 640 384 40 100");
        Assert.Equal(input.multIntensitySun * 60f, Cenas.manager.sol_intensity, 3);
        Assert.True(input.sol_p.isPlaying);

        Program.Executar("pinch 640 384 100 80");
        Assert.Equal(input.multIntensitySun * 40f, Cenas.manager.sol_intensity, 3);

        // Centred at (200, 300), away from the sun, the pinch must leave 40 unchanged.
        Program.Executar("pinch 200 300 40 100");
        Assert.Equal(input.multIntensitySun * 40f, Cenas.manager.sol_intensity, 3);
    }

    [Fact]
    public void Toque_que_passa_sobre_uma_arvore_a_anima()
    {
        Cena.Jogo();
        // The path passes near Arvore1 only, so only arvores[0] should animate.
        Program.Executar("swipe 440 100 480 110");
        Assert.True(Cenas.input.arvores[0].GetComponent<Animation>().isPlaying);
        Assert.False(Cenas.input.arvores[1].GetComponent<Animation>().isPlaying);
    }
}
