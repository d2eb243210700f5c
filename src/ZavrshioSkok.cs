/*
 * Hop finds the object named "Kontrola" and sends it the "KrajJedne" message.
 */
using UnityEngine;

public class ZavrshioSkok : MonoBehaviour
{
    public void Hop() {
        GameObject.Find("Kontrola").SendMessage("KrajJedne");
    }
}
