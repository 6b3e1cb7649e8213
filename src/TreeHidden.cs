/*
 * Fades a group of sprites toward partial transparency while Hidden keeps being called, then
 * restores them after a pause.
 */
using UnityEngine;

public class TreeHidden : MonoBehaviour {

    public SpriteRenderer[] render;

    public bool buildOk = true;

    private float stopTime = 1;

    void FixedUpdate() {
        if (!buildOk) {
            return;
        }
        // Only the first renderer's alpha is checked. Fading back starts one second after the last
        // Hidden call.
        if (render[0].color.a < 1) {
            if (stopTime > 0) {
                stopTime -= Time.deltaTime;
                return;
            }
            for (int i = 0; i < render.Length; ++i) {
                render[i].color = new Color(render[i].color.r, render[i].color.g, render[i].color.b, Mathf.Lerp(render[i].color.a, 1, Time.deltaTime));
            }
        }
    }

    public void Hidden() {
        if (!buildOk) {
            return;
        }
        stopTime = 1;
        for (int i = 0; i < render.Length; ++i) {
            // Each call moves alpha a deltaTime fraction toward 0.4: from 1 with deltaTime 0.02 it
            // becomes 0.988.
            render[i].color = new Color(render[i].color.r, render[i].color.g, render[i].color.b, Mathf.Lerp(render[i].color.a, 0.4f, Time.deltaTime));
        }
    }
}
