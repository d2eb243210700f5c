using UnityEngine;

/// <summary>
/// Food item that drops from its spawn point along a quadratic Bezier to a random spot near x 100,
/// y -4.
/// </summary>
public class PadajHrano : MonoBehaviour {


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
		
		// Dividing by a negative 1.3 to 1.7 puts the control point on the far side of the start
		// from the target, so the item first arcs away. Example: start 98, end 100 gives control x
		// near 99.2 to 99.5.
		ControllX = StartX+(StartX-EndX)/Random.Range(-1.3f,-1.7f); //Calculate our ControllX, used for our curvature
		ControllY = StartY+(StartY-EndY)/1.5f;	//Calculate our ControllY, used for our curvature

		// Speed multiplier by prefab clone name; higher shelves get larger values, and unlisted
		// names keep 1.
		if(this.transform.name=="Hrana0(Clone)" || this.transform.name=="Hrana1(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.4f;
		else if(this.transform.name=="Hrana2(Clone)" || this.transform.name=="Hrana3(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.5f;
		else if(this.transform.name=="Hrana4(Clone)" || this.transform.name=="Hrana5(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=1.7f;
		else if(this.transform.name=="Hrana6(Clone)" || this.transform.name=="Hrana7(Clone)")
			normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace=2f;
		
		skace = true;
	}

	// Update is called once per frame
	void Update () {
		if (skace) {

			// The multiplier scales elapsed time, so a factor of 2 finishes the curve in about
			// half a second.
			BezierTime += normalizacioni_koeficijent_u_odnosu_na_policu_sa_koje_skace*Time.deltaTime;
			
			//Using Beziers we can calculate our X & Y
			CurveX = ((1.0f - BezierTime) * (1.0f - BezierTime) * StartX + 2f * BezierTime * (1.0f - BezierTime) * ControllX + BezierTime * BezierTime * EndX);
			CurveY = ((1.0f - BezierTime) * (1.0f - BezierTime) * StartY + 2f * BezierTime * (1.0f - BezierTime) * ControllY + BezierTime * BezierTime * EndY);
			
			// zPozicija is never assigned, so z is always 0.
			tTrans.position = new Vector3 (CurveX, CurveY,  zPozicija);
			
			// Stops within 0.15 of the target, or when y falls below -4.02 if a large frame step
			// overshoots, then snaps exactly to the target.
			if ((Mathf.Abs (tTrans.transform.position.x - krajnja_pozicija.x) < .15f &&
			    Mathf.Abs(tTrans.transform.position.y - krajnja_pozicija.y) < .15f)||tTrans.transform.position.y<-4.02f) {
				Debug.Log("zavrsio skok");

				skace = false;
				tTrans.transform.position=krajnja_pozicija;
			}
		} 

	}
}
