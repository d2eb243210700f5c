/*
 * Menu controller. On start it colors the text of the design stored under the dizajn preference
 * red, with novi as the default, and colors the other text white. On each click it raycasts from
 * cam. A hit on Play loads the scene for the stored design. A hit on either design button stores
 * that choice and swaps the colors.
 */
using UnityEngine;

public class PrvaScenaSkripta : MonoBehaviour {

	public Camera cam;
	public GameObject playDugme;
	public GameObject quitDugme;
	public GameObject newDesignDugme;
	public GameObject oldDesignDugme;
	

	public TextMesh noviDizajnTxt;
	public TextMesh stariDizajnTxt;

	void Start () {
		// Any stored value other than novi counts as the old design, so the red color goes to
		// stariDizajnTxt.
		if(PlayerPrefs.GetString("dizajn","novi") == "novi"){
			noviDizajnTxt.GetComponent<Renderer> ().material.color = new Color (1f, 0f, 0f); 
			stariDizajnTxt.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);
		}else{
			noviDizajnTxt.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f); 
			stariDizajnTxt.GetComponent<Renderer> ().material.color = new Color (1f, 0f, 0f);
		}

	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			RaycastHit hit = new RaycastHit();
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			// Only colliders hit by the ray count, so a click on empty space does nothing.
			if(Physics.Raycast(ray, out hit)){
				if(hit.transform == playDugme.transform){
					// Scene 1 is the new design and scene 0 the old one in the build order.
					if(PlayerPrefs.GetString("dizajn","novi") == "novi"){
						Application.LoadLevel(1);
					}else{
						Application.LoadLevel(0);
					}
					
				}else if(hit.transform == quitDugme.transform){
					
				}else if(hit.transform == newDesignDugme.transform){
					// Saving the preference here lets the next Play click and the next Start both
					// pick up this design.
					PlayerPrefs.SetString("dizajn","novi");
					noviDizajnTxt.GetComponent<Renderer> ().material.color = new Color (1f, 0f, 0f); 
					stariDizajnTxt.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f);
				}else if(hit.transform == oldDesignDugme.transform){
					PlayerPrefs.SetString("dizajn","stari");
					noviDizajnTxt.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f); 
					stariDizajnTxt.GetComponent<Renderer> ().material.color = new Color (1f, 0f, 0f);
				}
			}
		}
		
	}
}
