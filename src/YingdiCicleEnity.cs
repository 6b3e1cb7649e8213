/*
 * Records on PeoplePlayer which parent object's circle the player is standing in, and recounts
 * BuildManager's icons on each change.
 */
using UnityEngine;

public class YingdiCicleEnity : MonoBehaviour {

    void OnTriggerEnter(Collider collider) {
        if (Tags.Player.Equals(collider.tag)) {
            EnterYingdiCircle();
        }
    }

    public void EnterYingdiCircle() {
        // The parent's hash code identifies the circle for the exit check.
        PeoplePlayer.instance.lastMyYingdiHashCode = transform.parent.GetHashCode();
        PeoplePlayer.instance.lastMyYingdi = transform.parent.GetComponent<BaseYingdiWupi>();
        BuildManager.instance.ReCountCailiaoIcons();
    }

    void OnTriggerExit(Collider collider) {
        if (Tags.Player.Equals(collider.tag)) {
            // Clearing only on a matching hash stops an older circle being left from wiping a
            // newer one entered meanwhile; 0 means none.
            if (PeoplePlayer.instance.lastMyYingdiHashCode == transform.parent.GetHashCode()) {
                PeoplePlayer.instance.lastMyYingdiHashCode = 0;
                PeoplePlayer.instance.lastMyYingdi = null;
                BuildManager.instance.ReCountCailiaoIcons();
            }
        }

    }
}
