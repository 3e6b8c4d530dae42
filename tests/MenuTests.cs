/*
 * Each case restarts from Menu with Program.Iniciar, clicks a menu button and expects the named
 * scene. "click back" then looks up a public back method on a root script of the new scene. The
 * quit test listens to Application.quitting, the same event that ends Program.Main's loop.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void Botoes_do_menu_carregam_as_cenas_e_back_volta_ao_menu()
    {
        foreach ((string botao, string cena) in new[] { ("startButton", "CenaDoPelrorix2"), ("aboutusButton", "AboutUs"), ("aboutgameButton", "AboutGame") })
        {
            Program.Iniciar();
            Program.Executar("click " + botao);
            Assert.Equal(cena, SceneManager.GetActiveScene().name);
            Program.Executar("click back");
            Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void QuitButton_pede_para_sair()
    {
        bool pediu = false;
        Application.quitting += () => pediu = true;
        Program.Iniciar();
        Program.Executar("click quitButton");
        Assert.True(pediu);
    }
}
