/*
 * Moves the object's x to the HUD camera's left screen edge, keeping y and z.
 */
using UnityEngine;

public class DugmiciLevo : MonoBehaviour {

	public Camera HUDCamera;
	// Use this for initialization
	void Start () {

		Vector3 levaIvica = HUDCamera.ScreenToWorldPoint (new Vector3(  0   , 0f, 0f));
		transform.position = new Vector3 (levaIvica.x , transform.position.y, transform.position.z); 
	}
}
