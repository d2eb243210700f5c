using UnityEngine;

/// <summary>
/// Potion version of the falling item: same curve and stop rule, but each clone name maps to its
/// own speed.
/// </summary>
public class PadajPotion : MonoBehaviour {


	private float BezierTime;     // percentage of time that has elapsed
	private float ControllX, ControllY, CurveX, CurveY, StartX, StartY, EndX, EndY; // bezier variables

	private Vector3 Pocetna;
	private float zPozicija,zoffset;
	private bool skace;
	
	private Transform tTrans;
	private Vector3 krajnja_pozicija;
	
	private float normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1f;
	// Use this for initialization
	void Start () {

		tTrans = this.transform;

		Pocetna = this.transform.position;

		// Target x is 99 to 101 and y is -3.94 to -3.85, so items land slightly scattered.
		krajnja_pozicija = new Vector3 (100+Random.Range(-1f,1f), -4 + Random.Range(0.06f,0.15f), 0);

		Debug.Log("pocinje da skace na "+krajnja_pozicija);
	 
		Setuj_Bezijera ();

	}

	void Setuj_Bezijera()
	{
		BezierTime = 0f; //Our percentage of time elapsed
		
		StartX = tTrans.position.x; //Get our starting X co-ord
		StartY = tTrans.position.y; //Get our Starting Y co-ord
		
		EndX =krajnja_pozicija.x; //Get our End X co-ord
		EndY = krajnja_pozicija.y; //Get our End Y co-ord
		
		// The negative divisor makes the curve first swing away from the target before descending
		// onto it.
		ControllX = StartX+(StartX-EndX)/Random.Range(-1.3f,-1.7f); //Calculate our ControllX, used for our curvature
		ControllY = StartY+(StartY-EndY)/1.5f;	//Calculate our ControllY, used for our curvature

		// Here four names Hrana0 to Hrana3 map to 1.4, 1.5, 1.7 and 2; any other name keeps 1.
		if(this.transform.name=="Hrana0(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.4f;
		else if(this.transform.name=="Hrana1(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.5f;
		else if(this.transform.name=="Hrana2(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.7f;
		else if(this.transform.name=="Hrana3(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=2f;
		
		skace = true;
	}

	// Update is called once per frame
	void Update () {
		if (skace) {

			// BezierTime is not clamped at 1; if the stop test misses, the curve keeps
			// extrapolating until y drops below -4.02.
			BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace*Time.deltaTime;
			
			//Using Beziers we can calculate our X & Y
			CurveX = ((1.0f - BezierTime) * (1.0f - BezierTime) * StartX + 2f * BezierTime * (1.0f - BezierTime) * ControllX + BezierTime * BezierTime * EndX);
			CurveY = ((1.0f - BezierTime) * (1.0f - BezierTime) * StartY + 2f * BezierTime * (1.0f - BezierTime) * ControllY + BezierTime * BezierTime * EndY);
			
			tTrans.position = new Vector3 (CurveX, CurveY,  zPozicija);
			
			// Stops within 0.15 of the target or below y -4.02, then snaps to the exact landing
			// point.
			if ((Mathf.Abs (tTrans.transform.position.x - krajnja_pozicija.x) < .15f &&
			    Mathf.Abs(tTrans.transform.position.y - krajnja_pozicija.y) < .15f)||tTrans.transform.position.y<-4.02f) {
				Debug.Log("zavrsio skok");

				skace = false;
				tTrans.transform.position=krajnja_pozicija;
			}
		} 

	}
}
