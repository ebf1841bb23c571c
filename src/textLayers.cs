/*
 * Applies the inspector-set sorting layer name and order to this object's renderer at start.
 */
using UnityEngine;

public class textLayers : MonoBehaviour
{
    public int sortingLayer;
    public string sortingID = "Default";
    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = sortingID;
        GetComponent<Renderer>().sortingOrder = sortingLayer;   
    }

}
