using UnityEngine;
using System.Collections;

public class Nisanjenje : MonoBehaviour {
	public KuglaIspaljivanje kugla;
	private bool nisani;

	private void Update()
	{
		Vector3 pravac=Camera.main.ScreenToWorldPoint(Input.mousePosition)-kugla.transform.position;
		float ugao=Mathf.Atan2(pravac.y,pravac.x)*Mathf.Rad2Deg;
		if(Input.GetMouseButtonDown(0))
		{
			// No aim from a button or a tutorial panel, in the tutorial, the pause or the end screen,
			// or while the ball flies (it is kinematic only at rest).
			RaycastHit hit;
			string rez=Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit,30f) ? hit.transform.name : "";
			nisani=!rez.Contains("Dugme") && !rez.Contains("ZamenaLoptice") && !rez.Contains("Deo") && !kontrolerEkrana.aktivanTutorijal
				&& !kontrolerEkrana.Pauza && !kontrolerEkrana.KrajIgre && kugla.GetComponent<Rigidbody>().isKinematic;
		}
		// Only a touch above the ball aims: the angle is then 0 (right) to 180 (left).
		if(nisani && pravac.y>0)
		{
			if(Input.GetMouseButton(0))
			{
				kugla.laserPrvi.transform.eulerAngles=new Vector3(0,0,ugao-90f);
				kugla.laserDrugi.transform.eulerAngles=new Vector3(0,0,ugao-90f);
			}
			else if(Input.GetMouseButtonUp(0))
			{
				nisani=false;
				kugla.PodesiStranu(ugao);
			}
		}
	}
}
