/*
 * Checks tree leaves, growth ticks, sky and sun changes, river scrolling and disappearing leaf
 * groups, all by running frames through Cena. A change in ArvoreScript.start_time is taken as the
 * mark of a growth tick. Tick runs 0.1 s frames until it changes, and Folhas counts the active
 * leaf groups, so leaf changes are measured across exactly one tick.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ElementosTests
{
    [Fact]
    public void No_outono_cai_um_grupo_por_tick_com_particulas_e_na_primavera_nascem_tres()
    {
        Cena.Jogo();
        ArvoreScript arvore = Cenas.Elemento<ArvoreScript>();
        ParticleSystem caindo = arvore.gameObject.GetComponentInChildren<ParticleSystem>();
        // Ate runs 0.1 s frames until season_state matches and returns at once if it already does.
        Cena.Ate(Manager.SEASON_STATES.OUTONO);
        int antes = Folhas(arvore);
        // The falling particles must be off before the first autumn tick and on after it, when
        // exactly one group is gone.
        Assert.False(caindo.isPlaying);
        Tick(arvore);
        Assert.Equal(antes - 1, Folhas(arvore));
        Assert.True(caindo.isPlaying);

        Cena.Ate(Manager.SEASON_STATES.PRIMAVERA);
        antes = Folhas(arvore);
        Tick(arvore);
        // In spring a single tick is expected to add three groups.
        Assert.Equal(antes + 3, Folhas(arvore));
    }

    [Fact]
    public void Estacao_que_comeca_com_as_folhas_erradas_atrasa_o_crescimento()
    {
        Cena.Jogo();
        ArvoreScript arvore = Cenas.Elemento<ArvoreScript>();
        // O outono pede as folhas cheias do verao
        Cena.Ate(Manager.SEASON_STATES.OUTONO);
        Assert.Equal(0f, arvore.growth_penalty);
        // O inverno pede nenhuma, e elas ainda estao caindo
        Cena.Ate(Manager.SEASON_STATES.INVERNO);
        Assert.Equal(1f, arvore.growth_penalty);
        // The first Tick lines up on a tick boundary, so the span between the next two ticks is a
        // whole interval. That span must exceed the base delay plus the penalty.
        Tick(arvore);
        float inicio = arvore.start_time;
        Tick(arvore);
        Assert.True(arvore.start_time - inicio > arvore.time_delay_growth + arvore.growth_penalty);
    }

    [Fact]
    public void Ceu_e_sol_vao_para_os_da_estacao_a_coroa_gira_e_o_rio_corre()
    {
        Cena.Jogo();
        CeuScript ceu = Cenas.Elemento<CeuScript>();
        SolScript sol = Cenas.Elemento<SolScript>();
        RiverMovingScript rio = Cenas.Elemento<RiverMovingScript>();
        Transform coroa = sol.coroaSpriteObject.transform;
        float rotacao = coroa.eulerAngles.z;
        float offset = Offset(rio);
        Cena.Esperar(Program.Passo);
        // Per frame, the crown turns by actualRotation × 0.1 and the river offset grows by
        // multOffset × 0.1.
        Assert.Equal(rotacao + sol.actualRotation * Program.Passo, coroa.eulerAngles.z, 3);
        Assert.True(sol.actualRotation > 0f);
        Assert.Equal(offset + rio.multOffset * Program.Passo, Offset(rio), 3);

        // Ainda no verao
        Cena.Esperar(8f);
        Assert.Equal(ceu.veraoColor, ceu.sprite.color);
        Assert.Equal(sol.veraoScale, sol.transform.localScale);

        Cena.Ate(Manager.SEASON_STATES.OUTONO);
        // Waiting seasonTime - 1 after entering autumn stays inside it. The asserts expect the
        // colour and scale to have reached the autumn values exactly by then.
        Cena.Esperar(Cenas.manager.seasonTime - 1f);
        Assert.Equal(ceu.outonoColor, ceu.sprite.color);
        Assert.Equal(sol.outonoScale, sol.transform.localScale);
    }

    [Fact]
    public void Grupo_de_folhas_some_quando_start_to_desapear()
    {
        Cena.Jogo();
        GameObject folhas = Cenas.Elemento<ArvoreScript>().leaves[0];
        folhas.GetComponent<LeavesGroupScript>().start_to_desapear = true;
        Cena.Esperar(Program.Passo);
        // A single frame after setting the flag is enough for the group to be deactivated.
        Assert.False(folhas.activeSelf);
    }

    static int Folhas(ArvoreScript arvore)
    {
        return arvore.leaves.Count(l => l.activeSelf);
    }

    // Quadros ate o proximo tick de crescimento da arvore
    static void Tick(ArvoreScript arvore)
    {
        // The loop exits on the first frame whose start_time differs from the one read here.
        float inicio = arvore.start_time;
        while (arvore.start_time == inicio)
            Cena.Esperar(Program.Passo);
    }

    static float Offset(RiverMovingScript rio)
    {
        return rio.GetComponent<Renderer>().material.GetTextureOffset("_MainTex").y;
    }
}
