/*
 * Localizes five TextMeshes in one scene from the Interfejs XML resource named by the saved
 * language, each time the component is enabled. PromeniJezik picks the Thai or regular font pair,
 * copies each listed node's text and size attribute into Tekstovi[i], then reshapes Arabic text.
 * Unlike xmlParser, it logs the language and notifies no other component.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Serialization;
using ArabicSupport;


public class xmlParserPrvaScena : MonoBehaviour {

	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public TextMesh[] Tekstovi;

	private TextAsset aset;

	/// <summary>
	/// Child-node indices for Tekstovi[0] to Tekstovi[4], so Tekstovi needs at least five entries.
	/// </summary>
	private int[] brojkeZaTekstove = new int[] { 132, 135, 110, 134, 137 };
	void OnEnable(){
		PromeniJezik ();
	}

	/// <summary>
	/// Logs every child's text from the MiniIgrice resource for the saved language, one per line.
	/// </summary>
	void StampajTekst () {
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		float velicina = 1;
		Vector3 skala = new Vector3(1,1,1);

		aset = (TextAsset)Resources.Load ("Lokalizacija/MiniIgrice/"+jezik);
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.LoadXml(aset.ToString());
		XmlNode currNode = xmlDoc.FirstChild;
		string proveraobjekta = string.Empty;
		for (int i = 0; i < currNode.ChildNodes.Count; i++) {

			proveraobjekta += currNode.ChildNodes [i].InnerText+"\n";

		}
		Debug.Log (proveraobjekta);

	}

	public void PromeniJezik(){
		string jezik = PlayerPrefs.GetString ("jezik", "Engleski");
		Debug.Log ("Jezik je " + jezik);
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
				// Attribute 0, parsed with invariant culture, becomes the same scale on all three
				// axes: "1.5" gives (1.5, 1.5, 1.5).
				velicina = float.Parse (currNode.ChildNodes [brojkeZaTekstove [i]].Attributes [0].Value.ToString (), System.Globalization.CultureInfo.InvariantCulture);
				skala.x = velicina;
				skala.y = velicina;
				skala.z = velicina;
				Tekstovi [i].transform.localScale = skala;
			}
		}

		// Must follow the loop, since ArabicFixer works on the text already assigned to each
		// TextMesh.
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
