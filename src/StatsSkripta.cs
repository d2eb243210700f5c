/*
 * Drives the statistics screen: when enabled it asks the "Start" object to show the stats. Escape
 * or CloseStats returns to screen "1" through GLAVNI, and the two reset buttons ask "Start" to
 * reset stat set 1 or 2, but only when press and release hit the same named object.
 */
using UnityEngine;

public class StatsSkripta : MonoBehaviour {
	private string rez;

	// Use this for initialization
	void OnEnable() {

		GameObject.Find("Start").SendMessage ("PrikaziStatistiku");

	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			GameObject.Find("GLAVNI").SendMessage("UkljuciEkran", "1");
		}
		if (Input.GetMouseButtonDown(0))
			rez = RaycastFunct(Input.mousePosition);

		if (Input.GetMouseButtonUp(0) && rez != string.Empty){

			string rez2 = RaycastFunct(Input.mousePosition);

			if (rez == rez2) {
			
				if(rez2 == "CloseStats")
					GameObject.Find("GLAVNI").SendMessage("UkljuciEkran", "1");

				else if(rez2 == "DugmeReset1Play")
					GameObject.Find("Start").SendMessage("ResetujStatistiku1");

				else if(rez2 == "DugmeReset2Play")
					GameObject.Find("Start").SendMessage("ResetujStatistiku2");

			
			}
		}
	}

	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
		if(Physics.Raycast(ray, out hit, 30f))
		{
			return hit.transform.name;
		}

		return string.Empty;
	}
}
