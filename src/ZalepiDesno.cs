using UnityEngine;

public class ZalepiDesno : MonoBehaviour {
	/**
	 * Skripta zadatog objekta, koristimo je za zalepljivanje zadatog objekta za
	 * desnu ivicu ekrana
	 * */

	public Camera Kamera;
	// Use this for initialization
	void Start () {
		
		// Screen x = Screen.width maps to the right edge in world x. Keeping y and z puts the
		// pivot on that edge.
		float desnaIvica = Kamera.ScreenToWorldPoint (new Vector3(Screen.width, 0f, 0f)).x;
		transform.position = new Vector3(desnaIvica, transform.position.y , transform.position.z);
	}

}
