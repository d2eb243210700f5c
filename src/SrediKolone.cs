/*
 * Places four columns across the HUD camera's visible width. The outer two sit 0.7 units in from
 * the screen edges and the middle two divide the span between them into thirds. Each column keeps
 * its own y and z.
 */
using UnityEngine;

public class SrediKolone : MonoBehaviour {

	public Transform[] kolone;
	public Camera HUDCamera;

	void Start () {
		float levaPozicija = HUDCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
		float desnaPozicija = HUDCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
	
		float levaKolona = levaPozicija + 0.7f;
		float desnaKolona = desnaPozicija  - 0.7f;

		// Example: edges at -5 and 5 give columns at -4.3, about -1.43, about 1.43 and 4.3.
		float sredina1 = levaKolona + ((desnaKolona - levaKolona) / 3);
		float sredina2 = desnaKolona - ((desnaKolona - levaKolona) / 3);

		kolone [0].position = new Vector3 (levaKolona, kolone [0].position.y, kolone [0].position.z);
		kolone [1].position = new Vector3 (sredina1, kolone [1].position.y, kolone [1].position.z);
		kolone [2].position = new Vector3 (sredina2, kolone [2].position.y, kolone [2].position.z);
		kolone [3].position = new Vector3 (desnaKolona, kolone [3].position.y, kolone [3].position.z);
	}
}
