using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the season cycle on a timer and tells every element when a season starts.
/// </summary>
public class Manager : MonoBehaviour
{
    /* Instância do Manager para que esse atributo seja acessado
     * pelas classes de elementos de saída sem ter a necessidade de 
     * se ter uma referência na inspector
     */
    public static Manager managerInstance;

    /// <summary>
    /// A ratio from 0 to 1, the range used by estacoes_base and the sliders. For example, 30 out of
    /// a maximum of 40 gives 0.75.
    /// </summary>
    public float rate_sol_intensity
    {
        get { return Mathf.Clamp(sol_intensity / max_sol_intensity, 0f, 1f); }
    }

    public float rate_vento_intensity
    {
        get { return Mathf.Clamp(vento_intensity / max_vento_intensity, 0f, 1f); }
    }

    public float rate_rio_intensity
    {
        get { return Mathf.Clamp(rio_intensity / max_rio_intensity, 0f, 1f); }
    }

    /*
     * Intensidades atuais e valores maximos que cada elemento do jogo pode chegar
     */
    public float sol_intensity;
    public float vento_intensity;
    public float rio_intensity;

    public float max_sol_intensity;
    public float max_vento_intensity;
    public float max_rio_intensity;

    //Pontuacao acumulada do jogador, exibida no HUD
    public float pontuacao;

    /*
     * Enumerador de estados para as estacoes do ano
     */
    public enum SEASON_STATES { PRIMAVERA, VERAO, OUTONO, INVERNO };
    /*
     * Estado atual da estacao.
     * Inicializa o jogo no estado 'VERAO'
     */
    public SEASON_STATES season_state, prev_season_state;

    /// <summary>
    /// Row index into AmbienteScript.estacoes_base for each season.
    /// </summary>
    public Dictionary<SEASON_STATES, int> seasonToInt;

    /*
     * Dicionario que indica a sequencia em que as estacoes vao sendo passadas no jogo,
     * e isso significa: 
     * a estacao VERAO leva para OUTONO
     * a estacao OUTONO leva para INVERNO
     * a estacao INVERNO leva para PRIMAVERA
     * a estacao PRIMAVERA leva para VERAO
     */
    public Dictionary<SEASON_STATES, SEASON_STATES> seasonOrder;

    //Vetor de elementos que iram explicar as mudanças de estado
    public OutputElementScript[] elements;

    //Timer
    public float timer;

    //Tempo que cada estação vai durar
    public float seasonTime;

    //HUD da estação atual
    public Text hudEstacaoText;

    //Audios
    public AudioManager audioManager;

    // Use this for initialization
    void Start()
    {
        // Update reads seasonOrder, which exists only after this Start.
        managerInstance = this;

        seasonToInt = new Dictionary<Manager.SEASON_STATES, int>();
        seasonToInt.Add(Manager.SEASON_STATES.VERAO, 0);
        seasonToInt.Add(Manager.SEASON_STATES.OUTONO, 1);
        seasonToInt.Add(Manager.SEASON_STATES.INVERNO, 2);
        seasonToInt.Add(Manager.SEASON_STATES.PRIMAVERA, 3);

        seasonOrder = new Dictionary<SEASON_STATES, SEASON_STATES>();
        seasonOrder.Add(SEASON_STATES.VERAO, SEASON_STATES.OUTONO);
        seasonOrder.Add(SEASON_STATES.OUTONO, SEASON_STATES.INVERNO);
        seasonOrder.Add(SEASON_STATES.INVERNO, SEASON_STATES.PRIMAVERA);
        seasonOrder.Add(SEASON_STATES.PRIMAVERA, SEASON_STATES.VERAO);
    }

    private void Awake()
    {
        prev_season_state = SEASON_STATES.PRIMAVERA;
        season_state = SEASON_STATES.VERAO;

        hudEstacaoText.text = season_state.ToString();

        // The timer starts at 30, not 0. With seasonTime 20, the first frame already moves VERAO
        // to OUTONO. With seasonTime 50, the first season lasts 20 s.
        timer = 30.0f;

        pontuacao = 0f;

        updateElements();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        // Comeca o processo de mudanca de estacao
        if (timer > seasonTime)
        {
            // Elements read manager.season_state, so it must be updated before updateElements.
            season_state = seasonOrder[season_state];
            updateElements();

            Debug.Log("Começou estaçao: " + season_state);
            hudEstacaoText.text = season_state.ToString();
            
            audioManager.play(season_state);

            // Time past seasonTime is discarded instead of carried into the next season.
            timer = 0f;
        }
    }

    void updateElements()
    {
        foreach (OutputElementScript oe in elements)
        {
            oe.startNewSeason(season_state);
        }
    }
}
