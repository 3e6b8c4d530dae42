/*
 * Base class for scene elements that react to the seasons. It caches the manager and environment
 * singletons. Each season method sets the growth speed from that season's grade, but only while
 * that season is current. Manager calls startNewSeason on every element at each season change, and
 * here that resets the growth.
 */
using UnityEngine;

public class OutputElementScript : MonoBehaviour
{
    public AmbienteScript ambiente;
    public Manager manager;


    //Valores de ganho atual, valores ganhos de acordo com as intensidades ambientais
    public float actual_growth, growth_vel, max_growth;
    /// <summary>
    /// Extra seconds between growth ticks; only ArvoreScript sets it above zero.
    /// </summary>
    public float growth_penalty;
    // Use this for initialization
    void Start()
    {
        ambiente = AmbienteScript.ambiente;
        manager = Manager.managerInstance;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public virtual void execPrimavera()
    {
        if (manager.season_state == Manager.SEASON_STATES.PRIMAVERA)
        {
            growth_vel = ambiente.primaveraFavoravel();
        }
    }

    public virtual void execVerao()
    {
        if (manager.season_state == Manager.SEASON_STATES.VERAO)
        {
            growth_vel = ambiente.veraoFavoravel();
        }
    }

    public virtual void execOutono()
    {
        if (manager.season_state == Manager.SEASON_STATES.OUTONO)
        {
            growth_vel = ambiente.outonoFavoravel();
        }
    }

    public virtual void execInverno()
    {
        if (manager.season_state == Manager.SEASON_STATES.INVERNO)
        {
            growth_vel = ambiente.invernoFavoravel();
        }
    }

    public virtual void startNewSeason(Manager.SEASON_STATES newState)
    {
        actual_growth = 0f;
    }
}
