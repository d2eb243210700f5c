/*
 * Loads localized strings for the WatchOut mini-game into nine TextMesh labels. The language name
 * from PlayerPrefs selects both the XML resource and the font set. Each label then gets its node's
 * inner text and a uniform scale parsed from the node's first attribute, and Arabic text is passed
 * through ArabicFixer.Fix afterwards. PromeniJezik reruns on every OnEnable.
 */
using System.Xml;
using ArabicSupport;
using UnityEngine;

public class XMLWatchOut : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    TextAsset aset;
    /// <summary>
    /// The order follows Tekstovi, not the XML: label 7 gets node 22 after labels showing nodes
    /// 23–25, and label 8 gets node 53.
    /// </summary>
    int[] brojkeZaTekstove = { 0, 1, 2, 3, 23, 24, 25, 22,53 };



    private void OnEnable()
    {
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

        // Every value other than "Tajlandski", including the default, restores the normal font. A
        // label left in the Thai font by an earlier run is therefore reset when this runs again.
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
        // Only the first nine labels, the ones that received localized text, are reshaped.
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }

}
