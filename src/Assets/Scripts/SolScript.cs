/*
 * Animates the sun through the seasons: its scale and the spin of its crown move toward targets
 * for the current season, at rates set by how favourable the environment is. startNewSeason picks
 * the targets. Each frame, Update sets the growth speed through the matching season method, then
 * eases the scale and the spin speed.
 */
using UnityEngine;

public class SolScript : OutputElementScript {

    public GameObject coroaSpriteObject;
    public SpriteRenderer sprite;

    public Vector3 veraoScale, invernoScale, primaveraScale, outonoScale;

    public float veraoRotation, invernoRotation, primaveraRotation, outonoRotation;

    public Vector3 startScale, endScale;
    public float startRotation, endRotation;
    public float actualRotation;

    public float maxRotationAccel;

    public Vector3 minScale, maxScale;

    // Use this for initialization
    void Start() {
        sprite = GetComponent<SpriteRenderer>();

        growth_vel = 0f;
        growth_penalty = 0f;
        actual_growth = 0f;

    }

    // Update is called once per frame
    void Update() {
        switch (manager.season_state) {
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

        // Scale step per second; Vector3.MoveTowards caps the move at that distance, so a grade of
        // 1.0 with max_growth 0.5 changes the scale by at most 0.5 units per second.
        actual_growth = growth_vel * max_growth;

        //Muda a escala erro-baseado
        transform.localScale = Vector3.MoveTowards(transform.localScale, endScale, actual_growth * Time.deltaTime);

        //Muda a rotacao
        actual_growth = growth_vel * maxRotationAccel;
        // actualRotation is a spin speed in degrees per second, and it changes by growth_vel ×
        // maxRotationAccel each frame, with no frame-time scaling. Example: grade 1.0, accel 2,
        // speed 10 and target 30 give a speed of 12 this frame, and the crown then turns 12 ×
        // deltaTime degrees about Z.
        actualRotation = Mathf.MoveTowards(actualRotation, endRotation, actual_growth);
        coroaSpriteObject.transform.Rotate(Vector3.forward, actualRotation * Time.deltaTime);
    }

    public override void startNewSeason(Manager.SEASON_STATES newState) {
        base.startNewSeason(newState);


        // Muda o estado da proxima escala e a proxima rotacao
        switch (manager.season_state) {
            case Manager.SEASON_STATES.PRIMAVERA:
                startScale = invernoScale;
                endScale = primaveraScale;

                startRotation = invernoRotation;
                endRotation = primaveraRotation;
                break;
            case Manager.SEASON_STATES.VERAO:
                startScale = primaveraScale;
                endScale = veraoScale;

                startRotation = primaveraRotation;
                endRotation = veraoRotation;
                break;
            case Manager.SEASON_STATES.OUTONO:
                startScale = veraoScale;
                endScale = outonoScale;

                startRotation = veraoRotation;
                endRotation = outonoRotation;
                break;
            case Manager.SEASON_STATES.INVERNO:
                startScale = outonoScale;
                endScale = invernoScale;

                startRotation = outonoRotation;
                endRotation = invernoRotation;
                break;
        }
    }
}
