using UnityEngine;

public class StrokaPodesavanje : MonoBehaviour {

	void OnEnable () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
