/*
 * Slides this object horizontally toward x 92.5, 100 or 107.5 with eased motion. Each public
 * method sets a target state, and Update moves toward that target every frame until IdleStanje
 * sets state 0. Disabling resets the state and restores the local position captured in Awake.
 */
using UnityEngine;

public class MenjanjeSlika : MonoBehaviour {
	// stanje; 0 nista, 1 sreredina na levo, 2 sredina na desno, 3 levo na sredinu, 4 desno na sredinu

	int stanje;
	Vector3 pocetnapoz;
	float brzina=3;
	void Awake(){
		pocetnapoz=this.transform.localPosition;
	}
	void OnDisable () {
		stanje=0;
		this.transform.localPosition=pocetnapoz;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(stanje==1){

			// Lerp by deltaTime*3 covers a fixed share of the remaining gap each frame, about 5%
			// at 60 fps, so the object nears the target without landing on it exactly.
			this.transform.position=Vector3.Lerp(this.transform.position,new Vector3(92.5f,0,0),Time.deltaTime * brzina);
		}
		else if(stanje==2){

			this.transform.position=Vector3.Lerp(this.transform.position,new Vector3(107.5f,0,0),Time.deltaTime * brzina);
		}
		else if(stanje==3){

			this.transform.position=Vector3.Lerp(this.transform.position,new Vector3(100f,0,0),Time.deltaTime * brzina);
		}
		else if(stanje==4){

			this.transform.position=Vector3.Lerp(this.transform.position,new Vector3(100,0,0),Time.deltaTime * brzina);
		}
	}

	public void IdleStanje(){
		stanje=0;

	}
	public void ODSredineNaLevo(){
		stanje=1;
	}
	public void ODSredineNaDesno(){
		stanje=2;
	}

	/// <summary>
	/// Snapping to the left point first means the slide toward the center always starts from x
	/// 92.5.
	/// </summary>
	public void ODLevoNaSredinu(){
		this.transform.position=new Vector3(92.5f,0,0);
		stanje=3;
	}

	public void ODDesnoNaSredinu(){
		this.transform.position=new Vector3(107.5f,0,0);
		stanje=4;
	}


}
