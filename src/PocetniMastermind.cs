/*
 * Serves as the game's entry menu: on the first launch ever it writes "MasterPrvi" and opens the
 * tutorial, and on later entries in the same session (static IzMastermind) it goes straight to the
 * game. A menu button acts only when press and release hit the same object whose name contains
 * "Dugme".
 */
using UnityEngine;

public class PocetniMastermind : MonoBehaviour {

	string rez = string.Empty;
	public GameObject Tutorijal;
	public GameObject Master;
	public static bool IzMastermind = false;

	public GameObject loader;
	
	void Start () {

		if (!PlayerPrefs.HasKey ("MasterPrvi")) {
			PlayerPrefs.SetString ("MasterPrvi", "aa");
			Tutorijal.SetActive (true);
			this.gameObject.SetActive (false);
		} else if (IzMastermind == true) {
			Master.SetActive (true);
			this.gameObject.SetActive (false);
		}
		// Set after the first Start, so only later Starts in this run skip the menu.
		IzMastermind = true;


	}
	
	// Update is called once per frame
	void Update () {
	
		// Escape shows the loader unless the Chartboost flag is set, in which case Komunikacija is
		// asked to remove it.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if(Komunikacija.Chartboost == false){
				loader.SetActive(true);
			}else{
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost"); 
			}
		}

		if (Input.GetMouseButtonDown (0))
		    rez = RaycastFunct (Input.mousePosition);
		else if (Input.GetMouseButtonUp (0) && rez.Contains ("Dugme")) {
			string rez2 = RaycastFunct (Input.mousePosition);

				// Ignores releases that end on a different object than the press.
				if (rez == rez2) {
	
						if (rez2 == "PlayDugme") {
							GameObject.Find("ZvuciMaster").SendMessage ("PustiZvuk",1);
								Master.SetActive (true);
								this.gameObject.SetActive (false);


						} else if (rez2 == "HowToDugme") {
								GameObject.Find("ZvuciMaster").SendMessage ("PustiZvuk",1);
								Tutorijal.SetActive (true);
								this.gameObject.SetActive (false);

						} else if (rez2 == "LeaderboardDugme") {
					// Leaderboard index 8, the one ScoreZaMasterMind posts to, is passed to GPlaySkripta.
					GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(8);
							GameObject.Find("ZvuciMaster").SendMessage ("PustiZvuk",1);

						}  else if (rez2 == "ExitDugme") {
								GameObject.Find("ZvuciMaster").SendMessage ("PustiZvuk",1);
							loader.SetActive(true);
						}

				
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
