/*
 * Closes a suggestion dialog on Escape, or when a press and its release both land on the close
 * button or the gradient backdrop. It has no button animation, sound or open-dialog flag.
 */
using UnityEngine;

public class TryTheseDijalog : MonoBehaviour
{
	public TryTheseDijalog()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.rez2dKamera = this.RaycastFunct2DCamera(Input.mousePosition);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			string rez = this.RaycastFunct2DCamera(Input.mousePosition);
			if (this.rez2dKamera == rez)
			{
				this.KlikNa2DObjekat(rez);
			}
		}
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			base.gameObject.SetActive(false);
		}
	}

	private void KlikNa2DObjekat(string imeObjekta)
	{
		// Matching the backdrop's name lets a tap on it close the dialog, just like the x button.
		if (imeObjekta == "xDugme" || imeObjekta == "dialogGradientTryThese")
		{
			base.gameObject.SetActive(false);
		}
	}

	private string RaycastFunct2DCamera(Vector3 tach)
	{
		RaycastHit raycastHit;
		Ray ray = this.HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast(ray, out raycastHit, 30f))
		{
			return raycastHit.transform.name;
		}
		return string.Empty;
	}

	public Camera HudCamera;

	private string rez2dKamera;
}
