using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bubble shooter grid. This object's position is the centre of the top left ball; rows go down
/// from there, each second row shifted half a ball to the right and one ball shorter. A cell is
/// kept as one number, red*brojKolona+kolona.
/// </summary>
public class KontrolaKugli : MonoBehaviour {

	// Ball prefabs by colour, in KuglaIspaljivanje's order: 0 plava, 1 zelena, 2 crvena,
	// 3 narandzasta, 4 ljubicasta. Each needs a collider for the shot ball to hit.
	public GameObject[] kugle;
	public int brojKolona=10;
	// Rows from the top down to the shooter; a ball in the last one ends the game.
	public int brojRedova=12;
	public int pocetniBrojRedova=5;
	public float precnik=0.9f;
	// Every this many shots a new row comes in at the top and pushes the others down.
	public int pucanjaDoNovogReda=5;
	public TextMesh scoreText;
	public GameObject krajEkran;
	public GameObject zvezdice;
	public GameObject krugovi;
	public KontrolaZvukaBubble pustiZvuk;

	// Rows from the top down to the lowest ball; KuglaIspaljivanje allows the fire ball from it.
	public static int trenutniBrojRedova;
	private GameObject[,] mreza;
	private int[,] boje;
	private int pomak;
	private int brojPucanja;
	private int score;
	private bool kraj;

	private void Awake()
	{
		// Built in Awake so the static row count is fresh before KuglaIspaljivanje.Start picks
		// its first colours, also after a restart.
		mreza=new GameObject[brojRedova,brojKolona];
		boje=new int[brojRedova,brojKolona];
		for(int i=0;i<pocetniBrojRedova;i++)
			NoviRed();
		scoreText.text="0";
		IzbrojRedove();
	}

	/// <summary>
	/// hit is what the shot ball touched (a ball or the ceiling), dx and dy the shot ball's offset
	/// from it, boja its colour, or 105 for the fire ball.
	/// </summary>
	public void UdarioKuglu(Transform hit,float dx,float dy,int boja)
	{
		if(kraj)
			return;
		Vector3 tacka=hit.position+new Vector3(dx,dy,0);

		// The shot ball sticks in the free cell beside the ball it hit that is nearest to it; a
		// hit that is not a ball (the ceiling) takes the nearest free cell of the top row.
		List<int> mesta=new List<int>();
		for(int r=0;r<brojRedova;r++)
			for(int c=0;c<brojKolona;c++)
				if(mreza[r,c]!=null && hit.IsChildOf(mreza[r,c].transform))
					mesta=Susedi(r,c);
		if(mesta.Count==0)
		{
			for(int c=0;c<brojKolona;c++)
				if(Postoji(0,c))
					mesta.Add(c);
		}
		int mesto=-1;
		float najbliza=float.MaxValue;
		foreach(int k in mesta)
		{
			float d=Vector3.Distance(tacka,Pozicija(k/brojKolona,k%brojKolona));
			if(mreza[k/brojKolona,k%brojKolona]==null && d<najbliza)
			{
				mesto=k;
				najbliza=d;
			}
		}
		if(mesto<0)
			return;
		int red=mesto/brojKolona;
		int kolona=mesto%brojKolona;

		List<int> pukle=new List<int>();
		if(boja==105)
		{
			// The fire ball does not stick: it burns every ball around the cell it reached,
			// whatever the colour.
			foreach(int k in Susedi(red,kolona))
				if(mreza[k/brojKolona,k%brojKolona]!=null)
					pukle.Add(k);
			PokaziEfekat(krugovi,Pozicija(red,kolona));
		}
		else
		{
			Postavi(red,kolona,boja);
			pukle=Povezane(new List<int>{mesto},boja);
			// Fewer than three touching balls of its colour: nothing bursts.
			if(pukle.Count<3)
				pukle.Clear();
			else
				PokaziEfekat(zvezdice,Pozicija(red,kolona));
		}
		foreach(int k in pukle)
		{
			Destroy(mreza[k/brojKolona,k%brojKolona]);
			mreza[k/brojKolona,k%brojKolona]=null;
		}
		score+=pukle.Count;
		if(pukle.Count>0)
			pustiZvuk.PustiZvuk(2);
		else
			pustiZvuk.PustiZvuk(1);

		// Balls no longer hanging from the top row through other balls fall, one point each.
		List<int> vise=new List<int>();
		for(int c=0;c<brojKolona;c++)
			if(mreza[0,c]!=null)
				vise.Add(c);
		vise=Povezane(vise,-1);
		for(int r=0;r<brojRedova;r++)
			for(int c=0;c<brojKolona;c++)
				if(mreza[r,c]!=null && !vise.Contains(r*brojKolona+c))
				{
					Padni(mreza[r,c]);
					mreza[r,c]=null;
					score++;
				}
		scoreText.text=score.ToString();

		brojPucanja++;
		if(brojPucanja%pucanjaDoNovogReda==0)
			NoviRed();
		IzbrojRedove();
	}

	/// <summary>
	/// Moves every row one down and fills the top row with random colours. pomak flips which rows
	/// are shifted, so every ball keeps its offset and its neighbours.
	/// </summary>
	private void NoviRed()
	{
		pomak++;
		for(int r=brojRedova-1;r>0;r--)
			for(int c=0;c<brojKolona;c++)
			{
				mreza[r,c]=mreza[r-1,c];
				boje[r,c]=boje[r-1,c];
			}
		for(int c=0;c<brojKolona;c++)
		{
			mreza[0,c]=null;
			if(Postoji(0,c))
				Postavi(0,c,Random.Range(0,5));
		}
		for(int r=0;r<brojRedova;r++)
			for(int c=0;c<brojKolona;c++)
				if(mreza[r,c]!=null)
					mreza[r,c].transform.position=Pozicija(r,c);
	}

	private void IzbrojRedove()
	{
		trenutniBrojRedova=0;
		for(int r=0;r<brojRedova;r++)
			for(int c=0;c<brojKolona;c++)
				if(mreza[r,c]!=null)
					trenutniBrojRedova=r+1;
		if(trenutniBrojRedova>=brojRedova && !kraj)
			ZavrsiIgru();
	}

	private void ZavrsiIgru()
	{
		kraj=true;
		// LastScore and BestScore are what KrajEkranbubble shows; it also counts the game over.
		PlayerPrefs.SetInt("LastScore",score);
		if(score>PlayerPrefs.GetInt("BestScore"))
			PlayerPrefs.SetInt("BestScore",score);
		if(GameObject.Find("Komunikacija")!=null)
		{
			GameObject.Find("Komunikacija").SendMessage("ScoreZaBubble",PlayerPrefs.GetInt("BestScore"));
		}
		pustiZvuk.PustiZvuk(3);
		krajEkran.SetActive(true);
	}

	private bool Pomeren(int red)
	{
		return (red+pomak)%2==1;
	}

	private bool Postoji(int red,int kolona)
	{
		return red>=0 && red<brojRedova && kolona>=0 && kolona<brojKolona-(Pomeren(red)?1:0);
	}

	private Vector3 Pozicija(int red,int kolona)
	{
		// Rows are 0.866 (sin 60) of a ball apart, so each ball touches the two below it.
		float x=transform.position.x+kolona*precnik+(Pomeren(red)?precnik/2f:0f);
		return new Vector3(x,transform.position.y-red*precnik*0.866f,transform.position.z);
	}

	private void Postavi(int red,int kolona,int boja)
	{
		mreza[red,kolona]=Instantiate(kugle[boja],Pozicija(red,kolona),Quaternion.identity) as GameObject;
		boje[red,kolona]=boja;
	}

	private List<int> Susedi(int red,int kolona)
	{
		// A shifted row touches columns kolona and kolona+1 of the rows above and below it, the
		// others kolona-1 and kolona.
		int s=Pomeren(red)?1:0;
		int[] dr={0,0,-1,-1,1,1};
		int[] dk={-1,1,s-1,s,s-1,s};
		List<int> lista=new List<int>();
		for(int i=0;i<6;i++)
			if(Postoji(red+dr[i],kolona+dk[i]))
				lista.Add((red+dr[i])*brojKolona+kolona+dk[i]);
		return lista;
	}

	/// <summary>
	/// The given cells and every ball reached from them through touching balls of colour boja, or
	/// of any colour when boja is -1.
	/// </summary>
	private List<int> Povezane(List<int> pocetne,int boja)
	{
		List<int> nadjene=new List<int>(pocetne);
		for(int i=0;i<nadjene.Count;i++)
			foreach(int k in Susedi(nadjene[i]/brojKolona,nadjene[i]%brojKolona))
				if(!nadjene.Contains(k) && mreza[k/brojKolona,k%brojKolona]!=null && (boja<0 || boje[k/brojKolona,k%brojKolona]==boja))
					nadjene.Add(k);
		return nadjene;
	}

	private void Padni(GameObject kugla)
	{
		// Falls through everything under gravity and is destroyed by unistiSebubble.
		kugla.GetComponent<Collider>().enabled=false;
		Rigidbody telo=kugla.GetComponent<Rigidbody>();
		if(telo==null)
			telo=kugla.AddComponent<Rigidbody>();
		telo.isKinematic=false;
		kugla.AddComponent<unistiSebubble>().time=2f;
	}

	private void PokaziEfekat(GameObject efekat,Vector3 pozicija)
	{
		// The effects switch themselves off when done; off and on again restarts one.
		efekat.SetActive(false);
		efekat.transform.position=pozicija;
		efekat.SetActive(true);
	}
}
