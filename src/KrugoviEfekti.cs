/*
 * On each enable, the particle system is capped at 200 particles. After two seconds the cap drops
 * by one per frame, so it reaches zero 200 frames later and the object deactivates itself.
 * Disabling clears the flag, so the fade starts over on the next enable.
 */
using System.Collections;
using UnityEngine;

public class KrugoviEfekti : MonoBehaviour
{
	public KrugoviEfekti()
	{
	}

	private void OnEnable()
	{
		base.GetComponent<ParticleSystem>().maxParticles = 200;
		base.StartCoroutine("SmanjiPartikle");
	}

	private void OnDisable()
	{
		this.smanji = false;
	}

	private IEnumerator SmanjiPartikle()
	{
		yield return new WaitForSeconds(2f);
		this.smanji = true;
		yield break;
	}

	private void Update()
	{
		if (this.smanji)
		{
			if (base.GetComponent<ParticleSystem>().maxParticles > 0)
			{
				base.GetComponent<ParticleSystem>().maxParticles--;
			}
			else
			{
				base.gameObject.SetActive(false);
			}
		}
	}

	private bool smanji;
}
