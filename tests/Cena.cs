using System.Globalization;
using Xunit;

// O motor e estatico: um teste de cada vez
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// O jogo, como o exemplo o roda: Menu, clique em startButton, quadros de 0.1 s
static class Cena
{
    public static void Jogo()
    {
        Program.Iniciar();
        Program.Executar("click startButton");
    }

    public static void Esperar(float segundos)
    {
        // The invariant culture writes "0.1" and not "0,1", which the command parser would not
        // read in a Portuguese locale.
        Program.Executar("wait " + segundos.ToString(CultureInfo.InvariantCulture));
    }

    public static void Ate(Manager.SEASON_STATES estacao)
    {
        // This stops up to one step after the change, and never returns if the season is not
        // reached.
        while (Cenas.manager.season_state != estacao)
            Esperar(Program.Passo);
    }
}
