/*
 * At Start, copies the chosen layer's enum name and the order onto this MeshRenderer.
 */
using UnityEngine;

public class ResetSortOrder : MonoBehaviour {
    public SortingLayers layer;
    public int order;
    void Start () {
        GetComponent<MeshRenderer> ().sortingLayerName = layer.ToString ();
        GetComponent<MeshRenderer> ().sortingOrder = order;
    }
}
