/*
 * Pages through a three-page tutorial, skipped to the first menu once the "tutorijalMaster" key
 * exists. Back and Escape step one page back and leave to the menu from page 1; Forward steps
 * ahead and, from page 3, returns to the menu.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {
	public GameObject Tutorial1;
	public GameObject Tutorial2;
	public GameObject Tutorial3;

	public GameObject DugmeBack;
	public GameObject DugmeForw;

	public GameObject HolderZaTekstove;


	public GameObject HolderPrviMeni;
	// Use this for initialization
	void Start () {
		// The key is written on the first visit, so only the first Start shows the tutorial.
		if (PlayerPrefs.HasKey ("tutorijalMaster")) {
			HolderPrviMeni.SetActive (true);
			this.gameObject.SetActive(false);
		}else{
			PlayerPrefs.SetString("tutorijalMaster", "aaa");
		}

	}
	
	void OnEnable () {



	}


	void Update () {
		if (Input.GetMouseButtonUp (0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit)) {
				// Only the first active page in the order 1, 2, 3 is handled, so exactly one page
				// changes per click.
				if(hit.transform == DugmeBack.transform){
					if(Tutorial1.activeSelf == true){
						HolderPrviMeni.SetActive(true);
						this.gameObject.SetActive(false);
					}
					else if(Tutorial2.activeSelf == true){
						Tutorial2.SetActive(false );
						Tutorial1.SetActive(true);
					}
					else if(Tutorial3.activeSelf == true){
						Tutorial2.SetActive(true);
						Tutorial3.SetActive(false);
					}
					GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk",1);
				}
				if(hit.transform == DugmeForw.transform){
					if(Tutorial1.activeSelf == true){
						Tutorial2.SetActive(true);
						Tutorial1.SetActive(false);
					}
					else if(Tutorial2.activeSelf == true){
						Tutorial2.SetActive(false);
						Tutorial3.SetActive(true);
					}
					else if(Tutorial3.activeSelf == true){
						// Page 1 is restored before leaving so the next opening starts at the
						// beginning.
						Tutorial1.SetActive(true);
						Tutorial3.SetActive(false);
						HolderPrviMeni.SetActive(true);
						this.gameObject.SetActive(false );	
					}
					GameObject.Find("ZvuciMaster").SendMessage("PustiZvuk",1);
				}
				
			}  
			
			
		}
		// Escape repeats the Back behavior but plays no sound.
		if (Input.GetKeyUp (KeyCode.Escape)) {

			if(Tutorial1.activeSelf == true){
				HolderPrviMeni.SetActive(true);
				this.gameObject.SetActive(false);
			}
			else if(Tutorial2.activeSelf == true){
				Tutorial2.SetActive(false );
				Tutorial1.SetActive(true);
			}
			else if(Tutorial3.activeSelf == true){
				Tutorial2.SetActive(true);
				Tutorial3.SetActive(false);
			}	
		}
	
	}
}
