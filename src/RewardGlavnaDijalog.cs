/*
 * Closes itself on Escape or on any left-button release, wherever the pointer is.
 */
using UnityEngine;

public class RewardGlavnaDijalog : MonoBehaviour
{
	public RewardGlavnaDijalog()
	{
	}

	private void OnDisable()
	{
	}

	private void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			base.gameObject.SetActive(false);
		}
		if (Input.GetMouseButtonUp(0))
		{
			base.gameObject.SetActive(false);
		}
	}
}
