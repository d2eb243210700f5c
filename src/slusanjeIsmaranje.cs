using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

public class slusanjeIsmaranje : MonoBehaviour {
	public Animator AvatarAnimator;
	bool PocniSnimanje;
	bool  Slushaj ;
	float VremePoceo;
	float VremeSnimanja;
	bool Prica;
	float[] samples = new float[1024];
	float reff = 0.1f;
	float[] curValues = new float[8];
	[Range(0,200)]
	public float OtvaranjeUsta = 10;

	float pom;

	float drugipom;

	float rms;
	float db;
	public MicControlC MikrofonSkripta;

	public static bool snima = false;

	int count = 0;

	float diff = 0f;

	int pomSmaranje;

	#if UNITY_IOS
	void OnApplicationPause (bool pauseStatus)
	{
		gameObject.SetActive (false);
	}
	#endif

	void Update(){

		if (Prica) {

			count = 0;

			diff = 0;

			AudioListener.GetSpectrumData(samples, 0, FFTWindow.BlackmanHarris);

			for (int i = 0; i < 8; i++) {

				float average = 0f;

				for (int j = 0, sampleCount = (int)Mathf.Pow (2f, (i)) * 2; j < sampleCount; j++) {

					average += samples [count] * (count+1);

					count = count + 1;

				}

				average /= count;

				diff = Mathf.Clamp (average * 10 - curValues [i], 0f, 4f);

				curValues [i] = average * 10;

			}

				pom = 0f;

				for (int i = 0; i < 3; i++) {

					pom = pom + curValues [i];

				}

				pom = pom * OtvaranjeUsta;

				drugipom = Mathf.Lerp (drugipom, pom, 0.9f);

			

				drugipom = Mathf.Clamp (drugipom,0f,1f);

				AvatarAnimator.SetFloat ("OtvorenaUsta", drugipom);

		}

	}

	public void PrekiniSlushanje(){
		gameObject.SetActive (false);
	}


	void Start(){
	}

	public void Pushtam(float time){
		Debug.Log ("Snimio je " + time + " sekundi");
		StartCoroutine (CekajGovor (time));

	}

	IEnumerator CekajGovor(float time){
		pustiZvuk.ZaustaviZvuk ();
		Prica = true;
		AvatarAnimator.SetInteger ("BrojAnimacije", 58);




		yield return new WaitForSeconds (time);
		Prica = false;
		Debug.Log ("zavrshava");
		AvatarAnimator.SetFloat ("OtvorenaUsta", 0);
		pricaoNesto = true;

		gameObject.SetActive (false);

	}

	bool pricaoNesto;

	public KontrolaAnimacijaAvatara kontrolaAnimacija;

	public ZvuciSve pustiZvuk;

	public void ProverioSlushanje(bool cuo){



	
		if (cuo == true) {

			kontrolaAnimacija.ZaustaviCekanje (1);

			MikrofonSkripta.Snimaj ();

			snima = true;

			AvatarAnimator.SetInteger ("BrojAnimacije", 57);
			pustiZvuk.PustiZvuk(60);

		} else {
		
			gameObject.SetActive (false);
		}


	}

	void OnEnable(){

		pricaoNesto = false;

		snima = false;

		MikrofonSkripta.ProveriSlushanje ();

	}

	void OnDisable(){

		if (pricaoNesto == true) {
			
			kontrolaAnimacija.PustiIdle ("izslushanje");

			gameObject.SetActive (false);

		}
	}
}
