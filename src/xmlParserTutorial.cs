/*
 * Localizes tutorial TextMeshes from the Interfejs XML resource named by the saved language
 * whenever the component is enabled. It chooses the Thai or regular font first, then fills the
 * text and uniform scale from each listed node, and then reshapes Arabic text.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using ArabicSupport;


public class xmlParserTutorial : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	private TextAsset aset;

	/// <summary>
	/// Sixteen node indices: the first twelve map in order, while 131 and 84 each feed two
	/// TextMeshes.
	/// </summary>
	private int[] brojkeZaTekstove = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 131, 131, 84, 84 };

	void OnEnable(){
		PromeniJezik ();



	}
	
	public void PromeniJezik(){
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		float velicina = 1;
		Vector3 skala = new Vector3(1,1,1);

		aset = (TextAsset)Resources.Load ("Lokalizacija/Interfejs/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode currNode = xmlDoc.FirstChild;


		if (jezik == "Tajlandski") {
			PromeniFontZaTai ();
		}else if(jezik != "Tajlandski"){
			VartiObicanFont ();
		}

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			{

				Tekstovi [i].text = currNode.ChildNodes [brojkeZaTekstove [i]].InnerText;
				// Parsed with invariant culture, so a decimal point in the attribute reads the
				// same on any device locale.
				velicina = float.Parse (currNode.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);
				skala.x = velicina;
				skala.y = velicina;
				skala.z = velicina;
				Tekstovi [i].transform.localScale = skala;
			}
		}

		// Comes last because ArabicFixer rewrites the text the loop just placed.
		if (jezik == "Arapski") {
			SrediArapskiObicni ();
		} 
	}

	void PromeniFontZaTai(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = taiFont;
			Tekstovi[i].GetComponent <Renderer>().material = taiMaterijal;
		}
	}

	void VartiObicanFont(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent <Renderer>().material = ObicanFontMaterijal;
		}
	}

	void SrediArapskiObicni(){
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix (Tekstovi [i].text);

		}
	}
}
