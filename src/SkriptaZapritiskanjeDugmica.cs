/*
 * Gives press feedback for eight on-screen buttons, each drawn as a standard object and a pressed
 * object. On mouse-down it raycasts from cam and checks the hit transform against the eight
 * collider objects in order. Only the first match changes: its standard object is hidden and its
 * pressed object shown. On mouse-up every button is put back to standard, whichever one was
 * pressed. The pressed look therefore lasts only while the mouse button is held.
 */
using UnityEngine;

public class SkriptaZapritiskanjeDugmica : MonoBehaviour {

	public Camera cam;

	/// <summary>
	/// Four position buttons, paired by suffix with pressed_dugme_position_* and coliderPosition_*;
	/// the suffixes lg, ld, dg and dd must line up across all three groups.
	/// </summary>
	public GameObject standard_dugme_position_lg;
	public GameObject standard_dugme_position_ld;
	public GameObject standard_dugme_position_dg;
	public GameObject standard_dugme_position_dd;
	public GameObject pressed_dugme_position_lg;
	public GameObject pressed_dugme_position_ld;
	public GameObject pressed_dugme_position_dg;
	public GameObject pressed_dugme_position_dd;
	
	/// <summary>
	/// Control buttons gameA, gameB, pause and scores, each a standard and pressed pair that is
	/// always set to opposite states.
	/// </summary>
	public GameObject controll_button_gameA_standard;
	public GameObject controll_button_gameA_pressed;
	public GameObject controll_button_gameB_standard;
	public GameObject controll_button_gameB_pressed;
	public GameObject controll_button_pause_standard;
	public GameObject controll_button_pause_pressed;
	public GameObject controll_button_scores_standard;
	public GameObject controll_button_scores_pressed;
	
	/// <summary>
	/// Hit-test targets for the raycast; transforms are compared by reference, so the ray must hit
	/// this exact object and not one of its children.
	/// </summary>
	public GameObject coliderPosition_lg;
	public GameObject coliderPosition_ld;
	public GameObject coliderPosition_dg;
	public GameObject coliderPosition_dd;

	public GameObject coliderGameA;
	public GameObject coliderGameB;
	public GameObject coliderPause;
	public GameObject coliderScores;

	void Start () {
	}

	void Update () {
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit = new RaycastHit();
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				if(hit.transform == coliderPosition_lg.transform){
					standard_dugme_position_lg.SetActive(false);
					pressed_dugme_position_lg.SetActive(true);
				}else if(hit.transform == coliderPosition_ld.transform){
					standard_dugme_position_ld.SetActive(false);
					pressed_dugme_position_ld.SetActive(true);
				}else if(hit.transform == coliderPosition_dg.transform){
					standard_dugme_position_dg.SetActive(false);
					pressed_dugme_position_dg.SetActive(true);
				}else if(hit.transform == coliderPosition_dd.transform){
					standard_dugme_position_dd.SetActive(false);
					pressed_dugme_position_dd.SetActive(true);
				}else if(hit.transform == coliderGameA.transform){
					controll_button_gameA_standard.SetActive(false);
					controll_button_gameA_pressed.SetActive(true);
				}else if(hit.transform == coliderGameB.transform){
					controll_button_gameB_standard.SetActive(false);
					controll_button_gameB_pressed.SetActive(true);
				}else if(hit.transform == coliderPause.transform){
					controll_button_pause_standard.SetActive(false);
					controll_button_pause_pressed.SetActive(true);
				}else if(hit.transform == coliderScores.transform){
					controll_button_scores_standard.SetActive(false);
					controll_button_scores_pressed.SetActive(true);
				}

			}
			

		}

		// The reset runs for all eight pairs, so it also covers a release after the pointer slid
		// off the button that was pressed.
		if(Input.GetMouseButtonUp(0)){
			standard_dugme_position_lg.SetActive(true);
			pressed_dugme_position_lg.SetActive(false);
			standard_dugme_position_ld.SetActive(true);
			pressed_dugme_position_ld.SetActive(false);
			standard_dugme_position_dg.SetActive(true);
			pressed_dugme_position_dg.SetActive(false);
			standard_dugme_position_dd.SetActive(true);
			pressed_dugme_position_dd.SetActive(false);
			
			controll_button_gameA_standard.SetActive(true);
			controll_button_gameA_pressed.SetActive(false);
			controll_button_gameB_standard.SetActive(true);
			controll_button_gameB_pressed.SetActive(false);
			controll_button_pause_standard.SetActive(true);
			controll_button_pause_pressed.SetActive(false);
			controll_button_scores_standard.SetActive(true);
			controll_button_scores_pressed.SetActive(false);

		}
	}
}
