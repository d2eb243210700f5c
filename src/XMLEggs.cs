/*
 * Loads the mini-game localization XML for the language saved under the "jezik" PlayerPrefs key
 * (default "Engleski") and fills eight TextMesh labels from chosen child nodes of its root.
 * PromeniJezik first sets the font and material for each used label, then copies each node's text
 * and uses that node's first attribute as a uniform scale, and for Arabic reshapes the assigned
 * text last. It runs on every OnEnable and can be called again to refresh.
 */
using System.Xml;
using ArabicSupport;
using UnityEngine;

public class XMLEggs : MonoBehaviour {

    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    TextAsset aset;
    /// <summary>
    /// These are positions in the root's ChildNodes, paired by order with Tekstovi: label i shows
    /// node brojkeZaTekstove[i], so Tekstovi needs at least eight entries.
    /// </summary>
    int[] brojkeZaTekstove = { 0, 1, 2, 3, 50, 51, 52,53 };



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
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
