/*
 * Spreads four buttons evenly in x between the HUD camera's left edge plus 0.57 and its right edge
 * minus a margin that depends on the loaded scene.
 */
using UnityEngine;

public class DugmiciSredina : MonoBehaviour {

	public Camera HUDCamera;
	public Transform[] dugmiciEnergija;
	// Use this for initialization
	void Start () {

        float desnaIvica;
        if(Application.loadedLevel == 10)
        {
            desnaIvica = HUDCamera.ScreenToWorldPoint (new Vector3(Screen.width, 0f, 0f)).x - 0.70f;

        }
        else
        {
            desnaIvica = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0f, 0f)).x - 1.85f;
        }
        float levaIvica = HUDCamera.ScreenToWorldPoint (new Vector3(  0   , 0f, 0f)).x + 0.57f;

        dugmiciEnergija[0].position = new Vector3( levaIvica, dugmiciEnergija[0].position.y, dugmiciEnergija[0].position.z); 
		 
        // Example: edges at -5 and 5 outside scene 10 give a span from -4.43 to 3.15 and a third
        // of 2.527, which puts the buttons at x -4.43, -1.903, 0.623 and 3.15.
        float razlika = (desnaIvica - levaIvica)/3;

        dugmiciEnergija[1].position = new Vector3( levaIvica+razlika, dugmiciEnergija[1].position.y, dugmiciEnergija[1].position.z); 
		dugmiciEnergija[2].position = new Vector3( desnaIvica-razlika, dugmiciEnergija[2].position.y, dugmiciEnergija[2].position.z); 
		dugmiciEnergija[3].position = new Vector3( desnaIvica, dugmiciEnergija[3].position.y, dugmiciEnergija[3].position.z); 
	}
}
