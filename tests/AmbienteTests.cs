/*
 * Checks the season cycle, the favourability functions and the HUD by driving the game only
 * through Cena. Cena.Jogo loads Menu and clicks startButton, and Cena.Esperar runs 0.1 s frames
 * through Program.Executar. Rates are written straight into Manager's intensity fields. They are
 * read back from the sliders with Program.Valor and from the HUD text components. Taxas and Taxa
 * build rates that lie a chosen distance from one row of estacoes_base, so each favourability
 * function can be tested at exact distances.
 */
using System;
using Xunit;

public class AmbienteTests
{
    [Fact]
    public void Estacoes_giram_a_cada_seasonTime_com_texto_e_musica()
    {
        Cena.Jogo();
        Manager manager = Cenas.manager;
        AudioManager audio = manager.audioManager;
        // O Awake comeca o timer em 30 s
        Cena.Esperar(manager.seasonTime - 30f - 0.5f);
        Assert.Equal("VERAO", manager.hudEstacaoText.text);
        // The extra second crosses the first change, so the loop starts in OUTONO. Each pass waits
        // seasonTime - 1 to sit just before the next change, checks the state, then crosses it
        // with 1 s.
        Cena.Esperar(1f);
        // The last entry, VERAO, checks that the cycle wraps back to summer after spring.
        foreach (Manager.SEASON_STATES estacao in new[] { Manager.SEASON_STATES.OUTONO, Manager.SEASON_STATES.INVERNO, Manager.SEASON_STATES.PRIMAVERA, Manager.SEASON_STATES.VERAO })
        {
            Assert.Equal(estacao.ToString(), manager.hudEstacaoText.text);
            Assert.True(audio.source.isPlaying);
            // The clip the asserts expect is the lowercased enum name, for example OUTONO gives
            // "outono".
            Assert.Equal(estacao.ToString().ToLowerInvariant(), audio.source.clip.name);
            Cena.Esperar(manager.seasonTime - 1f);
            Assert.Equal(estacao, manager.season_state);
            Cena.Esperar(1f);
        }
    }

    [Fact]
    public void Funcoes_das_estacoes_dao_1_0_5_ou_0_1_pela_distancia_a_linha_da_estacao()
    {
        Cena.Jogo();
        AmbienteScript ambiente = Cenas.ambiente;
        // The index of each function matches its row in estacoes_base: row 0 is summer, then
        // autumn, winter and spring.
        Func<float>[] funcoes = { ambiente.veraoFavoravel, ambiente.outonoFavoravel, ambiente.invernoFavoravel, ambiente.primaveraFavoravel };
        for (int linha = 0; linha < funcoes.Length; ++linha)
        {
            // All three rates sit at the same distance from the row. A distance of 0.05 expects
            // 1.0, 0.15 expects 0.5 and 0.7 expects 0.1.
            foreach ((float distancia, float conceito) in new[] { (0.05f, 1.0f), (0.15f, 0.5f), (0.7f, 0.1f) })
            {
                Taxas(linha, distancia, distancia, distancia);
                Assert.Equal(conceito, funcoes[linha]());
            }
        }
        // Um elemento perto, um no meio e um entre 0.2 e 0.6: (1 + 0.5 + 0.1) / 3 > 0.5
        foreach ((float sol, float rio, float vento) in new[] { (0.3f, 0.05f, 0.15f), (0.15f, 0.3f, 0.05f), (0.05f, 0.15f, 0.3f) })
        {
            // Each triple rotates which element is near, middle or far, so the average exceeds 0.5
            // whichever element is the near one.
            Taxas(0, sol, rio, vento);
            Assert.Equal(1.0f, ambiente.veraoFavoravel());
        }
    }

    [Fact]
    public void HUD_mostra_as_taxas_e_a_proximidade_da_estacao_e_a_pontuacao_cresce_com_ela()
    {
        Cena.Jogo();
        Manager manager = Cenas.manager;
        AmbienteScript ambiente = Cenas.ambiente;
        // Intensities are set as fractions of their maxima. The asserts below expect each slider
        // to show that fraction.
        manager.sol_intensity = 0.5f * manager.max_sol_intensity;
        manager.rio_intensity = 0.2f * manager.max_rio_intensity;
        manager.vento_intensity = manager.max_vento_intensity;
        // 5 s is 50 frames. With a proximity of 0.7 / 3 ≈ 0.233, the score text expected is
        // (int)(50 × 0.233) = 11.
        Cena.Esperar(5f);

        Assert.Equal(0.5f, Program.Valor(ambiente.sol), 3);
        Assert.Equal(0.2f, Program.Valor(ambiente.rio), 3);
        Assert.Equal(1.0f, Program.Valor(ambiente.vento), 3);
        // Verao {1, 1, 0.5}: (1 - 0.5 / 1) / 3 + (1 - 0.8 / 1) / 3 + (1 - 0.5 / 0.5) / 3
        float proximidade = 0.7f / 3f;
        Assert.Equal(proximidade, Program.Valor(ambiente.estacao), 3);
        // 50 quadros desde as taxas
        Assert.Equal(((int)(50 * proximidade)).ToString(), ambiente.hud_pontuacao.text);
    }

    // Cada taxa a sua distancia da linha da estacao em estacoes_base, dentro de 0..1
    static void Taxas(int linha, float sol, float rio, float vento)
    {
        Manager manager = Cenas.manager;
        // Columns are taken as 0 sun, 1 river, 2 wind, in the same order Taxas writes them.
        float[,] bases = Cenas.ambiente.estacoes_base;
        manager.sol_intensity = Taxa(bases[linha, 0], sol) * manager.max_sol_intensity;
        manager.rio_intensity = Taxa(bases[linha, 1], rio) * manager.max_rio_intensity;
        manager.vento_intensity = Taxa(bases[linha, 2], vento) * manager.max_vento_intensity;
    }

    static float Taxa(float valor, float distancia)
    {
        // The distance is added unless that passes 1, in which case it is subtracted. For example,
        // base 1 with distance 0.15 gives 0.85, and base 0 gives 0.15.
        return valor + distancia <= 1f ? valor + distancia : valor - distancia;
    }
}
