/*
 * Moves the left and right frame pieces apart horizontally. The gap shrinks linearly as the
 * screen's height-to-width ratio grows.
 */
using UnityEngine;

public class PodesiRam : MonoBehaviour {

	public Transform levaStranaRam;
	public Transform desnaStranaRam;
	public Transform sredinaRam;

	private float odnos;

	private void Start () {
		odnos = ((float)Screen.height / (float)Screen.width);
		// Example: a ratio of 2.0 gives pom1 of about 1.024.
		float pom1 = (-1.2387388f * odnos) + 3.5012388f;
		levaStranaRam.localPosition = new Vector3(-pom1, 0, 0);
		desnaStranaRam.localPosition = new Vector3(pom1, 0, 0);
	}


}
