/*
 * Scores how well the player-set sun, river and wind levels match each season, and shows the
 * result on the HUD. Start builds a table of ideal levels per season and publishes the instance
 * through the static field. The table's rows are summer, autumn, winter and spring, the same order
 * as Manager.seasonToInt, and its columns are sun, river and wind. The per-season methods grade
 * the match in three steps, and output elements use that grade as growth speed. Update works out a
 * continuous 0 to 1 match each frame for the season slider and adds it to the manager's score.
 */
using UnityEngine;
using UnityEngine.UI;

public class AmbienteScript : MonoBehaviour
{
    /// <summary>
    /// Set in Start and read by OutputElementScript.Start, so it stays null until this Start has
    /// run.
    /// </summary>
    public static AmbienteScript ambiente;

    public GameObject rio, vento, sol, estacao;

    public Text hud_pontuacao;

    /*
     * Esta matriz indica a intensidade ambiental aceitavel de cada elemento em cada estacao
     */
    public float[,] estacoes_base;
    
    /// <summary>
    /// The three grades from low to high; they are also the only amounts qualidadeAmbiente can add
    /// for each element.
    /// </summary>
    public float[] conceitos;
    public Manager manager;

    // Use this for initialization
    void Start()
    {
        conceitos = new float[] { 0.1f, 0.5f, 1.0f };
        estacoes_base = new float[,] {
            { conceitos[2], conceitos[2], conceitos[1] },
            { conceitos[1], conceitos[1], conceitos[2] },
            { conceitos[0], conceitos[0], conceitos[2] },
            { conceitos[1], conceitos[2], conceitos[1] }
            };

        ambiente = this;
    }

    // Update is called once per frame
    void Update()
    {    
        estacaoAtualParaHUD();
    }
    
    /// <summary>
    /// Row 3 of estacoes_base is spring, and the other wrappers map summer, autumn and winter to
    /// rows 0, 1 and 2.
    /// </summary>
    public float primaveraFavoravel()
    {
        return qualidadeAmbiente(3);
    }

    public float veraoFavoravel()
    {
        return qualidadeAmbiente(0);
    }

    public float outonoFavoravel()
    {
        return qualidadeAmbiente(1);
    }

    public float invernoFavoravel()
    {
        return qualidadeAmbiente(2);
    }

    /*
     * Para cada elemento da estacao, checar o quao favoravel no ambiente o elemento eh
     * e retornar um valor de acordo
     */
    float qualidadeAmbiente(int indice_estacao)
    {
        // An element within 0.1 of its ideal earns 1.0, one within 0.2 inclusive earns 0.5, and
        // one further off earns 0.1; the three results are then averaged.
        float EPS_1 = 0.1f, EPS_2 = 0.2f;
        float conceito_final = 0f;

        // Condicao para o elemento Sol
        
        if( Mathf.Abs(manager.rate_sol_intensity - estacoes_base[indice_estacao, 0]) <  EPS_1 )
        {
            conceito_final += conceitos[2];
        }
        else if( Mathf.Abs(manager.rate_sol_intensity - estacoes_base[indice_estacao, 0]) <= EPS_2 )
        {
            conceito_final += conceitos[1];
        }
        else if( Mathf.Abs(manager.rate_sol_intensity - estacoes_base[indice_estacao, 0]) > EPS_2 )
        {
            conceito_final += conceitos[0];
        }


        // Condicao para o elemento Rio 
        if (Mathf.Abs(manager.rate_rio_intensity - estacoes_base[indice_estacao, 1]) < EPS_1)
        {
            conceito_final += conceitos[2];
        }
        else if (Mathf.Abs(manager.rate_rio_intensity - estacoes_base[indice_estacao, 1]) <= EPS_2)
        {
            conceito_final += conceitos[1];
        }
        else if (Mathf.Abs(manager.rate_rio_intensity - estacoes_base[indice_estacao, 1]) > EPS_2)
        {
            conceito_final += conceitos[0];
        }


        // Condicao para o elemento Vento 
        if (Mathf.Abs(manager.rate_vento_intensity - estacoes_base[indice_estacao, 2]) < EPS_1)
        {
            conceito_final += conceitos[2];
        }
        else if (Mathf.Abs(manager.rate_vento_intensity - estacoes_base[indice_estacao, 2]) <= EPS_2)
        {
            conceito_final += conceitos[1];
        }
        else if (Mathf.Abs(manager.rate_vento_intensity - estacoes_base[indice_estacao, 2]) > EPS_2)
        {
            conceito_final += conceitos[0];
        }


        //Calcula a media dos conceitos
        conceito_final /= 3f;

        // The average is turned back into a grade: above 0.5 gives 1.0, above 0.1 up to 0.5 gives
        // 0.5, and anything else gives 0.1. Example for summer (ideals 1.0, 1.0, 0.5): rates 0.95,
        // 0.85 and 0.9 earn 1.0, 0.5 and 0.1, which average 0.53 and return 1.0.
        if (conceito_final <= conceitos[2] && conceito_final > conceitos[1])
        {
            return 1.0f;
        }else if (conceito_final <= conceitos[1] && conceito_final > conceitos[0])
        {
            return 0.5f;
        }
        else {
            return 0.1f;
        }
    }

    /*
     *  Metodo que atualiza o HUD do mostrador da estacao atual
     */
    void estacaoAtualParaHUD()
    {
        float vmax = 1.0f;

        rio.transform.GetComponent<Slider>().maxValue = vmax;
        rio.transform.GetComponent<Slider>().value = manager.rate_rio_intensity;
        
        sol.transform.GetComponent<Slider>().maxValue = vmax;
        sol.transform.GetComponent<Slider>().value = manager.rate_sol_intensity;

        vento.transform.GetComponent<Slider>().maxValue = vmax;
        vento.transform.GetComponent<Slider>().value = manager.rate_vento_intensity;

        float conceito_final = 0f;

        // Picks the current season's row, so Manager.Start must already have filled seasonToInt.
        int indice_estacao = manager.seasonToInt[manager.season_state];

        // The divisor is the largest distance a rate between 0 and 1 can be from the ideal, so
        // each term below ranges from 0 to 1.
        float sol_s = estacoes_base[indice_estacao, 0] > 0.5f ? estacoes_base[indice_estacao, 0] : 1.0f - estacoes_base[indice_estacao, 0];
        float rio_s = estacoes_base[indice_estacao, 1] > 0.5f ? estacoes_base[indice_estacao, 1] : 1.0f - estacoes_base[indice_estacao, 1];
        float vento_s = estacoes_base[indice_estacao, 2] > 0.5f ? estacoes_base[indice_estacao, 2] : 1.0f - estacoes_base[indice_estacao, 2];

        // Each element adds a third of its closeness, so the total stays between 0 and 1. Example:
        // an ideal of 0.5 gives a divisor of 0.5, and a rate of 0.75 adds (1 − 0.25 / 0.5) / 3 ≈
        // 0.17.
        conceito_final += (1.0f - Mathf.Abs(manager.rate_sol_intensity - estacoes_base[indice_estacao, 0]) / sol_s) / 3.0f;
        conceito_final += (1.0f - Mathf.Abs(manager.rate_rio_intensity - estacoes_base[indice_estacao, 1]) / rio_s) / 3.0f;
        conceito_final += (1.0f - Mathf.Abs(manager.rate_vento_intensity - estacoes_base[indice_estacao, 2]) / vento_s) / 3.0f;

        estacao.transform.GetComponent<Slider>().maxValue = vmax;
        estacao.transform.GetComponent<Slider>().value = conceito_final ;

        // Added once per frame, so how fast the score grows depends on how many frames run; the
        // HUD shows it cut down to an integer.
        manager.pontuacao += conceito_final;

        hud_pontuacao.text = "" + (int)manager.pontuacao;
    }
}
