/*
 * Turns raw input into menu actions: Escape sends two logging messages to the "Komunikacija"
 * object, if it exists, and shows the loader, while a click counts only when press and release
 * raycast onto the same named object, whose name then picks a screen on "GLAVNI".
 */
using UnityEngine;
using UnityEngine.UI;
using ArabicSupport;

public class GamePlay : MonoBehaviour {
  
  string rez = string.Empty;

  public GameObject Manager;
  public GameObject loader;


  // Use this for initialization
  void Start () {
    Manager.SetActive(true);
  }

  void Update () {

    if(Input.GetKeyUp(KeyCode.Escape))   {
    
      if(GameObject.Find("Komunikacija")!=null){
        GameObject.Find("Komunikacija").SendMessage("LogujFBDogadjaj","KrajMiniIgriceIksOks");
      }
      if(GameObject.Find("Komunikacija")!=null){
        GameObject.Find("Komunikacija").SendMessage("LogujFlurryDogadjaj","KrajMiniIgriceIksOks");
      }
        
      loader.SetActive(true);

    }

    if(Input.GetMouseButtonDown(0)){
      // The name hit on press stays in rez until release, and an empty value means the press
      // missed.
      rez = RaycastFunct(Input.mousePosition);
    }
    if(Input.GetMouseButtonUp(0)&&rez!=string.Empty){
      string rez2 = RaycastFunct(Input.mousePosition);
      // Requiring matching names cancels a click that is dragged off the object before release.
      if(rez==rez2){
        if(rez2=="Stats"){
          GameObject.Find("GLAVNI").SendMessage("UkljuciEkran","0");
        }
        if(rez2=="More"){

        }
        if(rez2=="Themes"){
          GameObject.Find("GLAVNI").SendMessage("UkljuciEkran","2");
        }
        if(rez2=="Share"){

        }
      }
    }
    
  }

  string RaycastFunct(Vector3 tach) {

    RaycastHit hit;
    Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
    if (Physics.Raycast(ray, out hit, 30))
    {
      return hit.transform.name;
    }

    return string.Empty;

  }

}
