/*
 * At start, applies the inspector-set sorting layer name and order to this object's renderer,
 * which sets its draw order.
 */
using UnityEngine;

public class textLayers : MonoBehaviour {
	
	public int sortingLayer;
	public string sortingID = "Default";
	
	void Start () {
		GetComponent<Renderer>().sortingLayerName = sortingID;
		GetComponent<Renderer>().sortingOrder = sortingLayer;
	}
}
