using UnityEngine;
using System.Xml;

/// <summary>
/// Puts localized text from an XML resource on the menu labels and rescales each label by a factor
/// read from that resource.
/// </summary>
public class ParserStari : MonoBehaviour {

    public TextMesh[] Tekstovi;

    private TextAsset aset;
    private string nazivXML;
	
    // Niz velicina:
    float[] velicineX;
    float[] velicineY;
    float[] velicineZ;
    
    /// <summary>
    /// Maps label index to child node index in the XML root; Tekstovi must have at least this many
    /// entries, in this order.
    /// </summary>
    int[] brojkeZaTekstove = {7, 8, 9, 10, 12, 11, 4, 6, 2, 3, 5, 0};

    void OnEnable()
    {
        string imejezika = "Engleski";

        // Base scales are stored once, before the first language change, because each later change
        // multiplies these stored values rather than the current scale, so factors never compound.
        if (velicineX == null) ZapamtiOsnovneSkale(); // Mora pre menjanja jezika!

        // On the first run, English is saved as the language; later runs read back the saved name.
        if(!PlayerPrefs.HasKey("JezikIzSistemaJe"))
        {
            PlayerPrefs.SetString("JezikIzSistemaJe", imejezika);
        }
        else
        {
            imejezika = PlayerPrefs.GetString("JezikIzSistemaJe");
        }
        jezik = imejezika;
        PromeniJezik();
    }

    public static string jezik = "Engleski";

    private void SetujJezik(string imejezika)
    {
        PlayerPrefs.SetString("JezikIzSistemaJe", imejezika);
        PromeniJezik();
    }


    private void ZapamtiOsnovneSkale()
    {
        velicineX = new float[brojkeZaTekstove.Length];
        velicineY = new float[brojkeZaTekstove.Length];
        velicineZ = new float[brojkeZaTekstove.Length];

        // Za tekstove:
        for(int i=0; i<brojkeZaTekstove.Length; i++)
        {
            velicineX[i] = Tekstovi[i].transform.localScale.x;
            velicineY[i] = Tekstovi[i].transform.localScale.y;
            velicineZ[i] = Tekstovi[i].transform.localScale.z;
        }        
    }	

    public void PromeniJezik()
    {
        nazivXML = PlayerPrefs.GetString("JezikIzSistemaJe");
        float k = 1.0f;
        Vector3 promenjenaVelicina = new Vector3(1.0f, 1.0f, 1.0f);

        // The saved language name is the resource file name under Lokalizacija, so a name without
        // a matching file gives a null asset.
        aset = (TextAsset)Resources.Load("Lokalizacija/" + nazivXML);
        
        XmlDocument azbuka = new XmlDocument();
        azbuka.LoadXml(aset.ToString());
        
        // FirstChild is taken as the root, so the XML must not start with a declaration or comment
        // node.
        XmlNode root = azbuka.FirstChild;

        // Za TEKSTOVE
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // Nodes 0 and 1 are also saved for use elsewhere; only node 0 is in the mapping, so
            // signout is never written here.
            if(brojkeZaTekstove[i] == 0) PlayerPrefs.SetString("signin", root.ChildNodes[brojkeZaTekstove[i]].InnerText);
            else if (brojkeZaTekstove[i] == 1) PlayerPrefs.SetString("signout", root.ChildNodes[brojkeZaTekstove[i]].InnerText);

            // The first attribute of each node is the scale factor, e.g. 0.8 turns a base scale of
            // 1.5 into 1.2; the dot is the decimal point on any device.
            k = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);

            promenjenaVelicina.x = velicineX[i] * k;
            promenjenaVelicina.y = velicineY[i] * k;
            promenjenaVelicina.z = velicineZ[i] * k;
            Tekstovi[i].transform.localScale = promenjenaVelicina;
        }        
    }
    
    
}
