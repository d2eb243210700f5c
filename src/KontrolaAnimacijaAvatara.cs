/*
 * Plays avatar clips by index into the serialized niz_animacija table and falls back to idle clips
 * in between. A request sets the Animator integer, may schedule a delayed sound, and for entries
 * that return to idle starts the "Cekaj" timer, which later calls PustiIdle. PustiIdle clears
 * effect objects and picks the next idle clip from static EnergyKontroler flags and rotating
 * counters. Most public entry points stop "Cekaj" first, so a pending idle cannot override the
 * clip they request. Coroutines are started and stopped by string name, so those strings must
 * match the method names exactly.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using UnityEngine.SceneManagement;
using System.Runtime.CompilerServices;
using UnityEngine.Audio;

public class KontrolaAnimacijaAvatara : MonoBehaviour {
/// <summary>
/// Indexed by the number passed to PustiAnimacijuBre. The Animator receives the entry's
/// brojka_animacije, so the array index and the Animator value may differ. An index outside the
/// array throws.
/// </summary>
public Animacija[] niz_animacija;

/// <summary>
/// Last requested index, compared in PustiAnimaciju to detect a repeat request.
/// </summary>
private int trenutnaAnimacija;
/// <summary>
/// Standard idle rotation counter: PustiIdle plays clip 24 when it reaches 4, and clip 25 when it
/// reaches 8, then resets it.
/// </summary>
private int brojIdleStandardan;
private int brojIdlePiski;
/// <summary>
/// Hungry idle rotation counter, read before it is incremented; reaching 4 plays clip 22 and
/// restarts the cycle.
/// </summary>
private int brojIdleGladan;
/// <summary>
/// Tired idle rotation counter, incremented before it is read; every fourth tired idle plays clip
/// 32.
/// </summary>
private int brojIdleUmoran;
private int brojIdleSmoren;
/// <summary>
/// Copy of the current entry's moze_da_se_prekine.
/// </summary>
private bool prekiniAnimaciju = true;
/// <summary>
/// Integer parameter name in the Animator Controller; it must match there or no clip changes.
/// </summary>
private string imePromenljiveAnimatora = "BrojAnimacije";
/// <summary>
/// Stays true until Start runs, so OnApplicationPause does nothing before the first frame.
/// </summary>
private bool palimIgru = true;
/// <summary>
/// Set by the leg variants LevaNogaPiski and DesnaNogaPiski so the next PustiIdle plays clip 40
/// once.
/// </summary>
private bool PiskiLoopAnimacija;
/// <summary>
/// Cleared by Zagrljaj so the next resume skips one idle reset, then set back to true.
/// </summary>
private bool mozeAnimacijaNaPauzu=true;

public Animator avatarAnimator;
public ZvuciSve pustiZvuk;
public GameObject viljuska;
public GameObject noz;
public GameObject BalonciciEfekat;
public GameObject PustaVoduKadSeKupa;
public GameObject PrskaEkranEfekat;
public GameObject KadJeCistTreseSeKapljice;

 /// <summary>
 /// Static, so it is shared by every instance. It holds the last played entry's moze_da_se_prekine
 /// value and returns to true when Cekaj finishes.
 /// </summary>
 public static bool zabranaKlika = true;
public AudioMixer audioMixer;
/// <summary>
/// On build index 10, the first need-to-pee idle forces brojIdleSlusanje to 3, so clip 19 plays at
/// once.
/// </summary>
bool zaTutorijalPisanjeRedje;

private void OnEnable()
{
    // Rearms the one-time level-10 shortcut each time the component is enabled.
    if (Application.loadedLevel ==10)
    {
        zaTutorijalPisanjeRedje = false;
    }
}

void Start()
{
    palimIgru = false;
}

/// <summary>
/// Resets only the standard and hungry counters; the tired counter keeps its value.
/// </summary>
public void ResetujeBrojZaIdle()
{
	brojIdleStandardan = 0;
    brojIdleGladan = 0;
}

public void PustiAnimacijuBre(int anim)
{
    // A bubble effect still waiting to appear is cancelled before any new clip.
    StopCoroutine("PustiEfekatBaloncica");
	BalonciciEfekat.SetActive (false);

    // Requests are dropped while ceoAvatar is inactive.
    if (ceoAvatar.activeInHierarchy)
    {
        StartCoroutine("PustiAnimaciju", anim);
    }
}

/// <summary>
/// Each rotation counter survives only its own clips. For example, the standard counter is kept for
/// clips 24, 25 and 0, and any other clip zeroes it. These resets run synchronously, before the
/// first yield.
/// </summary>
IEnumerator PustiAnimaciju(int anim)
{
	if (anim != 24 && anim != 25 && anim != 0)
	{
		brojIdleStandardan = 0;
	}

	if (anim != 23 && anim != 22 && anim != 18)
	{
		brojIdleGladan = 0;
    }

    if (anim != 32 && anim != 21)
    {
        brojIdleUmoran = 0;
    }

    // On a repeated interruptible clip, the Animator is sent 0 for at least a frame so the state
    // is left and entered again. Clips 35, 36, 0, 20 and 21 are simply resent.
    if (anim == trenutnaAnimacija && anim != 35 && anim != 36 && anim != 0 && anim != 20 && anim != 21)
    {
		if (niz_animacija[trenutnaAnimacija].moze_da_se_prekine == true)
		{
			avatarAnimator.SetInteger(imePromenljiveAnimatora, 0);
			yield return new WaitForSeconds(0.001f);
		}
    }

	trenutnaAnimacija = anim;
	PustiPravuAnimaciju(anim);
}

void PustiPravuAnimaciju(int anim)
{
    prekiniAnimaciju = niz_animacija[anim].moze_da_se_prekine;
    zabranaKlika = prekiniAnimaciju;

	avatarAnimator.SetInteger(imePromenljiveAnimatora, niz_animacija[anim].brojka_animacije);

	if (niz_animacija[anim].vraca_se_u_idle)
	{
		// Restarting the timer keeps a single idle countdown, sized by the entry's
		// duzina_animacije in seconds.
		StopCoroutine("Cekaj");
		StartCoroutine("Cekaj", niz_animacija[anim].duzina_animacije);
	}

	// Any pending delayed sound is cancelled, even when the new entry has no sound.
	StopCoroutine("PustiZvukSaKashnjenjem");
	if (niz_animacija[anim].ima_zvuk)
	{
		// The delay travels through a field because a string-named StartCoroutine passes only one
		// argument.
		kashnjenje = niz_animacija[anim].kashnjenje_zvuka;
		StartCoroutine("PustiZvukSaKashnjenjem", niz_animacija[anim].broj_zvuka);
	}
}


public void UgasiSlushanje()
{
    // Restores the exposed mixer parameter "Zvuci" to 0 dB, undoing the -80 set in PustiIdle's
    // hungry branch. The same reset repeats 0.1 s later.
    audioMixer.SetFloat("Zvuci", 0);

    objekatZaSlushanje.SetActive(false);
    StartCoroutine("UgasiSlusanjePonovo");

}


IEnumerator UgasiSlusanjePonovo()
{
    yield return new WaitForSeconds(0.1f);
    audioMixer.SetFloat("Zvuci", 0);

    objekatZaSlushanje.SetActive(false);

}


/// <summary>
/// Idle loop: a returning clip starts this timer, this timer calls PustiIdle, and PustiIdle picks a
/// clip that usually starts the timer again.
/// </summary>
IEnumerator Cekaj(float duzina)
{
    print("*********** ceka ******  " + duzina);
	yield return new WaitForSeconds(duzina);
    zabranaKlika = true;

    if (ceoAvatar.activeInHierarchy)
    {
        PustiIdle("cekaj");
    }
}

IEnumerator PustiZvukSaKashnjenjem(int zvuk)
{
	yield return new WaitForSeconds(kashnjenje);
	// Zeroed after use, so a later sound without its own delay plays at once.
	kashnjenje = 0;
    if (ceoAvatar.activeInHierarchy)
    {

        pustiZvuk.PustiZvuk(zvuk);
    }

}

/// <summary>
/// Priority order, highest first: styling change, pending leg-pee loop, pishkiMuSe, gladanJe,
/// umoranJe, smorenJe, room change, then standard. When odakle is "izslushanje", rotation counters
/// are not advanced and the listening object is not shown.
/// </summary>
public void PustiIdle(string odakle)
{
    objekatZaSlushanje.SetActive(false);

    viljuska.SetActive(false);
	noz.SetActive (false);
	StopCoroutine ("PustiEfekatBaloncica");
    StopCoroutine("UpaliPoljubac");


    if (BalonciciEfekat != null)
    {
        BalonciciEfekat.SetActive(false);
    }

    StopCoroutine("PrskaEkranVodomEfekat");
    if (PrskaEkranEfekat != null)
    {
        PrskaEkranEfekat.SetActive(false);

    }

    if (PustaVoduKadSeKupa != null)
    {
        PustaVoduKadSeKupa.SetActive(false);
    }
    if (KadJeCistTreseSeKapljice != null)
    {
        KadJeCistTreseSeKapljice.SetActive(false);

    }
    

    // SendMessage to that object requires a receiver for UgasiSveDodatke; with none, Unity logs an
    // error.
    if (GameObject.Find("DodatniObjektiZaAnimacije") != null)
    {
        GameObject.Find("DodatniObjektiZaAnimacije").SendMessage("UgasiSveDodatke");


    }

    StopCoroutine("TusiraSe1");

audioMixer.SetFloat("Zvuci", 0);


   
	// Entering any of these rooms drops a pending leg-pee loop.
	if (odakle == "DnevnaSoba" || odakle =="promenaSobe" || odakle =="KupatiloSoba" || odakle =="KuhinjaSoba"  || odakle == "IzSpavaceSobe")
	{
		PiskiLoopAnimacija = false;
	}

	if (odakle == "AnimacijaKadaPromeniStajling")
	{
        objekatZaSlushanje.SetActive(false);

		PiskiLoopAnimacija = false;

        StopCoroutine("Cekaj");

		IspiskioSe();
	}
	else if(PiskiLoopAnimacija == true)
	{
        objekatZaSlushanje.SetActive(false);

        PiskiLoopAnimacija = false;
		Piski();
	}
	else if (EnergyKontroler.pishkiMuSe == true)
	{
        objekatZaSlushanje.SetActive(false);


        // brojIdleSlusanje is shared by every branch that increments it. Here, each third value
        // plays clip 19 and the others play clip 0, for example 1 → 0, 2 → 0, 3 → 19.
        brojIdleSlusanje++;
        if (Application.loadedLevel == 10 && zaTutorijalPisanjeRedje == false)
        {
            zaTutorijalPisanjeRedje = true;

            brojIdleSlusanje = 3;
        }


        if (brojIdleSlusanje % 3 == 0) 
        {
        PiskiLoopAnimacija = false;

            StopCoroutine("Cekaj");
        PustiAnimacijuBre (19);
        brojIdlePiski = 0;

        }
        else { 
            PiskiLoopAnimacija = false;

            StopCoroutine("Cekaj");

        PustiAnimacijuBre (0);
        if(EnergyKontroler.spavaTrenutno == false && odakle != "izslushanje")
        {

            objekatZaSlushanje.SetActive(true);

        }

        }

        brojIdlePiski++;
	}
	else if (EnergyKontroler.gladanJe == true)
	{
        objekatZaSlushanje.SetActive(false);

        PiskiLoopAnimacija = false;
		// Hungry sequence by counter value before the increment: 0 → 18, 1 → 18, 2 → 23 with fork
		// and knife, 3 → 18, 4 → 22. At 4 the counter resets to 0 and is then incremented to 1.
		if (brojIdleGladan == 2)
		{
            StopCoroutine("Cekaj");

            PustiAnimacijuBre (23);
			viljuska.SetActive (true);
			noz.SetActive (true);
		}
		else if (brojIdleGladan == 4)
		{
			brojIdleGladan = 0;
            StopCoroutine("Cekaj");

             PustiAnimacijuBre (22);
        }
		else {
            StopCoroutine("Cekaj");

            PustiAnimacijuBre (18);
			brojIdleSlusanje++;

			if (brojIdleSlusanje % 2 == 0 && EnergyKontroler.spavaTrenutno == false && odakle !="izslushanje" && GameObject.Find("DodatniObjektiZaAnimacije") != null)
			{
                // -80 dB on "Zvuci" mutes that mixer group while the listening object is shown.
                audioMixer.SetFloat("Zvuci", -80);

                objekatZaSlushanje.SetActive(true);
			}

		}

		if (odakle != "izslushanje")
        {
            brojIdleGladan++;
        }
	}
	else if (EnergyKontroler.umoranJe == true)
	{
        objekatZaSlushanje.SetActive(false);

        PiskiLoopAnimacija = false;
		if(odakle != "izslushanje")
        {
            brojIdleUmoran++;
        }

		// Counter values 1, 2 and 3 play clip 21; 4 plays clip 32 and resets the counter.
		if (brojIdleUmoran == 4)
		{
			brojIdleUmoran = 0;
            StopCoroutine("Cekaj");

            PustiAnimacijuBre (32);

		}else
		{
			StopCoroutine("Cekaj");

			PustiAnimacijuBre (21);
			if(EnergyKontroler.spavaTrenutno == false && odakle != "izslushanje")
			{

                objekatZaSlushanje.SetActive(true);

            }
		}

	}
	else if (EnergyKontroler.smorenJe == true)
	{
        objekatZaSlushanje.SetActive(false);

        PiskiLoopAnimacija = false;
        StopCoroutine("Cekaj");

        PustiAnimacijuBre (20);
		brojIdleSlusanje++;

		// The listening object appears on every second bored idle.
		if (brojIdleSlusanje % 2 == 0 && EnergyKontroler.spavaTrenutno == false && odakle != "izslushanje")
		{

            objekatZaSlushanje.SetActive(true);
		}

	}
	else if(odakle == "promenaSobe")
	{
		PiskiLoopAnimacija = false;
        objekatZaSlushanje.SetActive(false);

        StopCoroutine("Cekaj");

        PustiAnimacijuBre(26);

	}
	else {
        objekatZaSlushanje.SetActive(false);

        PiskiLoopAnimacija = false;
		if(odakle != "izslushanje")
        {
            brojIdleStandardan++;
        }

		// Counter values 1–3 and 5–7 play clip 0, 4 plays clip 24, and 8 plays clip 25 and resets
		// the counter. The "kamkorde" call from OnApplicationPause never shows the listening
		// object here.
		if (brojIdleStandardan == 4)
		{
            StopCoroutine("Cekaj");

            PustiAnimacijuBre (24);
		}
		else if (brojIdleStandardan == 8)
		{
			brojIdleStandardan = 0;
            StopCoroutine("Cekaj");

            PustiAnimacijuBre (25);
		}
		else {
            StopCoroutine("Cekaj");

            PustiAnimacijuBre (0);
			brojIdleSlusanje++;

			if( brojIdleSlusanje % 2 == 0 && EnergyKontroler.spavaTrenutno == false && odakle != "izslushanje" && odakle != "kamkorde")

			{

                objekatZaSlushanje.SetActive(true);
			}

		}

	}

	// Every branch ends with the flag cleared, so the leg-pee request lasts for one idle only.
	PiskiLoopAnimacija = false;
}

public void Slusanje()
{
    print("Slusanje");
    StopCoroutine("Cekaj");


    PustiAnimacijuBre(57);
}

public void PogledLevoDesno()
{
	brojIdleStandardan = 0;
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(56);
}

public void PoceoGolicanje()
{
    StopCoroutine("Cekaj");

    print("PoceoGolicanje");
	// Start time of the petting, compared on release against an 8 s threshold.
	vremeTrajanjaMazenja = Time.time;
	StartCoroutine ("PocetakGolicanja");

}

public void ZavrshioGolicanje()
{
    print("ZavrshioGolicanje");


    // Stops looping sound 53 and cancels the whole petting cycle: the Invoke, the start coroutine
    // and the extended loop.
    pustiZvuk.ZaustaviLoop(53);

    CancelInvoke("PustiMazenjeEx1");
	StopCoroutine ("PocetakGolicanja");
	StopCoroutine ("MazenjeExtended1");

	if (GameObject.Find("DodatniObjektiZaAnimacije")  != null)
	{


		// Example: petting starts at t = 10.0 and is released at t = 18.5, giving 8.5 > 8, so clip
		// 12 plays and the kiss object follows 2.2 s later.
		if (Time.time - vremeTrajanjaMazenja > 8)
		{
			PustiAnimacijuBre (12);
			StartCoroutine ("UpaliPoljubac");
			brojIdleStandardan = 0;
		}
		else
		{
			pustiZvuk.PrekiniDrugiZvukZaMazenje();
			PustiIdle ("zavrsioGolicanje");
		}
	}
	else
	{
		pustiZvuk.PrekiniDrugiZvukZaMazenje();
		PustiIdle ("zavrsioGolicanje");
	}
}

	IEnumerator UpaliPoljubac()
	{
		yield return new WaitForSeconds (2.2f);
		if (GameObject.Find("DodatniObjektiZaAnimacije")  != null)
		{
			GameObject.Find("DodatniObjektiZaAnimacije").SendMessage("UpaliPoljubac");
		}


	}

/// <summary>
/// Plays clip 13 for 0.66 s, then clip 10, and arms the extended loop 3 s later, only when
/// DodatniObjektiZaAnimacije exists.
/// </summary>
IEnumerator PocetakGolicanja()
{
    StopCoroutine("Cekaj");

    PustiAnimacijuBre (13);

	yield return new WaitForSeconds (0.66f);

	PustiAnimacijuBre (10);

	if (GameObject.Find("DodatniObjektiZaAnimacije")  != null)
	{
		Invoke ("PustiMazenjeEx1", 3f);
	}
}

void PustiMazenjeEx1()
{
    print("Mazenje Extended");
	// Cancelling first keeps only one pending Invoke of this method at a time.
	CancelInvoke ("PustiMazenjeEx1");
	StartCoroutine ("MazenjeExtended1");
}

/// <summary>
/// Repeats clip 11 for 4.2 s, clip 10, then waits 3 s, until ZavrshioGolicanje cancels the cycle.
/// </summary>
IEnumerator MazenjeExtended1()
{

	PustiAnimacijuBre (11);
	yield return new WaitForSeconds (4.2f);
	PustiAnimacijuBre (10);
	Invoke ("PustiMazenjeEx1",  3f);

}

public void PokreniKlavir()
{
    StopCoroutine("Cekaj");

    StopCoroutine ("PustiEfekatBaloncica");
	if (BalonciciEfekat != null)
	{
		BalonciciEfekat.SetActive (false);
	}
	PustiAnimacijuBre (14);
}

/// <summary>
/// Clears the idle timer and the bubbles but requests no clip.
/// </summary>
public void PokreniKasetofon()
{
    StopCoroutine("Cekaj");

    StopCoroutine ("PustiEfekatBaloncica");
	if (BalonciciEfekat != null)
	{
		BalonciciEfekat.SetActive (false);
	}
}


	public void SvajpLevo()
	{
		print("SvajpLevo");
	}

	public void SvajpDesno()
	{
		print("SvajpDesno");
	}

	public void SvajpGore()
	{
		print("SvajpGore");
	}

	public void SvajpDole()
	{
		print("SvajpDole");
	}

public void KlikNaLevuNogu()
{
	print("KlikNaLevuNogu");
    StopCoroutine("Cekaj");
    // Random.Range with int bounds excludes 100, so each branch has a 50% chance.
    if (UnityEngine.Random.Range(0, 100) < 50)
		PustiAnimacijuBre(6);
	else
		PustiAnimacijuBre(8);

}

public void KlikNaDesnuNogu()
{
	print("KlikNaDesnuNogu");

    StopCoroutine("Cekaj");

    if (UnityEngine.Random.Range(0,100) < 50)
		PustiAnimacijuBre(7);
	else
		PustiAnimacijuBre(8);
}

public void KlikNaNos()
{
    print("KlikNaNos");

    StopCoroutine("Cekaj");

    PustiAnimacijuBre(4);
}

public void KlikNaUvo()
{
	print("KlikNaUvo");

    StopCoroutine("Cekaj");

    PustiAnimacijuBre(5);
}

public void KlikNaStomak()
{
	print("KlikNaStomak");

    StopCoroutine("Cekaj");

    PustiAnimacijuBre(9);
}

/// <summary>
/// Invoked 5 s after an ordinary slap to reset the slap count.
/// </summary>
void VratiBrojUdarca()
{
    brojSamara = 0;
}
public void SamarPravo()
{

   
    StopCoroutine("Cekaj");

    // Each slap restarts the 5 s window. For example, slaps at t = 0, 3 and 6 count 1, 2, 3 and
    // trigger the knockout, while slaps at t = 0 and 6 both count as 1.
    CancelInvoke("VratiBrojUdarca");

	print("SamarPravo");


		brojSamara++;

		if(brojSamara == 3)
		{
			brojSamara = 0;

			// On a knockout, clip 2 needs both the 50% roll and an active dnevnaSobaProvera; every
			// other case plays clip 3.
			if(UnityEngine.Random.Range(0, 100) < 50)
			{
                if (dnevnaSobaProvera.activeInHierarchy)
                {
                    Debug.Log ("pusti onesvesti se");

                    PustiAnimacijuBre (2);
                }else
                {

                    Debug.Log ("pusti onesvesti se2");

                    PustiAnimacijuBre (3);
                }
			}
			else
            {
                Debug.Log("pusti onesvesti se2");

                PustiAnimacijuBre (3);
			}

		}
		else
		{
            Debug.Log("pusti obican udarac");

            Invoke ("VratiBrojUdarca", 5);

            PustiAnimacijuBre (1);
		}


}

/// <summary>
/// Nudges the shadow 0.015 along z after 1.3 s, then puts it back at pocPozSenka 2.9 s later.
/// </summary>
IEnumerator PomeriSenku()
{
	yield return new WaitForSeconds (1.3f);
	senka.transform.position = new Vector3 (senka.transform.position.x,senka.transform.position.y,senka.transform.position.z+0.015f);
	yield return new WaitForSeconds (2.9f);
	senka.transform.position = pocPozSenka;

}

/// <summary>
/// Both side slaps share SamarPravo's counter and window.
/// </summary>
public void SamarLevo()
{
	print("SamarLevo");

	SamarPravo ();
}

public void SamarDesno()
{
	print("SamarDesno");

	SamarPravo ();
}

public void MenjaStajling()
{
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(33);
}

public void PripremaSpavanja()
{
	print("PripremaSpavanja");

    StopCoroutine("Cekaj");

    PustiAnimacijuBre(34);
}

public void SpavanjeLoop()
{
	print("SpavanjeLoop");

    StopCoroutine("Cekaj");

    PustiAnimacijuBre(35);
}


public void PrekidSpavanjaUdarac()
{
	print("PrekidSpavanjaUdarac");

    StopCoroutine("Cekaj");

    PustiAnimacijuBre(36);
}

/// <summary>
/// Switches to the sleep loop after 5 s; both wake-up methods stop this so it cannot override them.
/// </summary>
IEnumerator PustiSpavanjeLoop()
{
	yield return new WaitForSeconds (5f);
	SpavanjeLoop ();
}

public void Budjenje1()
{
	print("Budjenje1");

     StopCoroutine("Cekaj");

    StopCoroutine ("PustiSpavanjeLoop");
	PustiAnimacijuBre(37);
}

public void Budjenje2()
{
	print("Budjenje2");

    StopCoroutine("Cekaj");

    StopCoroutine ("PustiSpavanjeLoop");
	PustiAnimacijuBre(38);
}

public void Piski()
{
	print("Piski");

     StopCoroutine("Cekaj");

    PustiAnimacijuBre(40);
}

public void LevaNogaPiski()
{
	print("LevaNogaPiski");


    StopCoroutine("Cekaj");

    PustiAnimacijuBre(41);
	// Set after the request, so the next PustiIdle plays clip 40 instead of a normal idle.
	PiskiLoopAnimacija = true;
}


public void DesnaNogaPiski()
{
	print("DesnaNogaPiski");


    StopCoroutine("Cekaj");

    PustiAnimacijuBre(42);
	PiskiLoopAnimacija = true;
}

IEnumerator PiskiLoop()
{
	yield return new WaitForSeconds (3.33f);
	Piski ();
}

public void IspiskioSe()
{
	print("IspiskioSe");

    StopCoroutine("Cekaj");

    PustiAnimacijuBre(43);
	PiskiLoopAnimacija = false;
}

public void TusiraSe()
{
	print("TusiraSe");


    StopCoroutine("Cekaj");

    PustiAnimacijuBre(44);
    StartCoroutine("TusiraSe1");

}

/// <summary>
/// Timeline from the start: water shows at 3 s and hides at 5.6 s, then drops show at 7.3 s and
/// hide at 9.3 s. PustiIdle stops this coroutine and hides both objects.
/// </summary>
IEnumerator TusiraSe1()
{

    yield return new WaitForSeconds(3);

    PustaVoduKadSeKupa.SetActive(true);
    yield return new WaitForSeconds(2.6f);

    PustaVoduKadSeKupa.SetActive(false);

    yield return new WaitForSeconds(1.7f);

    KadJeCistTreseSeKapljice.SetActive(true);
    yield return new WaitForSeconds(2);

    KadJeCistTreseSeKapljice.SetActive(false);
}

public void PustiSapun()
{
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(45);
}

public void KadSeOkupao()
{
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(46);  
}


public void Zagrljaj()
{
    // The next resume from pause keeps this hug instead of resetting to idle.
    mozeAnimacijaNaPauzu = false;
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(47);
}

public void PrskanjeEkrana()
{
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(48);
	StartCoroutine ("PrskaEkranVodomEfekat");

}

/// <summary>
/// Shows the splash 3 s after clip 48; PustiIdle hides it again.
/// </summary>
IEnumerator PrskaEkranVodomEfekat()
{
	yield return new WaitForSeconds (3);

	PrskaEkranEfekat.SetActive (true);
}

public void PustaBaloncice()
{
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(49);
	StartCoroutine ("PustiEfekatBaloncica");
}

IEnumerator PustiEfekatBaloncica()
{
	yield return new WaitForSeconds (3.3f);
	BalonciciEfekat.SetActive (true);
}

public void KadaSeUplasi()
{
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(54);
}

public void ZaustaviCekanje(int arg)
{
    StopCoroutine("Cekaj");

    // A nonzero arg also stops "Cekaj" again 0.01 s later, which catches a timer started after
    // this call.
    if (arg != 0)
    {
        StartCoroutine("ZaustaviAnimacijeCekanja");
    }
}

IEnumerator ZaustaviAnimacijeCekanja()
{
    yield return new WaitForSeconds(0.01f);
    StopCoroutine("Cekaj");
}


public void NeceViseDajede()
{

    StopCoroutine("Cekaj");
	StartCoroutine ("NeceDaJede");

}


/// <summary>
/// Sends clip 0 before clip 52 so clip 52 is entered fresh, even when it is already current.
/// </summary>
IEnumerator NeceDaJede()
{
    PustiAnimacijuBre(0);
    yield return new WaitForSeconds(0.01f);
    PustiAnimacijuBre(52);
}

public void JedeKrace()
{
	print("JedeKrace");

    StopCoroutine("Cekaj");

    PustiAnimacijuBre(53);
}

public void PojeoHranu()
{

    StopCoroutine("Cekaj");
	StopCoroutine ("Jedenje");
	StartCoroutine ("Jedenje");
}

IEnumerator Jedenje()
{

    PustiAnimacijuBre(0);

    yield return new WaitForSeconds(0.01f);
    // The kitchen object is notified 3.3 s after clip 51 starts, only if it exists.
    PustiAnimacijuBre(51);
	yield return new WaitForSeconds (3.3f);

	if (GameObject.Find("1SobaKuhinjaa") != null)
	{
		GameObject.Find("1SobaKuhinjaa").SendMessage ("RotacijaSloncetaPoslePojedeneHraneNaklik");
	}

}

public void PKMPocni()
{

    StopCoroutine("Cekaj");
	StartCoroutine ("PocniPKMCor");
}

/// <summary>
/// Stops the idle timer a second time after the short wait, then plays clip 27.
/// </summary>
IEnumerator PocniPKMCor()
{
	yield return new WaitForSeconds (0.01f);
    StopCoroutine("Cekaj");

    PustiAnimacijuBre(27);
}

/// <summary>
/// All three hand choices play the same clip, 28.
/// </summary>
public void PKMIzabraoPapir()
{
    PustiAnimacijuBre(28);
}

public void PKMIzabraoKamen()
{
    PustiAnimacijuBre(28);
}

public void PKMIzabraoMakaze()
{
    PustiAnimacijuBre(28);
}
	

public void PKMIzgubio()
{
    PustiAnimacijuBre(31);
}

public void PKMNereseno()
{
    PustiAnimacijuBre(30);
}

public void PKMPobedio()
{
    PustiAnimacijuBre(29);
}

    private void OnApplicationPause(bool paused)
    {
        // Runs only on resume, never on pause, and only after Start, while not sleeping and with
        // both external flags allowing it.
        if (palimIgru == false && paused == false && EnergyKontroler.spavaTrenutno==false && KontrolaProtokaKrozEkrane.AnimacijaNaPauzu == true && KupatiloSoba.pisaTrenutnoZbogOnResume==false )
        {
            if (mozeAnimacijaNaPauzu) {
               
                // UgasiSlushanje runs after PustiIdle, so it hides any listening object the idle
                // showed and resets the mixer.
                PustiIdle("kamkorde");

                UgasiSlushanje();
            }
            else
            {
                mozeAnimacijaNaPauzu=true;
            }
        }
    }

    /// <summary>
    /// One table row. duzina_animacije is the number of seconds before the return to idle, used
    /// only when vraca_se_u_idle is set. broj_zvuka goes to PustiZvuk after kashnjenje_zvuka
    /// seconds when ima_zvuk is set.
    /// </summary>
    [Serializable]
	public class Animacija
	{
		public string ime_animacije;
		public int brojka_animacije;
		public float duzina_animacije;
		public bool ima_zvuk;
		public int broj_zvuka;
		public float kashnjenje_zvuka;
		public bool moze_da_se_prekine = true;
		public bool vraca_se_u_idle = true;

	}


	public GameObject senka;
	private Vector3 pocPozSenka;
	/// <summary>
	/// Slap count, reset on the third slap or by VratiBrojUdarca.
	/// </summary>
	private int brojSamara;
private float vremeTrajanjaMazenja;

    public GameObject dnevnaSobaProvera;
    public GameObject ceoAvatar;

private float kashnjenje;

private int brojHranjenja;

	/// <summary>
	/// Shared counter that the pee, hungry, bored and standard idles all advance; its parity or
	/// multiple of three chooses extra behaviour.
	/// </summary>
	int brojIdleSlusanje;


	/// <summary>
	/// Hidden at the start of every PustiIdle and shown again only by the branches that allow it.
	/// </summary>
	public GameObject objekatZaSlushanje;


}
