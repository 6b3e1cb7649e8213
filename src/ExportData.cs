/*
 * Inspector component holding a bird-point export flag and a private distance limit of 5.
 */
using UnityEngine;


public class ExportData : MonoBehaviour {

    public bool exportBirdPoints;
    private float birdMaxDistance = 5;

}
