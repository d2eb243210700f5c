/*
 * Triggers sounds by toggling GameObjects: each pusti method switches its object off and, while
 * sound is on, back on, so anything that acts on enable starts over. Other scripts call these
 * methods by name through SendMessage on the Zvuci object. PlayerPrefs key ZvukUgasen holds 0 for
 * on and 1 for off, and the default 0 keeps sound on until the player turns it off.
 */
using UnityEngine;

public class SkriptaZvuciNoviDizajn : MonoBehaviour {
	
	/// <summary>
	/// Each object's enabling stands for one sound and is toggled only by its matching method.
	/// </summary>
	public GameObject button_click;
	public GameObject egg_collect;
	public GameObject egg_drop;
	public GameObject game_over;
	public GameObject game_start;
	public GameObject jaje1;
	public GameObject jaje2;
	public GameObject jaje3;
	public GameObject jaje4;
	public GameObject kokos_ponekad;
	public GameObject pilistorac_sound;
	public GameObject zec_pojavljivanje;
		// Use this for initialization
	void Start () {

	}
		
		// Update is called once per frame
	void Update () {
		
	}
	public void pustiButtonClick()
	{
		// Deactivating first makes the later SetActive(true) a real off-to-on change even if the
		// object is still active from an earlier call; with sound off, the object stays off.
		button_click.SetActive(false);
		
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			button_click.SetActive(true);

		}
	}
	public void pustiEggCollect()
	{
		egg_collect.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			egg_collect.SetActive(true);
			
		}
	}
	public void pustiEggBrake()
	{
		egg_drop.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			egg_drop.SetActive(true);
			
		}
	}
	public void pustiGameOver()
	{
		game_over.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			game_over.SetActive(true);
			
		}
	}
	public void pustiGameStart()
	{
		game_start.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			game_start.SetActive(true);
			
		}
	}
	public void pustiJaje1()
	{
		// The four jaje objects are separate, so each one can restart without cutting off the
		// others.
		jaje1.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			jaje1.SetActive(true);
			
		}
	}
	public void pustiJaje2()
	{
		jaje2.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			jaje2.SetActive(true);
			
		}
	}
	public void pustiJaje3()
	{
		jaje3.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			jaje3.SetActive(true);
			
		}
	}
	public void pustiJaje4()
	{
		jaje4.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			jaje4.SetActive(true);
			
		}
	}
	public void pustiKokosPonekad()
	{
		kokos_ponekad.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			kokos_ponekad.SetActive(true);
			
		}
	}
	public void pustiPilistoracSound()
	{
		pilistorac_sound.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			pilistorac_sound.SetActive(true);
			
		}
	}
	public void pustiZecZaPojavljivanje()
	{
		// Same off-then-on order as the other methods, so a repeated call restarts this object
		// too.
		zec_pojavljivanje.SetActive(false);
		if (PlayerPrefs.GetInt("ZvukUgasen",0) ==0) 
		{
			zec_pojavljivanje.SetActive(true);
			
		}
	}
}
