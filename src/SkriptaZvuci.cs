/*
 * Plays game sounds by toggling GameObjects. Each pusti method first deactivates its sound object.
 * It then reactivates the object only when the ZvukUgasen preference is 0, which is the default.
 * Because of the deactivation, a repeated call enables the object afresh. It also leaves the
 * object off while the preference is nonzero.
 */
using UnityEngine;

public class SkriptaZvuci : MonoBehaviour {
	/**
	 * Skripta od koje se pozivaju zvuci
	 * */
	
	public GameObject uhvacenoJaje;
	/// <summary>
	/// Each object is expected to make its sound when enabled; none of the methods here starts
	/// playback directly.
	/// </summary>
	public GameObject razbijenoJaje;
	public GameObject move_lg;
	public GameObject move_ld;
	public GameObject move_dg;
	public GameObject move_dd;
	public GameObject reset;
	public GameObject gameOver;
	public GameObject button_click;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//uhvaceno jaje
	public void pustiUhvacenoJaje(){
		uhvacenoJaje.SetActive(false);
		// Any nonzero ZvukUgasen value leaves the sound object inactive after the deactivation
		// above.
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			uhvacenoJaje.SetActive(true);
		}
	}

	//razbijeno jaje
	public void pustiRazbijenoJaje(){
		razbijenoJaje.SetActive(false);
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			razbijenoJaje.SetActive(true);
		}
	}

	//move lg
	public void pustiMoveLG(){
		move_lg.SetActive(false);
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			move_lg.SetActive(true);
		}
	}

	//move ld
	public void pustiMoveLD(){
		move_ld.SetActive(false);
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			move_ld.SetActive(true);
		}
	}

	//move dg
	public void pustiMoveDG(){
		move_dg.SetActive(false);
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			move_dg.SetActive(true);
		}
	}
	//move dd
	public void pustiMoveDD(){
		move_dd.SetActive(false);
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			move_dd.SetActive(true);
		}
	}
	//reset
	public void pustiReset(){
		reset.SetActive(false);
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			reset.SetActive(true);
		}
	}

	//gameOver
	public void pustiGameOver(){
		gameOver.SetActive(false);
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			gameOver.SetActive(true);
		}
	}
	
	//buttonClick
	public void pustiButtonClick(){
		button_click.SetActive(false);
		if(PlayerPrefs.GetInt("ZvukUgasen",0) == 0){
			button_click.SetActive(true);
		}
	}
}
