/*
 * Marks a water trigger volume and tells creatures, thrown objects and the player when they enter
 * or leave it. Each one keeps a lastSeaEnterHashCode list of the volumes it is inside, keyed by
 * this transform's hash code. Entering adds the key without duplicates and calls EnterWater.
 * Leaving removes the key and calls OutWater only once the list is empty. This makes overlapping
 * volumes act as one body of water: inside A and B the list is [A, B], leaving A keeps [B] and the
 * object stays in water, and leaving B empties it.
 */
using UnityEngine;

public class SeaEnter : MonoBehaviour
{
    void OnTriggerEnter (Collider collider)
    {
        if (Tags.Fish.Equals (collider.tag) || Tags.Frog.Equals (collider.tag) || Tags.DaEyu.Equals (collider.tag)) {
            // Fish, Frog and DaEyu count through non-trigger colliders; the one exception is a
            // Fish trigger collider entering while its list is empty, and that entry then also
            // reaches the return below.
            if (!collider.isTrigger || (Tags.Fish.Equals (collider.tag) && collider.GetComponent<BaseAI> ().lastSeaEnterHashCode.Count < 1)) {
                if (!collider.GetComponent<BaseAI> ().lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                    collider.GetComponent<BaseAI> ().lastSeaEnterHashCode.Add (transform.GetHashCode ());
                }
                collider.GetComponent<BaseAI> ().EnterWater ();
            }
        }
        // Trigger colliders end here whether or not a tag matched, so the player reaches the check
        // below only through a non-trigger collider.
        if (collider.isTrigger) {
            if (Tags.ThrowStone.Equals (collider.tag)) {
                if (!collider.GetComponent<ThrowStone> ().lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                    collider.GetComponent<ThrowStone> ().lastSeaEnterHashCode.Add (transform.GetHashCode ());
                }
                collider.GetComponent<ThrowStone> ().EnterWater ();
            } else if (Tags.ThrowZuzi.Equals (collider.tag)) {
                if (!collider.GetComponent<ThrowZuzi> ().lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                    collider.GetComponent<ThrowZuzi> ().lastSeaEnterHashCode.Add (transform.GetHashCode ());
                }
                collider.GetComponent<ThrowZuzi> ().EnterWater ();
            } else if (Tags.ThrowArrow.Equals (collider.tag)) {
                if (!collider.GetComponent<ThrowArrow> ().lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                    collider.GetComponent<ThrowArrow> ().lastSeaEnterHashCode.Add (transform.GetHashCode ());
                }
                collider.GetComponent<ThrowArrow> ().EnterWater ();
            }
            return;
        }
        if (Tags.Player.Equals (collider.tag)) {
            // The list updated is the one on PeoplePlayer.instance, while EnterWater(1) is called
            // on the collider's own PeoplePlayer.
            if (!PeoplePlayer.instance.lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                PeoplePlayer.instance.lastSeaEnterHashCode.Add (transform.GetHashCode ());
            }
            collider.GetComponent<PeoplePlayer> ().EnterWater (1);
        }
    }

    void OnTriggerExit (Collider collider)
    {
        // Animal exits are handled only for non-trigger colliders, and tags other than these three
        // are ignored here.
        if (!collider.isTrigger) {
            if (Tags.Fish.Equals (collider.tag) || Tags.Frog.Equals (collider.tag) || Tags.DaEyu.Equals (collider.tag)) {
                if (collider.GetComponent<BaseAI> ().lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                    collider.GetComponent<BaseAI> ().lastSeaEnterHashCode.Remove (transform.GetHashCode ());
                }
                if (collider.GetComponent<BaseAI> ().lastSeaEnterHashCode.Count < 1) {
                    collider.GetComponent<BaseAI> ().OutWater ();
                }
            } 
        }
        // Throwables follow the same remove-then-check-empty pattern, and trigger colliders again
        // return before the player check.
        if (collider.isTrigger) {
            if (Tags.ThrowStone.Equals (collider.tag)) {
                if (collider.GetComponent<ThrowStone> ().lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                    collider.GetComponent<ThrowStone> ().lastSeaEnterHashCode.Remove (transform.GetHashCode ());
                }
                if (collider.GetComponent<ThrowStone> ().lastSeaEnterHashCode.Count < 1) {
                    collider.GetComponent<ThrowStone> ().OutWater ();
                }
            } else if (Tags.ThrowZuzi.Equals (collider.tag)) {
                if (collider.GetComponent<ThrowZuzi> ().lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                    collider.GetComponent<ThrowZuzi> ().lastSeaEnterHashCode.Remove (transform.GetHashCode ());
                }
                if (collider.GetComponent<ThrowZuzi> ().lastSeaEnterHashCode.Count < 1) {
                    collider.GetComponent<ThrowZuzi> ().OutWater ();
                }
            } else if (Tags.ThrowArrow.Equals (collider.tag)) {
                if (collider.GetComponent<ThrowArrow> ().lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                    collider.GetComponent<ThrowArrow> ().lastSeaEnterHashCode.Remove (transform.GetHashCode ());
                }
                if (collider.GetComponent<ThrowArrow> ().lastSeaEnterHashCode.Count < 1) {
                    collider.GetComponent<ThrowArrow> ().OutWater ();
                }
            }
            return;
        }
        if (Tags.Player.Equals (collider.tag)) {
            if (PeoplePlayer.instance.lastSeaEnterHashCode.Contains (transform.GetHashCode ())) {
                PeoplePlayer.instance.lastSeaEnterHashCode.Remove (transform.GetHashCode ());
            }
            // The player leaves the water only once no volume keys remain in the list on
            // PeoplePlayer.instance.
            if (PeoplePlayer.instance.lastSeaEnterHashCode.Count < 1) {
                collider.GetComponent<PeoplePlayer> ().OutWater ();
            }
        }
    }
}
