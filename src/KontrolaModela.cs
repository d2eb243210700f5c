using UnityEngine;

/// <summary>
/// The pet model in the photo booth: Pause freezes its animation, Unpause lets it run again and
/// Reset puts it back where it stood when the booth opened, leaving it paused or running as the
/// booth's Pause/Unpause buttons show.
/// </summary>
public class KontrolaModela : MonoBehaviour {

	public Animator model;

	private Vector3 pocetnaPozicija;
	private Quaternion pocetnaRotacija;

	void OnEnable () {
		pocetnaPozicija = model.transform.localPosition;
		pocetnaRotacija = model.transform.localRotation;
	}

	public void ZakociModel () {
		model.speed = 0;
	}

	public void OtkociModel () {
		model.speed = 1;
	}

	public void ResetujModel () {
		model.transform.localPosition = pocetnaPozicija;
		model.transform.localRotation = pocetnaRotacija;
	}
}
