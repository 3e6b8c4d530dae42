/*
 * Tints the sky sprite toward a colour chosen for the current season, at a speed set by how
 * favourable the environment is. startNewSeason picks the target colour. Update sets the growth
 * speed through the matching season method and moves each colour channel toward that target.
 */
using UnityEngine;

public class CeuScript : OutputElementScript
{
    public SpriteRenderer sprite;

    public Color veraoColor, invernoColor, primaveraColor, outonoColor;

    public Color startColor, endColor;

    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();

        growth_vel = 0f;
        growth_penalty = 0f;
        actual_growth = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        switch (manager.season_state)
        {
            case Manager.SEASON_STATES.PRIMAVERA:
                execPrimavera();
                break;
            case Manager.SEASON_STATES.VERAO:
                execVerao();
                break;
            case Manager.SEASON_STATES.OUTONO:
                execOutono();
                break;
            case Manager.SEASON_STATES.INVERNO:
                execInverno();
                break;
        }

        // Per-second step for each channel: with max_growth 0.2 and a grade of 0.5, a channel
        // moves 0.1 per second, so a change of 0.5 takes 5 seconds.
        actual_growth = growth_vel * max_growth;

        // The three-argument Color constructor sets alpha to 1.
        sprite.color = new Color(
            Mathf.MoveTowards(sprite.color.r, endColor.r, actual_growth * Time.deltaTime),
            Mathf.MoveTowards(sprite.color.g, endColor.g, actual_growth * Time.deltaTime),
            Mathf.MoveTowards(sprite.color.b, endColor.b, actual_growth * Time.deltaTime)
            );
    }

    public override void startNewSeason(Manager.SEASON_STATES newState)
    {
        base.startNewSeason(newState);

        // Reads the manager's season, which Manager sets before calling startNewSeason.
        switch (manager.season_state)
        {
            case Manager.SEASON_STATES.PRIMAVERA:
                startColor = invernoColor;
                endColor = primaveraColor;
                break;
            case Manager.SEASON_STATES.VERAO:
                startColor = primaveraColor;
                endColor = veraoColor;
                break;
            case Manager.SEASON_STATES.OUTONO:
                startColor = veraoColor;
                endColor = outonoColor;
                break;
            case Manager.SEASON_STATES.INVERNO:
                startColor = outonoColor;
                endColor = invernoColor;
                break;
        }
    }
}
