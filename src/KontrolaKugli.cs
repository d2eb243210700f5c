using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The bubble shooter's grid. Its balls are this object's children: the top row at its position,
/// each row below one row height lower and shifted half a ball against the one above. A ball's
/// colour is the index of its sprite in boje, in KuglaIspaljivanje's order.
/// </summary>
public class KontrolaKugli : MonoBehaviour {

	public GameObject kugla;
	public Sprite[] boje;
	public float precnik=0.64f;
	public int brojKolona=8;
	// Rows from the top down to the shooter; the game ends when the balls fill them.
	public int maxBrojRedova=13;
	public int pucanjaDoNovogReda=6;
	public TextMesh scoreText;
	public kontrolerEkrana ekrani;
	public KontrolaZvukaBubble pustiZvuk;
	public GameObject zvezdice;
	public GameObject krugovi;

	public static int trenutniBrojRedova;
	private List<Transform> kugle=new List<Transform>();
	private float visina;
	private bool pomerenPrviRed;
	private int brojPucanja;
	private int score;

	private void Awake()
	{
		// In Awake, so the row count is the new scene's before KuglaIspaljivanje.Start picks its
		// first colours.
		visina=precnik*Mathf.Sin(60f*Mathf.Deg2Rad);
		foreach(Transform k in transform)
			kugle.Add(k);
		IzbrojRedove();
	}

	/// <summary>
	/// hit is what the shot ball touched (a ball or the ceiling), dx and dy the shot ball's offset
	/// from it, boja its colour, or 105 for the fire ball.
	/// </summary>
	public void UdarioKuglu(Transform hit,float dx,float dy,int boja)
	{
		if(kontrolerEkrana.KrajIgre)
			return;
		Vector3 tacka=hit.position+new Vector3(dx,dy,0)-transform.position;

		// The shot ball takes the free cell nearest to where it touched: one of the six around
		// the ball it hit, or one of the top row when it hit the ceiling.
		List<Vector3> mesta=new List<Vector3>();
		if(kugle.Contains(hit))
		{
			for(int i=0;i<6;i++)
				mesta.Add(hit.localPosition+new Vector3(Mathf.Cos(i*60f*Mathf.Deg2Rad),Mathf.Sin(i*60f*Mathf.Deg2Rad),0)*precnik);
		}
		else
		{
			for(int i=0;i<brojKolona;i++)
				mesta.Add(new Vector3(i*precnik+(pomerenPrviRed?precnik/2f:0f),0,0));
		}
		Vector3 mesto=Vector3.zero;
		float najbliza=float.MaxValue;
		foreach(Vector3 m in mesta)
		{
			if(Slobodno(m) && Vector3.Distance(m,tacka)<najbliza)
			{
				mesto=m;
				najbliza=Vector3.Distance(m,tacka);
			}
		}

		List<Transform> pukle=new List<Transform>();
		if(boja==105)
		{
			// The fire ball does not stick: it burns the ball it hit and every ball touching it.
			if(kugle.Contains(hit))
			{
				pukle=Susedi(hit);
				pukle.Add(hit);
				PokaziEfekat(krugovi,hit.position);
			}
		}
		else if(najbliza<float.MaxValue)
		{
			Transform nova=NovaKugla(mesto,boja);
			pukle=Povezane(new List<Transform>{nova},boja);
			// Fewer than three touching balls of its colour: nothing bursts.
			if(pukle.Count<3)
			{
				pukle.Clear();
				pustiZvuk.PustiZvuk(1);
			}
			else
				PokaziEfekat(zvezdice,nova.position);
		}
		foreach(Transform k in pukle)
		{
			kugle.Remove(k);
			Destroy(k.gameObject);
		}
		if(pukle.Count>0)
			pustiZvuk.PustiZvuk(2);
		score+=pukle.Count*10;

		// Balls no longer hanging from the top row through touching balls fall, ten points each.
		List<Transform> vise=new List<Transform>();
		foreach(Transform k in kugle)
			if(k.localPosition.y>-visina/2f)
				vise.Add(k);
		vise=Povezane(vise,-1);
		foreach(Transform k in kugle.ToArray())
		{
			if(!vise.Contains(k))
			{
				kugle.Remove(k);
				Padni(k);
				score+=10;
				pustiZvuk.PustiZvuk(3);
			}
		}
		scoreText.text=score.ToString();

		brojPucanja++;
		if(brojPucanja%pucanjaDoNovogReda==0)
			NoviRed();
		IzbrojRedove();
		if(trenutniBrojRedova>=maxBrojRedova)
			ZavrsiIgru();
	}

	/// <summary>
	/// Moves every ball one row down and fills the top row with random colours, shifted the other
	/// way from the row below it.
	/// </summary>
	private void NoviRed()
	{
		foreach(Transform k in kugle)
			k.localPosition-=new Vector3(0,visina,0);
		pomerenPrviRed=!pomerenPrviRed;
		for(int i=0;i<brojKolona;i++)
			NovaKugla(new Vector3(i*precnik+(pomerenPrviRed?precnik/2f:0f),0,0),Random.Range(0,5));
	}

	private void IzbrojRedove()
	{
		trenutniBrojRedova=0;
		foreach(Transform k in kugle)
		{
			int red=Mathf.RoundToInt(-k.localPosition.y/visina)+1;
			if(red>trenutniBrojRedova)
				trenutniBrojRedova=red;
		}
	}

	private void ZavrsiIgru()
	{
		// KrajEkranbubble shows both keys when the end screen starts.
		PlayerPrefs.SetInt("LastScore",score);
		if(score>PlayerPrefs.GetInt("BestScore"))
			PlayerPrefs.SetInt("BestScore",score);
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("ScoreZaBubble",PlayerPrefs.GetInt("BestScore"));
		}
		pustiZvuk.PustiZvuk(4);
		// Child 0 of the screens is the end screen.
		ekrani.UpaliEkran(0);
	}

	private bool Slobodno(Vector3 mesto)
	{
		// Inside the walls and not above the top row.
		if(mesto.x<-0.01f || mesto.x>(brojKolona-0.5f)*precnik+0.01f || mesto.y>0.01f)
			return false;
		foreach(Transform k in kugle)
			if(Vector3.Distance(k.localPosition,mesto)<precnik/2f)
				return false;
		return true;
	}

	private Transform NovaKugla(Vector3 mesto,int boja)
	{
		GameObject nova=Instantiate(kugla) as GameObject;
		nova.transform.SetParent(transform,false);
		nova.transform.localPosition=mesto;
		nova.GetComponent<SpriteRenderer>().sprite=boje[boja];
		kugle.Add(nova.transform);
		return nova.transform;
	}

	private List<Transform> Susedi(Transform kugla)
	{
		List<Transform> lista=new List<Transform>();
		foreach(Transform k in kugle)
			if(k!=kugla && Vector3.Distance(k.localPosition,kugla.localPosition)<precnik*1.1f)
				lista.Add(k);
		return lista;
	}

	/// <summary>
	/// The given balls and every ball reached from them through touching balls of colour boja, or
	/// of any colour when boja is -1.
	/// </summary>
	private List<Transform> Povezane(List<Transform> pocetne,int boja)
	{
		List<Transform> nadjene=new List<Transform>(pocetne);
		for(int i=0;i<nadjene.Count;i++)
			foreach(Transform k in Susedi(nadjene[i]))
				if(!nadjene.Contains(k) && (boja<0 || System.Array.IndexOf(boje,k.GetComponent<SpriteRenderer>().sprite)==boja))
					nadjene.Add(k);
		return nadjene;
	}

	private void Padni(Transform kugla)
	{
		// Falls under gravity through everything; unistiSebubble destroys it.
		kugla.GetComponent<Collider>().enabled=false;
		kugla.gameObject.AddComponent<Rigidbody>();
		kugla.gameObject.AddComponent<unistiSebubble>().time=2f;
	}

	private void PokaziEfekat(GameObject efekat,Vector3 pozicija)
	{
		// The effects switch themselves off when done; off and on again restarts one.
		efekat.SetActive(false);
		efekat.transform.position=pozicija;
		efekat.SetActive(true);
	}
}
