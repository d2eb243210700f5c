/*
 * Relays event callbacks to OrtografskaKamera. PCB, DCB, TCB, CCB and petaCB pass positions 0 to 4
 * to posaljiPorukuGlavnojSkripti. That method pairs the position with an index taken from the
 * parent's name and sends both as a two-element array to PaliCrnoBelaJaja.
 */
using UnityEngine;

public class testSkriptaZaEvent : MonoBehaviour {

	private object[] argumenti;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PCB(string argument){
		posaljiPorukuGlavnojSkripti(0);
	}

	public void DCB(string argument){
		posaljiPorukuGlavnojSkripti(1);
	}
	
	public void TCB(string argument){
		posaljiPorukuGlavnojSkripti(2);
	}
	
	public void CCB(string argument){
		posaljiPorukuGlavnojSkripti(3);
	}
	
	public void petaCB(string argument){
		posaljiPorukuGlavnojSkripti(4);
	}

	public void posaljiPorukuGlavnojSkripti(int kojaPozicija){


		// A parent name other than 0 to 4 leaves the index at 0.
		int jajeIzKog = 0;
		if(transform.parent.gameObject.transform.name == "0"){
			jajeIzKog = 0;
		}
		if(transform.parent.gameObject.transform.name == "1"){
			jajeIzKog = 1;
		}
		if(transform.parent.gameObject.transform.name == "2"){
			jajeIzKog = 2;
		}
		if(transform.parent.gameObject.transform.name == "3"){
			jajeIzKog = 3;
		}
		if(transform.parent.gameObject.transform.name == "4"){
			jajeIzKog = 4;
		}
		

		
		argumenti = new object[2];
		argumenti[0] = jajeIzKog;
		argumenti[1] = kojaPozicija;
		
		
		GameObject.Find("OrtografskaKamera").SendMessage("PaliCrnoBelaJaja",argumenti);
	}
}
