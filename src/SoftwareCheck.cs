/*
 * Asks the Komunikacija object to check for an app update and runs the slide-down update dialog.
 * The static proverioSad flag means later scene loads in the same run skip the check. ImaUpdate
 * lowers the dialog when it is called. Taps are ray-cast through HudCamera on both press and
 * release. A click counts only when both casts hit the same object, and that button's pressed
 * animation is set on press and cleared on release.
 */
using UnityEngine;

public class SoftwareCheck : MonoBehaviour {
	
	public Camera HudCamera;
	string rez2dKamera;

	public Animator dijalogSlideAnim;
	
	string pom = string.Empty;
	public static bool proverioSad = false; 

	void Start () {
		if (!proverioSad) {
			proverioSad = true;
			ProveriVerziju ();	
		}
	}

	void ProveriVerziju(){
		if (GameObject.Find ("Komunikacija")!= null) {
			GameObject.Find ("Komunikacija").SendMessage ("ProveriUpdate");
		}
	}

	public void ImaUpdate(){
		dijalogSlideAnim.SetBool("DijalogSpusten",true);
	}

	
	void Update(){
		
		if(Input.GetMouseButtonDown(0)){
			rez2dKamera = RaycastFunct2DCamera(Input.mousePosition);
			AnimacijaDugmeta(rez2dKamera, 0);
		}else if(Input.GetMouseButtonUp(0)){
			string rez = RaycastFunct2DCamera(Input.mousePosition);
			// Comparing the press and release names cancels a tap that slides off a button. Two
			// misses both give an empty string, which matches no button name in KlikNa2DObjekat.
			if(rez2dKamera == rez){
				KlikNa2DObjekat(rez);
			}
			AnimacijaDugmeta(rez2dKamera, 1);
		}
		
	}

	void KlikNa2DObjekat(string imeObjekta){
		if (imeObjekta == "xDugmeUpdate") {
			dijalogSlideAnim.SetBool("DijalogSpusten",false);
		}else if(imeObjekta == "DugmeUpdateGame"){
			if (GameObject.Find ("Komunikacija")!= null) {
				GameObject.Find ("Komunikacija").SendMessage ("RateUS");
			}else{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.mytalkingelephant.virtualpet");
			}
			dijalogSlideAnim.SetBool("DijalogSpusten",false);
		}

	}

	/// <summary>
	/// An on value of 0 stores the pressed name in pom. Any other value releases whatever pom
	/// holds, so the release always targets the object that was pressed, not the one under the
	/// finger now.
	/// </summary>
	void AnimacijaDugmeta(string arg, int on){
		if(on == 0){
			pom = arg;
			if((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null)){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", true);
			}
		}else{
			
			if((GameObject.Find(pom) != null) && (GameObject.Find(pom).GetComponent<Animator>() != null)){
				GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto", false);
			}
		}
	}


	
	string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = HudCamera.ScreenPointToRay(tach+Vector3.forward*4.71f);
		// Returns the name of the first collider hit within 30 units, or an empty string if
		// nothing is hit.
		if (Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	
	string RaycastFunct3DCamera(Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 30)){
			return hit.transform.name;
		}
		return string.Empty;
	}
	
}
