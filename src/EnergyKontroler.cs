/*
 * Keeps four room energy meters (dnevna, kuhinja, kupatilo, spavaca) and a cleanliness value, each
 * held between 0 and 100. Tajmer drains or refills them once per second, and every change is
 * followed by a Proveri method that recomputes the public static status flags from thresholds.
 * Awake loads the values from PlayerPrefs, and Start applies the decay for the time the app was
 * away, measured from the exit timestamp that SacuvajVremenaIzlaz stores; the same catch-up runs
 * when the app resumes from pause. On pause or exit the values are saved and Android notifications
 * are scheduled, timed from how soon the lowest meter would reach zero. Update eases each room
 * button's displayed progress toward its real value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;

public class EnergyKontroler : MonoBehaviour
{
    /// <summary>
    /// Fraction of the remaining gap that each displayed value closes per frame in Update. Because
    /// it is applied per frame, the speed of the easing depends on the frame rate.
    /// </summary>
    private float brzinaLerpa = 0.1f;

    /// <summary>
    /// Displayed (eased) counterparts of the room energies. Update moves them toward the int
    /// energies and passes them to the buttons. They start at 100, and Awake overwrites them with
    /// the loaded values so the bars do not animate down from 100 on startup.
    /// </summary>
    private float trenutnaVrednostDnevna = 100;
    private float trenutnaVrednostKuhinja = 100;
    private float trenutnaVrednostKupatilo = 100;
    private float trenutnaVrednostSpavaca = 100;
    /// <summary>
    /// Cleanliness, kept in 0–100. SmanjiEnergijuKupatilo and SmanjiKupatiloZa1 lower it together
    /// with kupatilo energy, and only Opran raises it, straight to 100.
    /// </summary>
    private int trenutnaVrednostCistoce = 100;


    /// <summary>
    /// Material whose _TintColor alpha is driven by cleanliness in ProveriEnergijuCistoce and faded
    /// toward 0 in Update while washing is active.
    /// </summary>
    public Material strokaMat;
    public KontrolaAnimacijaAvatara kontrolaAnimacije;

    TextAsset aset;

    /// <summary>
    /// Status flags derived from the meters by the Proveri methods. They are static, so one value
    /// is shared across all instances and is readable without a reference to this component.
    /// </summary>
    public static bool prljavJe;
    public static bool pishkiMuSe;
    public static bool mozeDaPiski;
    public static bool gladanJe;
    public static bool smorenJe;
    public static bool umoranJe = false;
    public static bool spavaTrenutno;


    /// <summary>
    /// Mini-game state read by ProveriDnevnuSobu on the next catch-up. These flags decide whether
    /// dnevna gains from the games played or decays by elapsed time; all three are reset after each
    /// catch-up.
    /// </summary>
    public static bool poceoMiniIgricu;
    public static bool odigraoMiniIgricu;
    public static int brojacPartijaMiniGames;

    /// <summary>
    /// Seconds counted by Tajmer since the last one-point change of each meter; each counter resets
    /// to 0 when its step fires.
    /// </summary>
    int brojacSekundiDnevna;
    int brojacSekundiKuhinja;
    int brojacSekundiKupatilo;
    int brojacSekundiSpavaca;

    /// <summary>
    /// True between KrecePranje and Opran. While it is set, ProveriEnergijuCistoce leaves the
    /// material alone and Update fades the tint out.
    /// </summary>
    bool pranjeAktivno;



    public DugmeSoba dnevnaDugme;
    public DugmeSoba kuhinjaDugme;
    public DugmeSoba kupatiloDugme;
    public DugmeSoba spavacaDugme;

    /// <summary>
    /// True until Start finishes. It stops OnApplicationPause(false) from running the offline
    /// catch-up a second time while Start is still handling it.
    /// </summary>
    bool palimIgru = true;

    /// <summary>
    /// Authoritative meter values in 0–100. The add and subtract methods clamp them, and Awake
    /// replaces these defaults with saved or first-run values.
    /// </summary>
    private int energijaDnevnaSoba = 100;
    private int energijaKuhinjaSoba = 100;
    private int energijaKupatiloSoba = 100;
    private int energijaSpavacaSoba = 100;




    /// <summary>
    /// Dnevna gains one point per this many seconds while DnevnaSoba.mazisGa is true; at 1 that
    /// means every Tajmer tick.
    /// </summary>
    private int sekundeZaPovecanjeDnevna = 1;
    /// <summary>
    /// Range limits each inspector slider to 2–500 seconds per one-point step. These fields are
    /// divisors when converting time spent away into points and multipliers when converting points
    /// into notification delays.
    /// </summary>
    [Range(2, 500)]
    public int sekundeZaSmanjenjeDnevna = 20;
    [Range(2, 500)]
    public int sekundeZaSmanjenjeKuhinja = 20;
    [Range(2, 500)]
    public int sekundeZaSmanjenjeKupatilo = 20;
    [Range(2, 500)]
    public int sekundeZaSmanjenjeSpavaca = 20;
    [Range(2, 500)]
    public int sekundeZaPovecanjeSpavaca = 20;

    public int VratiEnergijuCistoce()
    {
        return trenutnaVrednostCistoce;
    }


    public int VratiEnergijuDnevna()
    {
        return energijaDnevnaSoba;
    }
    public int VratiEnergijuKuhinja()
    {
        return energijaKuhinjaSoba;
    }
    public int VratiEnergijuKupatilo()
    {
        return energijaKupatiloSoba;
    }
    public int VratiEnergijuSpavaca()
    {
        return energijaSpavacaSoba;
    }


    /// <summary>
    /// Raises dnevna by en, capped at 100, refreshes smorenJe, and reports points. preostalo is
    /// taken before the add, so points go out only when en fits within the headroom. Example:
    /// energy 97 with en 5 gives preostalo 3; since 5 &gt; 3 the energy is clamped to 100 and no
    /// PovecajPoene message is sent.
    /// </summary>
    public void DodajEnergijuDnevna(int en)
    {
        int preostalo = 100 - energijaDnevnaSoba;

        energijaDnevnaSoba += en;

        if (energijaDnevnaSoba > 100)
        {
            energijaDnevnaSoba = 100;
        }

        ProveriEnergijuDnevna();


        if (en <= preostalo)
        {
            if (GameObject.Find("LevelKontroler") != null)
            {
                GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", en);
            }
            else
            if (GameObject.Find("LevelKontroler") != null)
            {
                GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", preostalo);
            }
        }
    }

    /// <summary>
    /// Lowers dnevna by en, floored at 0, and refreshes smorenJe. Used by offline decay, where en
    /// can be far larger than 100.
    /// </summary>
    public void SmanjiEnergijuDnevna(int en)
    {
        energijaDnevnaSoba -= en;

        if (energijaDnevnaSoba < 0)
        {
            energijaDnevnaSoba = 0;
        }

        ProveriEnergijuDnevna();
    }


    /// <summary>
    /// Unlike the dnevna and spavanje versions, this sends the full en as points even when part of
    /// it was lost to the cap; for example, the K key adds 100 and reports 100 points.
    /// </summary>
    public void DodajEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba += en;

        if (energijaKuhinjaSoba > 100)
        {
            energijaKuhinjaSoba = 100;
        }

        ProveriEnergijuKuhinja();

        if (GameObject.Find("LevelKontroler") != null)
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", en);
        }
    }

    public void SmanjiEnergijuKuhinja(int en)
    {
        energijaKuhinjaSoba -= en;

        if (energijaKuhinjaSoba < 0)
        {
            energijaKuhinjaSoba = 0;
        }

        ProveriEnergijuKuhinja();
    }


    /// <summary>
    /// Stops the refill coroutine by the same string name it was started with. Kupatilo keeps
    /// whatever partial value it had reached, and the flags are refreshed for it.
    /// </summary>
    public void PrekinuoPisanje()
    {
        StopCoroutine("PovecavajPostpeneo");
        ProveriEnergijuKupatilo();
    }

    /// <summary>
    /// arg is not used. Each call starts a new PovecavajPostpeneo coroutine.
    /// </summary>
    public void Pishkio(int arg)
    {
        StartCoroutine("PovecavajPostpeneo");
    }

    /// <summary>
    /// Refills kupatilo over eight one-second steps, sending points with each step, and then forces
    /// the value to exactly 100.
    /// </summary>
    IEnumerator PovecavajPostpeneo()
    {
        // The gap is measured once, so each step adds the same integer amount. Example: energy 20
        // gives preostalo 80, so the meter rises 10 per second for 8 seconds. Energy 95 gives 5/8
        // = 0 per step, so the value stays at 95 until the final assignment.
        int preostalo = 100 - energijaKupatiloSoba;

        for (int i = 0; i < 8; i++)
        {
            energijaKupatiloSoba += preostalo / 8;
            if (GameObject.Find("LevelKontroler") != null)
            {
                GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", preostalo / 8);
            }

            ProveriEnergijuKupatilo();
            yield return new WaitForSeconds(1);
        }
        // Covers the remainder lost to integer division, so a full run always ends at 100.
        energijaKupatiloSoba = 100;
        ProveriEnergijuKupatilo();
    }

    public void Nasapunjan()
    {

    }

    /// <summary>
    /// Clears the washing flag before the check so that ProveriEnergijuCistoce writes the material
    /// again; with cleanliness at 100 it sets the alpha to 0.
    /// </summary>
    public void Opran()
    {
        pranjeAktivno = false;
        trenutnaVrednostCistoce = 100;
        ProveriEnergijuCistoce();
    }

    public void KrecePranje()
    {
        pranjeAktivno = true;
    }

    /// <summary>
    /// A single amount lowers both kupatilo energy and cleanliness, each floored at 0
    /// independently, so offline decay dirties the avatar at the same rate.
    /// </summary>
    public void SmanjiEnergijuKupatilo(int en)
    {
        energijaKupatiloSoba -= en;
        if (energijaKupatiloSoba < 0)
        {
            energijaKupatiloSoba = 0;
        }
        trenutnaVrednostCistoce -= en;
        if (trenutnaVrednostCistoce < 0)
        {
            trenutnaVrednostCistoce = 0;
        }

        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    /// <summary>
    /// Below 50, prljavJe is set and the tint alpha becomes 1 - c*0.02. Example: 49 gives 0.02, 25
    /// gives 0.5, and 0 gives 1. At 50 or more the alpha is set to 0. Neither branch runs while
    /// washing is active, because Update owns the fade then.
    /// </summary>
    void ProveriEnergijuCistoce()
    {
        if (trenutnaVrednostCistoce < 50)
        {
            prljavJe = true;
        }
        else
        {
            prljavJe = false;
        }


        if(prljavJe && !pranjeAktivno)
        {
            Color stroka = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", new Color(stroka.r, stroka.g, stroka.b, 1 - (trenutnaVrednostCistoce * 0.02f)));
        }
        else if (!pranjeAktivno)
        {
            Color stroka = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", new Color(stroka.r, stroka.g, stroka.b, 0));
        }
    }


    /// <summary>
    /// Same headroom rule as DodajEnergijuDnevna. ProveriEnergijuSpavanje runs after the clamp, so
    /// reaching 100 here can wake a sleeping avatar.
    /// </summary>
    public void DodajEnergijuSpavanje(int en)
    {
        int preostalo = 100 - energijaSpavacaSoba;
        energijaSpavacaSoba += en;

        if (energijaSpavacaSoba > 100)
        {
            energijaSpavacaSoba = 100;
        }

        ProveriEnergijuSpavanje();


        if (en <= preostalo)
        {
            if (GameObject.Find("LevelKontroler") != null)
            {
                GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", en);
            }
            else
                if (GameObject.Find("LevelKontroler") != null)
            {
                GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", preostalo);
            }
        }
    }

    /// <summary>
    /// Lowers spavaca by en, floored at 0, then refreshes umoranJe.
    /// </summary>
    public void SmanjiEnergijuSpavanje(int en)
    {
        energijaSpavacaSoba -= en;

        if (energijaSpavacaSoba < 0)
        {
            energijaSpavacaSoba = 0;
        }

        ProveriEnergijuSpavanje();
    }



    /// <summary>
    /// Catch-up after time away. The per-room updates run first, and ProveriDnevnuSobu must see the
    /// mini-game flags before they are cleared below. The flag checks at the end make sure every
    /// status is refreshed, including cleanliness.
    /// </summary>
    void ProveriPosleVremenskePauze()
    {
        ProveriDnevnuSobu();
        ProveriKuhinju();
        ProveriKupatilo();
        ProveriSpavacu();

        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;

        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Chooses how dnevna changes since the last exit. If a mini game was started but not finished,
    /// nothing changes. If games were played, dnevna gains 10 per game while kuhinja and spavaca
    /// each lose 5; for example, 3 games give +30 and -15. Otherwise dnevna decays by elapsed time.
    /// </summary>
    void ProveriDnevnuSobu()
    {

        if (poceoMiniIgricu && !odigraoMiniIgricu)
        {

        }
        else
        if (odigraoMiniIgricu)
        {
            int porastEnergije = brojacPartijaMiniGames * 10;
            DodajEnergijuDnevna(porastEnergije);

            int gubitakEnergije = brojacPartijaMiniGames * 5;

            SmanjiEnergijuKuhinja(gubitakEnergije);
            SmanjiEnergijuSpavanje(gubitakEnergije);
        }
        else
        {
            // Reads the exit time that SacuvajVremenaIzlaz stored as a DateTime.ToBinary value in
            // string form.
            System.DateTime trenutnoVreme = System.DateTime.Now;
            long staroVremeBinarno = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
            System.DateTime staroVreme = System.DateTime.FromBinary(staroVremeBinarno);

            System.TimeSpan diferentaVremena = trenutnoVreme.Subtract(staroVreme);
            // The cast applies to TotalSeconds before the division, so this is integer division.
            // Example: 125.7 s with 20 s per step gives 125/20 = 6 points lost.
            int sekundidaSmanj = (int)diferentaVremena.TotalSeconds / sekundeZaSmanjenjeDnevna;

            SmanjiEnergijuDnevna(sekundidaSmanj);
        }
        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;
        brojacPartijaMiniGames = 0;
    }

    /// <summary>
    /// Applies elapsed-time decay to kuhinja. Example: one hour away at 20 s per step is 180
    /// points, which the subtract clamps to 0.
    /// </summary>
    void ProveriKuhinju()
    {
        System.DateTime trenutnoVreme = System.DateTime.Now;
        long staroVremeBinarno = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime staroVreme = System.DateTime.FromBinary(staroVremeBinarno);

        System.TimeSpan diferentaVremena = trenutnoVreme.Subtract(staroVreme);
        int sekundidaSmanj = (int)diferentaVremena.TotalSeconds / sekundeZaSmanjenjeKuhinja;

        SmanjiEnergijuKuhinja(sekundidaSmanj);
    }


    /// <summary>
    /// Applies elapsed-time decay through SmanjiEnergijuKupatilo, so cleanliness drops by the same
    /// number of points.
    /// </summary>
    void ProveriKupatilo()
    {
        System.DateTime trenutnoVreme = System.DateTime.Now;
        long staroVremeBinarno = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime staroVreme = System.DateTime.FromBinary(staroVremeBinarno);

        System.TimeSpan diferentaVremena = trenutnoVreme.Subtract(staroVreme);
        int sekundidaSmanj = (int)diferentaVremena.TotalSeconds / sekundeZaSmanjenjeKupatilo;

        SmanjiEnergijuKupatilo(sekundidaSmanj);
    }

    /// <summary>
    /// Spavaca either drains or refills over the time away, depending on whether the avatar was
    /// left sleeping. spavaTrenutno is restored from the same saved flag, so the second-by-second
    /// timer continues in the same mode.
    /// </summary>
    void ProveriSpavacu()
    {
        System.DateTime trenutnoVreme = System.DateTime.Now;
        long staroVremeBinarno = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeIzlaz"));
        System.DateTime staroVreme = System.DateTime.FromBinary(staroVremeBinarno);

        System.TimeSpan diferentaVremena = trenutnoVreme.Subtract(staroVreme);



        // The key is written as "da" or "ne" by OnDisable and ZapamtiNaIzlazuIzIgre; anything
        // other than "ne" counts as sleeping.
        string ostavljenDaSpava = PlayerPrefs.GetString("OstavljenDaSpava", "ne");

        if (ostavljenDaSpava == "ne")
        {
            spavaTrenutno = false;
            int sekundidaSmanj = (int)diferentaVremena.TotalSeconds / sekundeZaSmanjenjeSpavaca;
            SmanjiEnergijuSpavanje(sekundidaSmanj);
            Debug.Log("*********** NIJE OStAVLJEN DA SPAVA *********** " + energijaSpavacaSoba);
        }
        else
        {
            spavaTrenutno = true;
            // While sleeping, spavaca gains one point per sekundeZaPovecanjeSpavaca seconds of
            // absence, capped at 100; reaching 100 may wake the avatar through
            // ProveriEnergijuSpavanje.
            int sekundidaPovecaj = (int)diferentaVremena.TotalSeconds / sekundeZaPovecanjeSpavaca;
            DodajEnergijuSpavanje(sekundidaPovecaj);
            Debug.Log("*********** OStAVLJEN DA SPAVA *********** " + energijaSpavacaSoba);
        }
    }

    /// <summary>
    /// Saves only when GPlaySkripta.mozeDisable allows it, but PlayerPrefs.Save runs in both cases,
    /// so anything written earlier is flushed to disk.
    /// </summary>
    void OnDisable()
    {
        if (GPlaySkripta.mozeDisable)
        {
            SacuvajEnergije();
            SacuvajVremenaIzlaz();
            if (spavaTrenutno)
            {
                PlayerPrefs.SetString("OstavljenDaSpava", "da");
            }
            else
            {
                PlayerPrefs.SetString("OstavljenDaSpava", "ne");
            }

        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Saves the meters and exit time, records whether the avatar sleeps, and schedules
    /// notifications. With arg 1, used on pause, the app keeps running; any other value adds this
    /// session's time to the stored total and quits.
    /// </summary>
    public void ZapamtiNaIzlazuIzIgre(int arg)
    {
        SacuvajEnergije();
        SacuvajVremenaIzlaz();

        Debug.Log("Spava trenutno " + spavaTrenutno + Komunikacija.moguNotifikacije + Komunikacija.notifDozvojene);
        if (spavaTrenutno)
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "da");
        }
        else
        {
            PlayerPrefs.SetString("OstavljenDaSpava", "ne");
        }

        // Room-based reminders are scheduled only when both Komunikacija flags allow them. The
        // 7-day and 10-day reminders, with ids 101 and 102, are scheduled in every case.
        if (Komunikacija.moguNotifikacije && Komunikacija.notifDozvojene)
        {
            ZakaziNotifikacije();
        }
        ZakaziNotifikacijuZaSedamDana();
        ZakaziNotifikacijuZaDesetDana();

        if (arg != 1)
        {
            Debug.Log(" *************************   Izlazim iz Igre ************************* ");
            float ukupnoVreme = PlayerPrefs.GetFloat("ukupnoVremeUApplikaciji", 0f);
            // Only the time since the total was last counted (a save may have counted part of
            // this session already) is added.
            ukupnoVreme += Time.realtimeSinceStartup - SaveGame.uracunatoVreme;
            SaveGame.uracunatoVreme = Time.realtimeSinceStartup;
            PlayerPrefs.SetFloat("ukupnoVremeUApplikaciji", ukupnoVreme);
            PlayerPrefs.Save();

            Application.Quit();
        }
        else
        {
            PlayerPrefs.Save();
            Debug.Log(" *************************  Pauzirana Igra ************************* ");
        }
    }

    /// <summary>
    /// Writes the five current values under the keys that Awake reads back.
    /// </summary>
    void SacuvajEnergije()
    {
        Debug.Log("sacuvao energije");
        PlayerPrefs.SetInt("EnergijaSobaIgra", energijaDnevnaSoba);
        PlayerPrefs.SetInt("EnergijaKuhinja", energijaKuhinjaSoba);
        PlayerPrefs.SetInt("EnergijaKupatilo", energijaKupatiloSoba);
        PlayerPrefs.SetInt("EnergijaSpavacaSoba", energijaSpavacaSoba);
        PlayerPrefs.SetInt("trenutnaVrednostCistoce", trenutnaVrednostCistoce);
    }

    /// <summary>
    /// Stores the current time as a DateTime.ToBinary value in string form. Every offline catch-up
    /// measures elapsed time from this value.
    /// </summary>
    void SacuvajVremenaIzlaz()
    {
        PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
    }

    /// <summary>
    /// Fills spavaca to 100 and gives 20 points. The avatar is woken only if spavaTrenutno is set
    /// and the 3SobaSpavaca2d object exists; this does not go through ProveriEnergijuSpavanje.
    /// </summary>
    public void PopioPotionEnergijaSpavanjeIzSpavaceSobe()
    {
        energijaSpavacaSoba = 100;
        if (GameObject.Find("LevelKontroler") != null)
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", 20);
        }
        if (energijaSpavacaSoba < 10)
        {
            umoranJe = true;
        }
        else
        {
            umoranJe = false;
        }

        if (energijaSpavacaSoba >= 100)
        {

            Debug.Log("ProbudiGa");

            if (spavaTrenutno && GameObject.Find("3SobaSpavaca2d") != null)
            {
                GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
            }
        }
    }
    /// <summary>
    /// Fills spavaca, gives 20 points, and runs the normal check, which wakes the avatar if
    /// SpavacaSoba.spavaAvatar is set.
    /// </summary>
    public void PopioPotionEnergijaSpavanje()
    {
        energijaSpavacaSoba = 100;
        if (GameObject.Find("LevelKontroler") != null)
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", 20);
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Sets kuhinja to 0 and gives 20 points; the check that follows sets gladanJe, since 0 is
    /// below 10.
    /// </summary>
    public void PopioPotionHungry()
    {
        energijaKuhinjaSoba = 0;
        if (GameObject.Find("LevelKontroler") != null)
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", 20);
        }
        ProveriEnergijuKuhinja();
    }

    public void PopioPotionLove()
    {
        energijaDnevnaSoba = 100;
        if (GameObject.Find("LevelKontroler") != null)
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", 20);
        }
        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// Fills all four room meters and gives 100 points; cleanliness is not changed, but its flag
    /// and tint are refreshed along with the others.
    /// </summary>
    public void PopioPotionMax()
    {
        energijaSpavacaSoba = 100;
        energijaKuhinjaSoba = 100;
        energijaKupatiloSoba = 100;
        energijaDnevnaSoba = 100;

        if (GameObject.Find("LevelKontroler") != null)
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", 100);
        }
        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// On pause, saves state without quitting. On resume, applies the catch-up for the paused time
    /// (except during startup, when palimIgru is still set), clears the pending notifications, and
    /// allows room notifications again.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            ZapamtiNaIzlazuIzIgre(1);
        }
        else
        {
            if (!palimIgru)
            {
                ProveriPosleVremenskePauze();
                poceoMiniIgricu = false;
                odigraoMiniIgricu = false;
            }

            ObrishiStareNotifikacije();

            Komunikacija.moguNotifikacije = true;
        }
    }

    /// <summary>
    /// Calls the Java method BrisiSveNotifikacije on the current Unity activity. The using blocks
    /// dispose of the JNI wrappers after the call.
    /// </summary>
    void ObrishiStareNotifikacije()
    {

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("BrisiSveNotifikacije");
            }
        }
    }

    /// <summary>
    /// notifId selects the text, zaKojeVreme is the delay in seconds, and idNotifikacije is passed
    /// to the Android side. Id 100 is used by all room reminders and also tracks when the last one
    /// is due to fire.
    /// </summary>
    void ZakaziFinalnuNotifikaciju(int notifId, int zaKojeVreme, int idNotifikacije)
    {
        string tekstNotifikacije;
        string jezik = PlayerPrefs.GetString("jezik", "Engleski");
        // Loads the notification texts for the saved language from Resources, with Engleski as the
        // default language key.
        aset = (TextAsset)Resources.Load("Lokalizacija/Notifikacije/" + jezik);
        XmlDocument dokument = new XmlDocument();
        dokument.XmlResolver = null;
        dokument.LoadXml(aset.ToString());
        XmlNode koren = dokument.FirstChild;
        // The text is the child node at position notifId under the document's first node, so the
        // ids depend on the order of the nodes in each language file.
        tekstNotifikacije = koren.ChildNodes[notifId].InnerText;
        if (jezik == "Arapski")
        {
            tekstNotifikacije = ArabicSupport.ArabicFixer.Fix(tekstNotifikacije);
        }
        int zaJednuNotifikaciju = zaKojeVreme;
        // For room reminders, compares now with the stored due time of the previous one. If that
        // time has already passed, ZabranjeneNotifNaVreme is set. The new due time, now plus the
        // delay, is then stored for the next comparison.
        if (idNotifikacije == 100)
        {
            System.DateTime trenutnoVreme = System.DateTime.Now;
            long staroVremeBinarno = System.Convert.ToInt64(PlayerPrefs.GetString("VremeIzlazkaNotifikacije", System.DateTime.Now.ToBinary().ToString()));
            System.DateTime staroVreme1 = System.DateTime.FromBinary(staroVremeBinarno);

            System.TimeSpan diferentaVremena1 = trenutnoVreme.Subtract(staroVreme1);
            int sekundiFaliDoKraja = (int)diferentaVremena1.TotalSeconds;

            if (sekundiFaliDoKraja > 0)
            {
                Debug.Log("************* NOtifikacija je izasla *************** zabrani za sat vreme");
                PlayerPrefs.SetString("ZabranjeneNotifNaVreme", "sss");
            }
            PlayerPrefs.SetString("VremeIzlazkaNotifikacije", System.DateTime.Now.AddSeconds(zaJednuNotifikaciju).ToBinary().ToString());

        }
        // Once ZabranjeneNotifNaVreme exists, delays for the listed ids are extended by an hour.
        // For ids 1–4, 6–8 and 11 this happens only when the requested delay is under 3600 s; for
        // example, 1200 becomes 4800, while 5000 stays 5000.
        if (PlayerPrefs.HasKey("ZabranjeneNotifNaVreme"))
        {
            if (notifId == 9 || notifId == 10)
            {
                zaJednuNotifikaciju = zaJednuNotifikaciju + 3600;
            }
            else
            if (notifId == 1 || notifId == 8)
            {
                int ostajeDoZaJednuNotifikaciju = (3600 - zaKojeVreme);
                if (ostajeDoZaJednuNotifikaciju > 0)
                {
                    zaJednuNotifikaciju = zaJednuNotifikaciju + 3600;
                }
                else
                {
                    zaJednuNotifikaciju = zaKojeVreme;
                }
            }
            else
                if (notifId == 11)
            {
                int ostajeDoZaJednuNotifikaciju = (3600 - zaKojeVreme);
                if (ostajeDoZaJednuNotifikaciju > 0)
                {
                    zaJednuNotifikaciju = zaJednuNotifikaciju + 3600;
                }
                else
                {
                    zaJednuNotifikaciju = zaKojeVreme;
                }
            }
            else
                if (notifId == 2 || notifId == 3 || notifId == 4 || notifId == 6 || notifId == 7)
            {
                int ostajeDoZaJednuNotifikaciju = (3600 - zaKojeVreme);
                if (ostajeDoZaJednuNotifikaciju > 0)
                {
                    zaJednuNotifikaciju = zaJednuNotifikaciju + 3600;
                }
                else
                {
                    zaJednuNotifikaciju = zaKojeVreme;
                }
            }
        }
        // The Java method NotifikacijaStandardna receives the text, the Android id, and the final
        // delay in seconds.
        Debug.Log("Zakazuje UNITY: " + tekstNotifikacije + " za: " + zaJednuNotifikaciju);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("NotifikacijaStandardna", tekstNotifikacije, idNotifikacije, zaJednuNotifikaciju);
            }
        }
    }

    /// <summary>
    /// The time until spavaca is full is the missing points times the seconds per point. Example:
    /// energy 40 at 20 s gives 1200 s.
    /// </summary>
    void ZakaziNotifikacijuSpavacaSobaSpava()
    {
        int koliko = (100 - energijaSpavacaSoba) * sekundeZaPovecanjeSpavaca;
        int trenutnoVreme = System.DateTime.Now.Hour;

        // Whole hours are added to the current hour; if the result lands at 22 or later, or at 8
        // or earlier, the delay is replaced by the time until 09:00. An hour of 8 or less always
        // meets this condition, since the delay is never negative.
        if (((trenutnoVreme + (koliko / 3600)) >= 22) || ((trenutnoVreme + (koliko / 3600)) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                // 32400 s is 9 hours, so this counts the seconds left until 09:00 today. Example:
                // at 03:00:00 it gives 32400 - 10800 = 21600 s.
                koliko = (32400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
            else
            {
                // Seconds to midnight plus 9 hours, which is 09:00 tomorrow. Example: at 23:30:00
                // it gives 32400 + (86400 - 84600) = 34200 s.
                koliko = (32400 + (86400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second)));
            }

        }
        Debug.Log(" Notifikacija trazi da se probudi za " + koliko + " sec. ");
        ZakaziFinalnuNotifikaciju(9, koliko, 100);
    }

    /// <summary>
    /// Delay until spavaca reaches zero is the current points times the seconds per point drained,
    /// shifted out of the night window in the same way as the other reminders.
    /// </summary>
    void ZakaziNotifikacijuSpavacaSobaNeSpava()
    {
        int koliko = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
        int trenutnoVreme = System.DateTime.Now.Hour;

        if (((trenutnoVreme + (koliko / 3600)) >= 22) || ((trenutnoVreme + (koliko / 3600)) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                koliko = (32400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
            else
            {
                koliko = (32400 + (86400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second)));
            }

        }
        Debug.Log(" Notifikacija trazi da spava " + koliko + " sec. ");
        ZakaziFinalnuNotifikaciju(10, koliko, 100);
    }

    /// <summary>
    /// Delay until kuhinja reaches zero, with the same night shift. One of two texts, 1 or 8, is
    /// picked at random; Random.Range with ints excludes the upper bound.
    /// </summary>
    void ZakaziNotifikacijuKuhinja()
    {
        int koliko = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
        int trenutnoVreme = System.DateTime.Now.Hour;

        if (((trenutnoVreme + (koliko / 3600)) >= 22) || ((trenutnoVreme + (koliko / 3600)) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                koliko = (32400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
            else
            {
                koliko = (32400 + (86400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second)));
            }

        }
        Debug.Log(" Notifikacija gladan za " + koliko + " sec. ");
        int random = UnityEngine.Random.Range(0, 2);
        if (random == 0)
        {
            ZakaziFinalnuNotifikaciju(1, koliko, 100);
        }
        else
        {
            if (random == 1)
            {
                ZakaziFinalnuNotifikaciju(8, koliko, 100);
            }
        }
    }

    /// <summary>
    /// Delay until kupatilo reaches zero, with the same night shift, using text 11.
    /// </summary>
    void ZakaziNotifikacijuKupatilo()
    {
        int koliko = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;
        int trenutnoVreme = System.DateTime.Now.Hour;

        if (((trenutnoVreme + (koliko / 3600)) >= 22) || ((trenutnoVreme + (koliko / 3600)) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                koliko = (32400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
            else
            {
                koliko = (32400 + (86400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second)));
            }

        }
        Debug.Log(" Notifikacija prljav za " + koliko + " sec. ");
        ZakaziFinalnuNotifikaciju(11, koliko, 100);
    }

    /// <summary>
    /// Delay until dnevna reaches zero, with the same night shift. Range(0, 5) returns 0–4, so one
    /// of texts 2, 3, 4, 6 or 7 is picked.
    /// </summary>
    void ZakaziNotifikacijuDnevnaSoba()
    {
        int koliko = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
        int trenutnoVreme = System.DateTime.Now.Hour;

        if (((trenutnoVreme + (koliko / 3600)) >= 22) || ((trenutnoVreme + (koliko / 3600)) <= 8))
        {
            if (trenutnoVreme < 9)
            {
                koliko = (32400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second));
            }
            else
            {
                koliko = (32400 + (86400 - ((trenutnoVreme * 3600) + (System.DateTime.Now.Minute * 60) + System.DateTime.Now.Second)));
            }

        }
        Debug.Log(" Notifikacija smoren za " + koliko + " sec. ");
        int random = UnityEngine.Random.Range(0, 5);
        if (random == 0)
        {
            ZakaziFinalnuNotifikaciju(2, koliko, 100);
        }
        else
        if (random == 1)
        {
            ZakaziFinalnuNotifikaciju(3, koliko, 100);
        }
        else
        if (random == 2)
        {
            ZakaziFinalnuNotifikaciju(4, koliko, 100);
        }
        else
        if (random == 3)
        {
            ZakaziFinalnuNotifikaciju(6, koliko, 100);
        }
        else
        if (random == 4)
        {
            ZakaziFinalnuNotifikaciju(7, koliko, 100);
        }
    }
    /// <summary>
    /// 604800 s, seven days, with text 5 or 7 chosen at random under Android id 101.
    /// </summary>
    void ZakaziNotifikacijuZaSedamDana()
    {
        int koliko = 7 * 24 * 60 * 60;
        int random = UnityEngine.Random.Range(0, 2);
        if (random == 0)
        {
            ZakaziFinalnuNotifikaciju(5, koliko, 101);
        }
        else
        if (random == 1)
        {
            ZakaziFinalnuNotifikaciju(7, koliko, 101);
        }
    }

    /// <summary>
    /// 864000 s, ten days, with text 13 under Android id 102.
    /// </summary>
    void ZakaziNotifikacijuZaDesetDana()
    {
        int koliko = 10 * 24 * 60 * 60;
        ZakaziFinalnuNotifikaciju(13, koliko, 102);
    }

    /// <summary>
    /// Clears the pending notifications, then schedules a single room reminder. If the avatar
    /// sleeps, the reminder is for waking; otherwise it is for the meter that would empty first.
    /// </summary>
    void ZakaziNotifikacije()
    {
        ObrishiStareNotifikacije();

        if (spavaTrenutno)
        {
            ZakaziNotifikacijuSpavacaSobaSpava();
        }
        else
        {
            // Seconds until each meter reaches zero. Example: spavaca 30 at 20 s gives 600 s, and
            // kuhinja 50 at 20 s gives 1000 s, so spavaca is picked.
            int spavacaSoba = energijaSpavacaSoba * sekundeZaSmanjenjeSpavaca;
            int dnevnaSOba = energijaDnevnaSoba * sekundeZaSmanjenjeDnevna;
            int kuhinjaSoba = energijaKuhinjaSoba * sekundeZaSmanjenjeKuhinja;
            int kupatiloSoba = energijaKupatiloSoba * sekundeZaSmanjenjeKupatilo;

            // The mix of <= and < decides ties: spavaca wins any tie it is in, and a tie between
            // dnevna and kuhinja goes to kuhinja.
            if (spavacaSoba <= dnevnaSOba && spavacaSoba <= kuhinjaSoba && spavacaSoba <= kupatiloSoba)
            {
                ZakaziNotifikacijuSpavacaSobaNeSpava();
            }
            else
            if (dnevnaSOba < spavacaSoba && dnevnaSOba < kuhinjaSoba && dnevnaSOba < kupatiloSoba)
            {
                ZakaziNotifikacijuDnevnaSoba();
            }
            else
            if (kuhinjaSoba < spavacaSoba && kuhinjaSoba <= dnevnaSOba && kuhinjaSoba <= kupatiloSoba)
            {
                ZakaziNotifikacijuKuhinja();
            }
            else
            if (kupatiloSoba <= spavacaSoba && kupatiloSoba <= dnevnaSOba && kupatiloSoba < kuhinjaSoba)
            {
                ZakaziNotifikacijuKupatilo();
            }
        }
    }

    /// <summary>
    /// Loads the saved meters. The defaults 25, 55, 65, 85 and 90 apply only when a key has never
    /// been saved.
    /// </summary>
    void Awake()
    {
        int EnergijaDnevnaSoba = PlayerPrefs.GetInt("EnergijaSobaIgra", 25);
        energijaDnevnaSoba = EnergijaDnevnaSoba;

        int EnergijaKuhinjaSoba = PlayerPrefs.GetInt("EnergijaKuhinja", 55);
        energijaKuhinjaSoba = EnergijaKuhinjaSoba;

        int EnergijaKupatiloSoba = PlayerPrefs.GetInt("EnergijaKupatilo", 65);
        energijaKupatiloSoba = EnergijaKupatiloSoba;

        int EnergijaSpavacaSoba = PlayerPrefs.GetInt("EnergijaSpavacaSoba", 85);
        energijaSpavacaSoba = EnergijaSpavacaSoba;

        trenutnaVrednostCistoce = PlayerPrefs.GetInt("trenutnaVrednostCistoce", 90);


        trenutnaVrednostDnevna = EnergijaDnevnaSoba;
        trenutnaVrednostKuhinja = EnergijaKuhinjaSoba;
        trenutnaVrednostKupatilo = EnergijaKupatiloSoba;
        trenutnaVrednostSpavaca = EnergijaSpavacaSoba;




        // Sets the buttons directly to the loaded values so they show correctly before the first
        // Update.
        dnevnaDugme.PodesiProgress(energijaDnevnaSoba);
        kuhinjaDugme.PodesiProgress(energijaKuhinjaSoba);
        kupatiloDugme.PodesiProgress(energijaKupatiloSoba);
        spavacaDugme.PodesiProgress(energijaSpavacaSoba);


        // Derives every status flag from the loaded values before any other script reads them in
        // its Start or Update.
        ProveriEnergijuDnevna();
        ProveriEnergijuKuhinja();
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Starts the one-second Tajmer, then applies the decay for the time since the last exit.
    /// palimIgru is cleared last, so resume events can run the catch-up from then on.
    /// </summary>
    void Start()
    {
        InvokeRepeating("Tajmer", 1, 1);
        ProveriPosleVremenskePauze();

        poceoMiniIgricu = false;
        odigraoMiniIgricu = false;

        palimIgru = false;
    }


    /// <summary>
    /// Called once per second. Each meter counts its own seconds and moves one point each time its
    /// threshold is reached. Dnevna and spavaca switch between gaining and losing according to
    /// DnevnaSoba.mazisGa and spavaTrenutno, and the same counter is used in both modes.
    /// </summary>
    void Tajmer()
    {
        brojacSekundiDnevna++;
        brojacSekundiKuhinja++;
        brojacSekundiKupatilo++;
        brojacSekundiSpavaca++;

        if (DnevnaSoba.mazisGa)
        {
            if (brojacSekundiDnevna >= sekundeZaPovecanjeDnevna)
            {
                brojacSekundiDnevna = 0;
                PovecajDnevnuZa1();
            }
        }
        else
        {
            if (brojacSekundiDnevna >= sekundeZaSmanjenjeDnevna)
            {
                brojacSekundiDnevna = 0;
                SmanjiDnevnuZa1();
            }
        }

        if (brojacSekundiKuhinja >= sekundeZaSmanjenjeKuhinja)
        {
            brojacSekundiKuhinja = 0;
            SmanjiKuhinjuZa1();
        }

        if (brojacSekundiKupatilo >= sekundeZaSmanjenjeKupatilo)
        {
            brojacSekundiKupatilo = 0;
            SmanjiKupatiloZa1();
        }

        if (spavaTrenutno)
        {
            if (brojacSekundiSpavaca >= sekundeZaPovecanjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                PovecajSpavacuZa1();
            }
        }
        else
        {
            if (brojacSekundiSpavaca >= sekundeZaSmanjenjeSpavaca)
            {
                brojacSekundiSpavaca = 0;
                SmanjiSpavacuZa1();
            }
        }
    }

    /// <summary>
    /// Adds one point, sends a score point only while the result is below 100, then clamps.
    /// Example: 98 becomes 99 with a point, while 99 becomes 100 without one.
    /// </summary>
    void PovecajDnevnuZa1()
    {
        if (energijaDnevnaSoba >= 0)
        {
            energijaDnevnaSoba++;
        }
        if (energijaDnevnaSoba < 100 && GameObject.Find("LevelKontroler") != null)
        {
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", 1);
        }
        if (energijaDnevnaSoba >= 100)
        {
            energijaDnevnaSoba = 100;
        }


        ProveriEnergijuDnevna();
    }

    /// <summary>
    /// The guard keeps the value from going below 0, so the flag check still runs at 0 without
    /// changing anything.
    /// </summary>
    void SmanjiDnevnuZa1()
    {
        if (energijaDnevnaSoba > 0)
        {
            energijaDnevnaSoba--;
        }

        ProveriEnergijuDnevna();
    }


    void SmanjiKuhinjuZa1()
    {
        if (energijaKuhinjaSoba > 0)
        {
            energijaKuhinjaSoba--;
        }
        ProveriEnergijuKuhinja();
    }

    /// <summary>
    /// Each tick lowers kupatilo and cleanliness together, each stopping at 0, and then refreshes
    /// both sets of flags.
    /// </summary>
    void SmanjiKupatiloZa1()
    {
        if (energijaKupatiloSoba > 0)
        {
            energijaKupatiloSoba--;
        }
        if (trenutnaVrednostCistoce > 0)
        {
            trenutnaVrednostCistoce--;
        }
        ProveriEnergijuKupatilo();
        ProveriEnergijuCistoce();
    }

    void SmanjiSpavacuZa1()
    {
        if (energijaSpavacaSoba > 0)
        {
            energijaSpavacaSoba--;
        }
        ProveriEnergijuSpavanje();
    }

    /// <summary>
    /// Stops at 100, but the check still runs every step, so a sleeping avatar at 100 gets the wake
    /// message on each step.
    /// </summary>
    void PovecajSpavacuZa1()
    {
        if (energijaSpavacaSoba < 100)
        {
            energijaSpavacaSoba++;
        }
        ProveriEnergijuSpavanje();
    }

    void ProveriEnergijuDnevna()
    {
        if (energijaDnevnaSoba < 10)
        {
            smorenJe = true;
        }
        else
        {
            smorenJe = false;
        }
    }

    void ProveriEnergijuKuhinja()
    {
        if (energijaKuhinjaSoba < 10)
        {
            gladanJe = true;
        }
        else
        {
            gladanJe = false;
        }
    }

    /// <summary>
    /// Three bands: below 10 sets both flags, 10–59 sets only mozeDaPiski, and 60 or more clears
    /// both.
    /// </summary>
    void ProveriEnergijuKupatilo()
    {
        if (energijaKupatiloSoba < 10)
        {
            pishkiMuSe = true;
            mozeDaPiski = true;
        }
        else
        if (energijaKupatiloSoba < 60)
        {
            pishkiMuSe = false;
            mozeDaPiski = true;
        }
        else
        {
            pishkiMuSe = false;
            mozeDaPiski = false;
        }
    }

    void ProveriEnergijuSpavanje()
    {
        if (energijaSpavacaSoba < 10)
        {
            umoranJe = true;
        }
        else
        {
            umoranJe = false;
        }

        // The wake message goes to the 3SobaSpavaca2d object only when spavaca is full and
        // SpavacaSoba.spavaAvatar is set.
        if (energijaSpavacaSoba >= 100 && SpavacaSoba.spavaAvatar)
        {
            Debug.Log("ProbudiGa");
            if (GameObject.Find("3SobaSpavaca2d") != null)
            {
                GameObject.Find("3SobaSpavaca2d").SendMessage("ProbudiAvataraKadaSeNaspava");
            }
        }
    }

    /// <summary>
    /// Key handlers call the add methods, the wash-complete method, a Komunikacija message and an
    /// animation directly; the rest of Update animates the display.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.A))
        {
            DodajEnergijuDnevna(5);
        }

        if (Input.GetKeyUp(KeyCode.K))
        {
            DodajEnergijuKuhinja(100);
        }
        if (Input.GetKeyUp(KeyCode.L))
        {
            DodajEnergijuKuhinja(1000);
        }
        if (Input.GetKeyUp(KeyCode.S))
        {
            DodajEnergijuKuhinja(5);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            Opran();
        }
        if (Input.GetKeyUp(KeyCode.F))
        {
            DodajEnergijuSpavanje(5);
        }
        if (Input.GetKeyUp(KeyCode.U))
        {
            GameObject.Find("Komunikacija").SendMessage("OdgledaoVideoReklame", "sss");
        }
        if (Input.GetKeyUp(KeyCode.T))
        {
            kontrolaAnimacije.Slusanje();
        }


        // While washing, the tint alpha moves 5% of the way toward 0 each frame.
        // ProveriEnergijuCistoce skips the material during this time, so the two never write it
        // together.
        if (pranjeAktivno)
        {
            Color stroka = strokaMat.GetColor("_TintColor");
            strokaMat.SetColor("_TintColor", Color.Lerp(strokaMat.GetColor("_TintColor"), new Color(stroka.r, stroka.g, stroka.b, 0), 0.05f));
        }


        // Each displayed value moves 10% of its remaining gap per frame and stops updating once it
        // is within 0.01. Example: going from 25 to 35, the first frame shows 26 and the next
        // shows 26.9.
        if (Mathf.Abs(trenutnaVrednostDnevna - energijaDnevnaSoba) > 0.01)
        {
            trenutnaVrednostDnevna = Mathf.Lerp(trenutnaVrednostDnevna, energijaDnevnaSoba, brzinaLerpa);
            dnevnaDugme.PodesiProgress(trenutnaVrednostDnevna);
        }

        if (Mathf.Abs(trenutnaVrednostKuhinja - energijaKuhinjaSoba) > 0.01)
        {
            trenutnaVrednostKuhinja = Mathf.Lerp(trenutnaVrednostKuhinja, energijaKuhinjaSoba, brzinaLerpa);
            kuhinjaDugme.PodesiProgress(trenutnaVrednostKuhinja);
        }

        if (Mathf.Abs(trenutnaVrednostKupatilo - energijaKupatiloSoba) > 0.01)
        {
            trenutnaVrednostKupatilo = Mathf.Lerp(trenutnaVrednostKupatilo, energijaKupatiloSoba, brzinaLerpa);
            kupatiloDugme.PodesiProgress(trenutnaVrednostKupatilo);
        }

        if (Mathf.Abs(trenutnaVrednostSpavaca - energijaSpavacaSoba) > 0.01)
        {
            trenutnaVrednostSpavaca = Mathf.Lerp(trenutnaVrednostSpavaca, energijaSpavacaSoba, brzinaLerpa);
            spavacaDugme.PodesiProgress(trenutnaVrednostSpavaca);
        }
    }
}
