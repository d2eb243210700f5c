/*
 * On each enable, the particle system is capped at 100 particles. After one second the cap drops
 * by two per frame, so it reaches zero after 50 frames and the object deactivates itself.
 * Disabling clears the flag, and deactivating the object also stops the pending coroutine.
 */
using System.Collections;
using UnityEngine;

public class ZvezdiceEfekti : MonoBehaviour
{
	public ZvezdiceEfekti()
	{
	}

	private void OnEnable()
	{
		base.GetComponent<ParticleSystem>().maxParticles = 100;
		base.StartCoroutine("SmanjiPartikle");
	}

	private void OnDisable()
	{
		this.smanji = false;
	}

	private IEnumerator SmanjiPartikle()
	{
		yield return new WaitForSeconds(1f);
		this.smanji = true;
		yield break;
	}

	private void Update()
	{
		if (this.smanji)
		{
			if (base.GetComponent<ParticleSystem>().maxParticles > 0)
			{
				base.GetComponent<ParticleSystem>().maxParticles -= 2;
			}
			else
			{
				base.gameObject.SetActive(false);
			}
		}
	}

	private bool smanji;

	public GameObject krugovi;
}
