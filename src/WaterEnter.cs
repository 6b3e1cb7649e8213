/*
 * Tells objects entering or leaving a water trigger about it, choosing the receiver by tag and by
 * whether the collider is a trigger. Thrown stones, forks and arrows are matched through trigger
 * colliders, and the player and frogs through solid ones. Fish match either way.
 */
using UnityEngine;

public class WaterEnter : MonoBehaviour {

    void OnTriggerEnter(Collider collider) {
        // Fish are handled for any collider, so a fish with both a trigger and a solid collider is
        // told twice.
        if (Tags.Fish.Equals(collider.tag)) {
            collider.GetComponent<FishAI>().EnterWater();
        }
        if (collider.isTrigger) {
            if (Tags.ThrowStone.Equals(collider.tag)) {
                collider.GetComponent<ThrowStone>().EnterWater();
            } else if (Tags.ThrowZuzi.Equals(collider.tag)) {
                collider.GetComponent<ThrowZuzi>().EnterWater();
            } else if (Tags.ThrowArrow.Equals(collider.tag)) {
                collider.GetComponent<ThrowArrow>().EnterWater();
            }
        } else {
            if (Tags.Player.Equals(collider.tag)) {
                collider.GetComponent<PeoplePlayer>().EnterWater(0);
            } else if (Tags.Frog.Equals(collider.tag)) {
                collider.GetComponent<BaseAI>().EnterWater();
            }
        }
    }

    /// <summary>
    /// Exit mirrors enter, so every EnterWater call here has a matching OutWater.
    /// </summary>
    void OnTriggerExit(Collider collider) {
        if (Tags.Fish.Equals(collider.tag)) {
            collider.GetComponent<FishAI>().OutWater();
        }
        if (collider.isTrigger) {
            if (Tags.ThrowStone.Equals(collider.tag)) {
                collider.GetComponent<ThrowStone>().OutWater();
            } else if (Tags.ThrowZuzi.Equals(collider.tag)) {
                collider.GetComponent<ThrowZuzi>().OutWater();
            } else if (Tags.ThrowArrow.Equals(collider.tag)) {
                collider.GetComponent<ThrowArrow>().OutWater();
            }
        } else {
            if (Tags.Player.Equals(collider.tag)) {
                collider.GetComponent<PeoplePlayer>().OutWater();
            } else if (Tags.Frog.Equals(collider.tag)) {
                collider.GetComponent<BaseAI>().OutWater();
            }
        }
    }
}
