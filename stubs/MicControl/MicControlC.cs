// Stand-in for the MicControl microphone plug-in component. It listens on the (stand-in)
// Microphone and answers the script on its own object: ProverioSlushanje(bool) once a voice is
// heard or the wait runs out, then Pushtam(seconds) when the voice it recorded stops.
using UnityEngine;

public class MicControlC : MonoBehaviour
{
	const float pragGlasa = 0.05f;
	const float cekaGlas = 5f;
	const float tisinaPosle = 0.5f;

	AudioClip snimak;
	float pocetak, poslednjiGlas;
	bool ceka, snima;

	public void ProveriSlushanje()
	{
		snimak = Microphone.Start(null, true, 10, 8000);
		pocetak = Time.realtimeSinceStartup;
		ceka = true;
		snima = false;
	}

	public void Snimaj()
	{
		ceka = false;
		snima = true;
		pocetak = poslednjiGlas = Time.realtimeSinceStartup;
	}

	void Update()
	{
		if (!ceka && !snima) return;
		float sada = Time.realtimeSinceStartup;
		bool glas = Glasnoca() >= pragGlasa;
		if (ceka)
		{
			if (glas)
			{
				ceka = false;
				SendMessage("ProverioSlushanje", true);
			}
			else if (sada - pocetak > cekaGlas)
			{
				ceka = false;
				Microphone.End(null);
				SendMessage("ProverioSlushanje", false);
			}
		}
		else if (glas)
		{
			poslednjiGlas = sada;
		}
		else if (sada - poslednjiGlas > tisinaPosle)
		{
			snima = false;
			Microphone.End(null);
			SendMessage("Pushtam", poslednjiGlas - pocetak);
		}
	}

	/// <summary>Root mean square of the latest samples.</summary>
	float Glasnoca()
	{
		int pozicija = Microphone.GetPosition(null) - 256;
		if (pozicija < 0) return 0f;
		float[] uzorci = new float[256];
		snimak.GetData(uzorci, pozicija);
		float zbir = 0f;
		foreach (float u in uzorci) zbir += u * u;
		return Mathf.Sqrt(zbir / uzorci.Length);
	}
}
