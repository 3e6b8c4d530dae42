/*
 * Makes a tree's leaves appear in spring and fall in autumn, at a pace set by how favourable the
 * environment is. Start shows or hides all leaves to match the starting season. Each frame the
 * season methods set the growth speed and the leaf mode. On each growth tick the speed is added to
 * the growth, the highest threshold reached is found, and leaves are hidden or shown. A tree whose
 * leaves don't fit a new season waits longer between ticks.
 */
using UnityEngine;

public class ArvoreScript : OutputElementScript {

    /*
     *  Essa variavel a enum abaixo descreve os estados das Folhas
     */
    public enum LEAF_STATE { NONE, GROW, FALL, FULL }
    public LEAF_STATE leaf_actual_state;


    public float[] arvore_barra_crescimento;
    public float time_delay_growth;
    public float start_time;

    public GameObject [] leaves;

    // Use this for initialization
    void Start() {

        time_delay_growth = 3.0f;
        start_time = Time.time;

        growth_vel = 0f;
        growth_penalty = 0f;
        actual_growth = 0f;

        switch (ambiente.manager.season_state) {
            case Manager.SEASON_STATES.PRIMAVERA:
                leaf_actual_state = LEAF_STATE.NONE;
                foreach (GameObject l in leaves) {
                    l.SetActive(false);
                }
                break;
            case Manager.SEASON_STATES.VERAO:
                leaf_actual_state = LEAF_STATE.FULL;
                foreach (GameObject l in leaves) {
                    l.SetActive(true);
                }
                break;
            case Manager.SEASON_STATES.OUTONO:
                leaf_actual_state = LEAF_STATE.FULL;
                foreach (GameObject l in leaves) {
                    l.SetActive(true);
                }
                break;
            case Manager.SEASON_STATES.INVERNO:
                leaf_actual_state = LEAF_STATE.NONE;
                foreach (GameObject l in leaves) {
                    l.SetActive(false);
                }
                break;
        }

        arvore_barra_crescimento = new float[] { 0f, 3f, 6f , 10f };
    }

    // Update is called once per frame
    void Update() {
        // All four are called, but each acts only in the current season, and only the spring and
        // autumn overrides change the leaf mode.
        execPrimavera();
        execVerao();
        execOutono();
        execInverno();

        // A tick happens every 3 seconds, or every 4 while startNewSeason has set the penalty.
        if (Time.time - start_time > time_delay_growth + growth_penalty) {
            int i = 0;

            actual_growth += growth_vel;

            // Stops at the first threshold above the growth, or at the last index, so i − 1 is the
            // highest threshold reached. Example: growth 3.5 stops at i = 2 and passes 1
            // (threshold 3), while growth 12 stops at i = 3 and passes 2 (threshold 6). Growth
            // never goes below 0, so i is at least 1.
            for (; actual_growth >= arvore_barra_crescimento[i] && i < arvore_barra_crescimento.Length-1 ; ++i);
            if (leaf_actual_state == LEAF_STATE.FALL) {
                fallingLeaves(i - 1);
            } else if (leaf_actual_state == LEAF_STATE.GROW) {
                growingLeaves(i - 1);
            }

            start_time = Time.time;
        }
    }

    void fallingLeaves(int actual_barra) {
        //Se as folhas estao caindo, desativa as folhas
        int cont_b = 1;

        // Hides at most one leaf per tick, the first active one in array order.
        for (int i = 0; cont_b > 0 && i < leaves.Length; ++i) {
            if (leaves[i].activeSelf) {
                leaves[i].SetActive(false);
                cont_b--;
            }
        }

        // actual_barra always points to a threshold already reached, so this test holds and the
        // mode becomes NONE; during autumn, execOutono sets FALL again on the next frame.
        if ( actual_growth >= arvore_barra_crescimento[actual_barra]) {
            leaf_actual_state = LEAF_STATE.NONE;
        }

        if (!gameObject.GetComponentInChildren<ParticleSystem>().isPlaying) {
            gameObject.GetComponentInChildren<ParticleSystem>().Play();
            gameObject.GetComponentInChildren<ParticleSystem>().loop = true;
        }
    }

    void growingLeaves(int actual_barra) {
        int cont_b = 3;

        // Shows up to three hidden leaves per tick, first in array order; as in fallingLeaves, the
        // next test sets FULL until execPrimavera sets GROW again.
        for (int i = 0; cont_b > 0 && i < leaves.Length; ++i) {
            if (!leaves[i].activeSelf) {
                leaves[i].SetActive(true);
                cont_b--;
            }
        }

        if (actual_growth >= arvore_barra_crescimento[actual_barra]) {
            leaf_actual_state = LEAF_STATE.FULL;
        }
    }

    public override void execPrimavera() {
        if (manager.season_state == Manager.SEASON_STATES.PRIMAVERA) {
            growth_vel = ambiente.primaveraFavoravel();
            leaf_actual_state = LEAF_STATE.GROW;
        }
    }


    public override void execOutono() {
        if (manager.season_state == Manager.SEASON_STATES.OUTONO) {
            growth_vel = ambiente.outonoFavoravel();
            leaf_actual_state = LEAF_STATE.FALL;
        }
    }

    public override void startNewSeason(Manager.SEASON_STATES newState) {
        base.startNewSeason(newState);

        // && binds tighter than ||, so each line pairs one season with the leaf mode it expects:
        // full in summer and autumn, none in winter and spring.
        if (ambiente.manager.season_state == Manager.SEASON_STATES.VERAO && leaf_actual_state != LEAF_STATE.FULL ||
                ambiente.manager.season_state == Manager.SEASON_STATES.OUTONO && leaf_actual_state != LEAF_STATE.FULL ||
                ambiente.manager.season_state == Manager.SEASON_STATES.INVERNO && leaf_actual_state != LEAF_STATE.NONE ||
                ambiente.manager.season_state == Manager.SEASON_STATES.PRIMAVERA && leaf_actual_state != LEAF_STATE.NONE) {
            growth_penalty = 1.0f;
        }
        else {
            growth_penalty = 0.0f;
        }
    }
}
