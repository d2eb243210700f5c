/*
 * Localizes seven TextMesh labels of the Spikes mini-game from the XML file named after the saved
 * language. PromeniJezik picks the Thai or normal font and material, then sets each label's text
 * and a uniform scale from the first attribute of the matching root child node, and reshapes the
 * text last when the language is Arabic. It runs once from Start and is public for later
 * refreshes.
 */
using System.Xml;
using ArabicSupport;
using UnityEngine;

public class XMLSpikes : MonoBehaviour {

    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    TextAsset aset;
    /// <summary>
    /// Label i reads root child brojkeZaTekstove[i]. The seven labels use nodes 0–3, 20, 21 and 53,
    /// so the XML root needs at least 54 children.
    /// </summary>
    int[] brojkeZaTekstove = { 0, 1, 2, 3, 20, 21 , 53};


    void Start () {
        PromeniJezik();	
	}

    public void PromeniJezik()
    {

        string currentLanguage = PlayerPrefs.GetString("jezik", "Engleski");

        float velicina = 1f;

        Vector3 skala = new Vector3(1f, 1f, 1f);

        aset = (TextAsset)Resources.Load("Lokalizacija/MiniIgrice/" + currentLanguage);
        XmlDocument XMLdoc = new XmlDocument();
        XMLdoc.LoadXml(aset.ToString());

        XmlNode rootNode = XMLdoc.FirstChild;

        // Fonts are switched before text is written, and only the exact string "Tajlandski"
        // selects the Thai set.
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
            // Reshaping runs on the text that is already localized, which is why it follows the
            // loop.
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
