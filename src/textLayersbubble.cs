/*
 * Applies the inspector's sorting layer name and order to this object's renderer once, at Start.
 */
using UnityEngine;

public class textLayersbubble : MonoBehaviour {

    public int sortingLayer;
    public string sortingID="Default";

    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = sortingID;
		GetComponent<Renderer>().sortingOrder = sortingLayer;
    }

    
}
