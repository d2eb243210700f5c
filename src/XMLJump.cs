/*
 * Fills nine TextMesh labels with localized strings from the mini-game XML chosen by the saved
 * language. Font and material are set on every used label before any text is assigned, then each
 * node's text and its first-attribute scale are applied, and Arabic text is reshaped last.
 * PodesiJezik is private and runs once from Start, so this script does not reapply the language
 * after that.
 */
using System.Xml;
using ArabicSupport;
using UnityEngine;

public class XMLJump : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;


    public TextMesh[] Tekstovi;

   TextAsset aset;

    int[] brojkeZaTekstove = { 0, 1, 2, 3, 16,17,18,19,53 };

    private void Start()
    {
        PodesiJezik();
    }
    void PodesiJezik() {
        string currentLanguage = PlayerPrefs.GetString("jezik", "Engleski");

        float velicina = 1f;

        Vector3 skala = new Vector3(1f, 1f, 1f);

        // The asset path is the folder plus the language name. For example, "Arapski" loads
        // Lokalizacija/MiniIgrice/Arapski, and the same string drives the Thai and Arabic checks.
        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + currentLanguage);
        XmlDocument XMLdoc = new XmlDocument();
        XMLdoc.LoadXml(aset.ToString());

        XmlNode rootNode = XMLdoc.FirstChild;

        if (currentLanguage == "Tajlandski")
        {
            PromeniFontZaTai();
        }
        else if (currentLanguage != "Tajlandski")
        {
            VartiObicanFont();
         
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = rootNode.ChildNodes[brojkeZaTekstove[i]].InnerText;
            //resize font
            velicina = float.Parse(rootNode.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

            skala.x = velicina; skala.y = velicina; skala.z =velicina;

            Tekstovi[i].transform.localScale = skala;
        }

        if (currentLanguage == "Arapski")
        {
            // This must come after the loop, because ArabicFixer.Fix rewrites the text already
            // assigned; if it ran earlier, the raw XML text would overwrite it.
            SrediArapskiObicni();
        }
    }
    void PromeniFontZaTai()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }
    void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }

    void SrediArapskiObicni()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
