/*
 * Each time the panel is enabled, shows one button per social network whose PlayerPrefs key
 * exists. Only the key's presence is checked, not its stored value. The visible buttons are spaced
 * evenly in a row at y -3.43, between the delete and share buttons, which move outward as more
 * buttons appear. Dugmici[0], [1] and [2] follow the Instagram, Twitter and Facebook flags
 * respectively.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {

	public GameObject[] Dugmici;

	private bool imaInsta;
	private bool imaTW;
	private bool imaFB;
	
	public Transform deleteDugme;
	public Transform shareDugme;

	private void OnEnable () {
		// All three are hidden first, so a network whose key has disappeared since the last enable
		// does not stay visible.
		for(int i=0;i<3;i++){
			Dugmici[i].SetActive(false);
		}
		int brojDugmeta = 0;
		if(PlayerPrefs.HasKey("ImaInstagram")){
			brojDugmeta ++;
			imaInsta = true;
		}else{
			imaInsta = false;
		}

		if(PlayerPrefs.HasKey("ImaTwitter")){
			brojDugmeta ++;
			imaTW = true;
		}else{
			imaTW = false;
		}

		if(PlayerPrefs.HasKey("ImaFacebook")){
			brojDugmeta ++;
			imaFB = true;
		}else{
			imaFB = false;
		}

		// Three buttons sit at -1, 0 and 1, with delete and share pushed out to -2 and 2.
		if(brojDugmeta == 3){
			shareDugme.localPosition = new Vector3(2f, -3.43f, 0);
			deleteDugme.localPosition = new Vector3(-2f, -3.43f, 0);
			Dugmici[0].SetActive (true);
			Dugmici[0].transform.localPosition = new Vector3(-1f,-3.43f,0); 
			Dugmici[1].SetActive (true);
			Dugmici[1].transform.localPosition = new Vector3(0f,-3.43f,0); 
			Dugmici[2].SetActive (true);
			Dugmici[2].transform.localPosition = new Vector3(1f,-3.43f,0); 
		}else if(brojDugmeta == 2){
			shareDugme.localPosition = new Vector3(1.5f, -3.43f, 0);
			deleteDugme.localPosition = new Vector3(-1.5f, -3.43f, 0);
			if(imaInsta){
				Dugmici[0].SetActive (true);
				Dugmici[0].transform.localPosition = new Vector3(-0.5f,-3.43f,0);

				// With Instagram plus one other network, that other button takes the right-hand
				// slot.
				if(imaTW){
					Dugmici[1].SetActive (true);
					Dugmici[1].transform.localPosition = new Vector3(0.5f,-3.43f,0); 
				}else{
					Dugmici[2].SetActive (true);
					Dugmici[2].transform.localPosition = new Vector3(0.5f,-3.43f,0); 
				}
			}else{
				Dugmici[1].SetActive (true);
				Dugmici[1].transform.localPosition = new Vector3(-0.5f,-3.43f,0); 
				Dugmici[2].SetActive (true);
				Dugmici[2].transform.localPosition = new Vector3(0.5f,-3.43f,0); 
			}

		}else if(brojDugmeta == 1){
			// A single button is centred at 0, while delete and share keep the same -1.5 and 1.5
			// spacing as the two-button case.
			shareDugme.localPosition = new Vector3(1.5f, -3.43f, 0);
			deleteDugme.localPosition = new Vector3(-1.5f, -3.43f, 0);
			if(imaInsta){
				Dugmici[0].SetActive (true);
				Dugmici[0].transform.localPosition = new Vector3(0,-3.43f,0);
			}else if(imaTW){
				Dugmici[1].SetActive (true);
				Dugmici[1].transform.localPosition = new Vector3(0,-3.43f,0); 
			}else if(imaFB){
				Dugmici[2].SetActive (true);
				Dugmici[2].transform.localPosition = new Vector3(0,-3.43f,0); 
			}
		}else{
			// With no networks, delete and share close in to -1 and 1.
			shareDugme.localPosition = new Vector3(1f, -3.43f, 0);
			deleteDugme.localPosition = new Vector3(-1f, -3.43f, 0);
		}
		
	}
}
