/*
 * Holds one public flag, frogGone, with no behavior.
 */
using UnityEngine;

public class BaseHome : MonoBehaviour {

    public bool frogGone = false;
}
