/*
 * Fills the TextMesh labels of the Mastermind mini-game from the localization XML chosen by the
 * "jezik" PlayerPrefs value, defaulting to "Engleski". The font set (Thai or normal) is applied
 * first, then each label gets its node's text and a uniform scale read from that node's first
 * attribute, and Arabic strings are reshaped after assignment. PromeniJezik runs on each OnEnable
 * and is public, so it can be called again.
 */
using System.Xml;
using ArabicSupport;
using UnityEngine;

public class XMLMastermind : MonoBehaviour
{
    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    TextAsset aset;

    /// <summary>
    /// There are 27 entries, so Tekstovi needs at least 27 meshes. Indices repeat (1, 2, 3 and 26
    /// appear more than once), so several labels show the same string at the same scale; label 4,
    /// for instance, reuses node 1.
    /// </summary>
    int[] brojkeZaTekstove = { 0, 1, 2, 3,  1, 2,  3, 26, 27, 28, 29,  30, 26,  27, 31,  32, 33,  34, 26,  35,  36, 37,  38,  39, 40, 41, 42  };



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
            // ChildNodes counts every child node, not only elements, so an XML comment inside the
            // root would shift all later positions.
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
