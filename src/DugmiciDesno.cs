using UnityEngine;

public class DugmiciDesno : MonoBehaviour {

	public Camera HUDCamera;
	// Use this for initialization
	void Start () {

		// The screen's right edge in world space (x = Screen.width).
		Vector3 desnaIvica = HUDCamera.ScreenToWorldPoint (new Vector3(  Screen.width   , 0f, 0f));
		transform.position = new Vector3 (desnaIvica.x , transform.position.y, transform.position.z); 
	}
}
