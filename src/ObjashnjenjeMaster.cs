using UnityEngine;

public class ObjashnjenjeMaster : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	
	// Update is called once per frame
	void Update () {
		// Any click release closes this help overlay.
		if(Input.GetMouseButtonUp(0)){
			this.gameObject.SetActive(false);
		}
	}
}
