using UnityEngine;

/// <summary>
/// The tutorial's needs. KontrolaProtokaKrozEkraneTutorijal raises one need flag per step (bored,
/// hungry, needs the toilet, tired); the rooms call the same-named steps of EnergyKontroler here,
/// each meets its need, and a met need shows the next room's button.
/// </summary>
public class EnergyKontrolerTutorijal : MonoBehaviour {

	public Material strokaMat;

	bool pranjeAktivno;

	public void Mazenje()
	{
		if(EnergyKontroler.smorenJe)
		{
			EnergyKontroler.smorenJe = false;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDugmeKuhinja");
		}
	}

	public void PojeoHranuTut()
	{
		if(EnergyKontroler.gladanJe)
		{
			EnergyKontroler.gladanJe = false;
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDugmeKupatilo");
		}
	}

	/// <summary>
	/// As in EnergyKontroler, the pee lifts the urgent need as it starts; the argument is not used.
	/// </summary>
	public void Pishkio(int arg)
	{
		EnergyKontroler.pishkiMuSe = false;
	}

	public void PodesiDaJePrljav()
	{
		EnergyKontroler.prljavJe = true;
		ProveriEnergijuCistoce();
		GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliPrljavBubble");
	}

	/// <summary>
	/// As in EnergyKontroler, soap alone meets no need; the shower does (KrecePranje, Opran).
	/// </summary>
	public void Nasapunjan()
	{

	}

	public void KrecePranje()
	{
		pranjeAktivno = true;
	}

	public void Opran()
	{
		pranjeAktivno = false;
		if(EnergyKontroler.prljavJe)
		{
			EnergyKontroler.prljavJe = false;
			ProveriEnergijuCistoce();
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage("UpaliDugmeSpavaca");
		}
	}

	public void SpavaTut()
	{
		EnergyKontroler.umoranJe = false;
	}

	/// <summary>
	/// A dirty pet gets the full dirt tint, a clean one none; while washing, Update fades it instead.
	/// </summary>
	void ProveriEnergijuCistoce()
	{
		if(!pranjeAktivno)
		{
			Color stroka = strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor", new Color(stroka.r, stroka.g, stroka.b, EnergyKontroler.prljavJe ? 1 : 0));
		}
	}

	void Update () {
		// While washing, the dirt fades 5% of the way toward transparent each frame.
		if(pranjeAktivno)
		{
			Color stroka = strokaMat.GetColor("_TintColor");
			strokaMat.SetColor("_TintColor", Color.Lerp(stroka, new Color(stroka.r, stroka.g, stroka.b, 0), 0.05f));
		}
	}
}
