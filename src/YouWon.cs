/*
 * Drives an end-of-round screen whose buttons are found by raycast on mouse release. The close
 * button goes to scene 0, continue goes to scene 1 or 0, and buy opens a purchase panel. When the
 * inapp preference is not 1, it shows the sijalice count and asks the Android activity to run
 * reklame2. When inapp is 1, these texts are cleared and the buy button is hidden. Every exit to
 * scene 0 resets skor to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

public class YouWon : MonoBehaviour
{
	public GameObject iksic;
	public GameObject DugmeContinue;
	
	public TextMesh Vreme; 
	
	public TextMesh BrojSijalica; 
	
	
	
	public TextMesh VremeThai;
	
	public GameObject Score;
	
	private DateTime vremereseta; 
	
	
	 private TimeSpan razlika;
	 
	 private bool ukljucentajmer = false;
	 
	 
	 public GameObject UkljucenaSijalica;
	 
	 public GameObject DugmeBuy;
	 
	 public GameObject HolderBuy;
	 
	 public GameObject PozadinaZaVremeISijalice;
	 
	 private bool kontrola = true;
	 
	private int stanje = 1;
	 
	private void OnEnable () {
		
		if (PlayerPrefs.GetInt ("inapp") != 1) {
			StartCoroutine ("Reklame2", "na you won");
		}
		
		
		
		ZaOnEnable ();
		
		
	}
	
	
	
	public void ZaOnEnable () {
		
		// kontrola decides where continue leads, and it is cleared when fewer than one sijalice
		// remain, which sends continue back to scene 0.
		kontrola = true;
		if (PlayerPrefs.GetInt ("inapp") != 1) {
			
			
			if (PlayerPrefs.GetInt ("sijalice") < 5) {
				
				
				
				// staviti tajmer samo ako je user palio manje od 5 sijalica
				ukljucentajmer = true;
				
				
				// vreme must hold a number string, which is read back with DateTime.FromBinary.
				// Convert.ToInt64 throws on an empty or non-numeric value.
				long vreme = System.Convert.ToInt64 (PlayerPrefs.GetString ("vreme"));
		
				vremereseta = DateTime.FromBinary (vreme);
				
				if (PlayerPrefs.GetInt ("sijalice") < 1) {
					kontrola = false;
				}
				
				
			} else {
				ukljucentajmer = false;
			}
			
			
			
			
			BrojSijalica.text = "x" + PlayerPrefs.GetInt ("sijalice");
		
		} else {
			PozadinaZaVremeISijalice.SetActive (false);
			Debug.Log ("pomeri pozadinu za score");
			Score.transform.localPosition = new Vector3 (Score.transform.position.x, 8.37f, Score.transform.position.z);
			BrojSijalica.text = string.Empty;
			Vreme.text = string.Empty;
			VremeThai.text = string.Empty;
			
			
		}
		
		
	
	
	}
	 
	
		
	
	
	
	private void Update () {
		
		// This is rechecked every frame, so the texts and the buy button clear as soon as inapp
		// becomes 1.
		if (PlayerPrefs.GetInt ("inapp") != 1) {
		
		} else {
			BrojSijalica.text = string.Empty;
			Vreme.text = string.Empty;
			VremeThai.text = string.Empty;
			DugmeBuy.SetActive (false);
				
		}
		
		
		// down ce svakako biti slucaj i kod oba
		
		if (Input.GetMouseButtonUp (0)) {
			
			RaycastHit hit;
		
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
			if (Physics.Raycast (ray, out hit)) {
			
				if (hit.transform == iksic.transform) {
					// Time.timeScale is set back to 1 before loading because it persists across
					// scene loads.
					Time.timeScale = 1;
					
					
					PlayerPrefs.SetInt ("skor", 0);
					Application.LoadLevel (0); // na mainmenu..
				
				} else if (hit.transform == DugmeContinue.transform) { 
					
					// An object named YouLost always returns to scene 0. Other objects continue to
					// scene 1 only while kontrola is true.
					if (gameObject.name != "YouLost") {
						Time.timeScale = 1;
					
						if (kontrola) {
							GameObject.Find ("Kupi").SendMessage ("Obustavi");
							Application.LoadLevel (1);
						} else {
							PlayerPrefs.SetInt ("skor", 0);
							Application.LoadLevel (0); // na mainmenu..
						}
					} else {
						GameObject.Find ("Kupi").SendMessage ("Obustavi");
						PlayerPrefs.SetInt ("skor", 0);
						Application.LoadLevel (0); // na mainmenu..
					
					}
				
				
				} else if (hit.transform == DugmeBuy.transform) {
					
					if (gameObject.name == "YouWon") {
						PlayerPrefs.SetString ("flurikupovina", "You_Won_ekrana");
					} else if (gameObject.name == "YouLost") {
						PlayerPrefs.SetString ("flurikupovina", "You_Lost_ekrana");
					}
					
					
					
					
					HolderBuy.SetActive (true);
				
				}
			
			}
		
		
		}
		
		
		
		
		
		if (Input.GetKeyUp (KeyCode.Escape)) {
			
			// The first Escape only sends Obustavi to Kupi, and the next one leaves to scene 0.
			if (stanje == 1) {
				
				stanje = 0;
				GameObject.Find ("Kupi").SendMessage ("Obustavi");
				
				
			} else {
				Time.timeScale = 1;
				PlayerPrefs.SetInt ("skor", 0);
				Application.LoadLevel (0); // na mainmenu..
			}
			
		}
		
		
		
		
	}
	
	
	
	IEnumerator Reklame2 (string odakle) {
	    // Calls reklame2 on the current Android activity, and the using blocks dispose both Java
	    // references.
	    using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
	        using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject> ("currentActivity")) {
	            obj_Activity.Call ("reklame2");
	        }
	    }

	    yield return null;

	 }
	
	
}
