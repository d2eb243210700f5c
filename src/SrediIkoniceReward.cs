/*
 * Shows a row of reward icons chosen by a marker string and centres them according to how many are
 * shown.
 */
using UnityEngine;

public class SrediIkoniceReward : MonoBehaviour {

	public GameObject[] ikonice;
	private float[] pozicije4 = {-1.5f,-0.6f,0.3f,1.2f};
	private float[] pozicije3 = {-1f,0,1f};
	private float[] pozicije2 = {-0.6f,0.6f};


	void Start () {
	
	}

	/// <summary>
	/// The character at position n of poruka selects icon n when it is "i", so poruka needs at
	/// least ikonice.Length characters. Selected icons fill slots from left to right. Example: broj
	/// 2 with "oioi" puts icon 1 at -0.6 and icon 3 at 0.6.
	/// </summary>
	public void SrediIkonice(string poruka, int broj){

		for (int i=0; i<ikonice.Length; i++) {
			ikonice[i].SetActive(false);
		}

		// For a count of 4, every icon is shown with no check of poruka, which needs ikonice to
		// have no more than four elements.
		if(broj == 4){
			for(int i=0;i<ikonice.Length;i++){
				ikonice[i].SetActive(true);
				ikonice[i].transform.localPosition = new Vector3(pozicije4[i],0,0);
			}
			return;
		
		}else if(broj == 3){
			int pomocni = 0;
			for(int i=0;i<ikonice.Length;i++){
				if(poruka.Substring(i,1) == "i"){
					ikonice[i].SetActive(true);
					ikonice[i].transform.localPosition = new Vector3(pozicije3[pomocni],0,0);
						pomocni ++;
				}
			}
			return;
		}else if(broj == 2){
			int pomocni = 0;
			for(int i=0;i<ikonice.Length;i++){
				if(poruka.Substring(i,1) == "i"){
					ikonice[i].SetActive(true);
					ikonice[i].transform.localPosition = new Vector3(pozicije2[pomocni],0,0);
						pomocni ++;
				}
			}
			return;
		}else{
			for(int i=0;i<ikonice.Length;i++){
				if(poruka.Substring(i,1) == "i"){
					ikonice[i].SetActive(true);
					ikonice[i].transform.localPosition = new Vector3(0,0,0);
				}
			}
		}
	}
}
