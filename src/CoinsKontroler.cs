/*
 * Holds the coin balance in the static brojKoina, which other scripts read, and counts the
 * on-screen number toward it. Start loads the saved balance, 100 if none is stored, and writes it
 * to the room text, the shop text and each text in brojCoinaTextovi. PovecajBrojKoina adds coins
 * and saves at once, while SmanjiBrojKoina and ProveriDaLiImaDovoljnoKoina only change the static
 * value. Update steps the shown number toward brojKoina, refreshing the room text and the array
 * and saving the balance at each step. The shop text is written only in Start.
 */
using UnityEngine;

public class CoinsKontroler : MonoBehaviour {

    public TextMesh brojCoinaSobeText;
    public TextMesh brojCoinaShopEkranText;
    public TextMesh[] brojCoinaTextovi;
    public static int brojKoina = 0;

    /// <summary>
    /// The number currently shown. It trails brojKoina while Update counts and equals it once the
    /// counting ends.
    /// </summary>
    private int trenutnoPrikazanBroj = 0;
    /// <summary>
    /// Time of the last counting step, so steps come no more than once per 0.01 s and at most once
    /// per frame.
    /// </summary>
    private float vremePromene = 0f;

	// Use this for initialization
	void Start () {
       
        brojKoina = PlayerPrefs.GetInt("brojKoina", 100);
        trenutnoPrikazanBroj = brojKoina;
        brojCoinaSobeText.text= trenutnoPrikazanBroj.ToString();
        brojCoinaShopEkranText.text= trenutnoPrikazanBroj.ToString();
        for (int i= 0; i< brojCoinaTextovi.Length; i++)
        {
            brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
        }

    }

    void PovecajBrojKoinaTemp()
    {
       
    }
    /// <summary>
    /// Shows the real balance straight away, but on the array texts only. trenutnoPrikazanBroj is
    /// not changed, so a count still under way overwrites these texts on its next step.
    /// </summary>
    public void OsveziBrojKoina()
    {
        Debug.Log("OsveziBrojKoina na  " + brojKoina);
        for (int i = 0; i < brojCoinaTextovi.Length; i++)
        {
            brojCoinaTextovi[i].text = brojKoina.ToString();
        }
    }

    public void PovecajBrojKoina(int broj)
    {
        brojKoina += broj;
        Debug.Log("Novi Broj Koina je " + brojKoina);
        PlayerPrefs.SetInt("brojKoina", brojKoina);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Does not save; Update stores the new balance on its next count step.
    /// </summary>
    public void SmanjiBrojKoina(int broj)
    {
        brojKoina -= broj;
    }
    /// <summary>
    /// Deducts on success, and a price equal to the whole balance is allowed, leaving zero. On
    /// false nothing changes. The new balance is saved later by Update's next counting step, not
    /// here.
    /// </summary>
    public bool ProveriDaLiImaDovoljnoKoina(int broj)
    {
        if(broj <= brojKoina)
        {
            brojKoina -= broj;
            return true;
        }
        return false;
    }
	// Update is called once per frame
	void Update () {
	    if(trenutnoPrikazanBroj < brojKoina)
        {
            if (Time.time - vremePromene > 0.01f)
            {
                vremePromene = Time.time;
                // This check is not chained to the ones below, so a gap over 100000 also takes the
                // 500 step: a gap of 200000 closes by 1500 per step.
                if (brojKoina - trenutnoPrikazanBroj > 100000)
                {
                    trenutnoPrikazanBroj += 1000;
                }
                // Example: a gap of 5000 steps by 500, and a gap of 50 steps by 25; no step is
                // larger than the gap.
                if (brojKoina - trenutnoPrikazanBroj > 4000)
                {
                    trenutnoPrikazanBroj += 500;
                }else if (brojKoina - trenutnoPrikazanBroj > 1000)
                {
                    trenutnoPrikazanBroj += 100;
                }else if (brojKoina - trenutnoPrikazanBroj > 100)
                {
                    trenutnoPrikazanBroj += 50;
                }else if (brojKoina - trenutnoPrikazanBroj >= 25)
                {
                    trenutnoPrikazanBroj += 25;
                }
                else
                {
                    trenutnoPrikazanBroj++;
                }
                brojCoinaSobeText.text = trenutnoPrikazanBroj.ToString();
                for (int i = 0; i < brojCoinaTextovi.Length; i++)
                {
                    brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
                }
                // The real balance is stored, not the number shown mid-count.
                PlayerPrefs.SetInt("brojKoina", brojKoina);
            }
        }else if (trenutnoPrikazanBroj > brojKoina)
        {
            if (Time.time - vremePromene > 0.01f)
            {
                vremePromene = Time.time;
                // Counting down uses smaller steps: a gap of 600 closes by 50, and a gap of 30
                // closes by 5.
                if (trenutnoPrikazanBroj - brojKoina > 500)
                {
                    trenutnoPrikazanBroj -= 50;
                }
                else if (trenutnoPrikazanBroj - brojKoina > 100)
                {
                    trenutnoPrikazanBroj -= 10;
                }
                else if (trenutnoPrikazanBroj - brojKoina > 10)
                {
                    trenutnoPrikazanBroj -= 5;
                }
                else
                {
                    trenutnoPrikazanBroj--;
                }
                brojCoinaSobeText.text = trenutnoPrikazanBroj.ToString();
                for (int i = 0; i < brojCoinaTextovi.Length; i++)
                {
                    brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
                }
                PlayerPrefs.SetInt("brojKoina", brojKoina);
            }
        }
	}
}
