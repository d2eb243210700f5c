/*
 * Turns three clock hands to the system time, setting their local Z rotation once a second after a
 * 0.1-second delay.
 */
using UnityEngine;
using UnityEngine.UI;

public class SatSkripta : MonoBehaviour {

    public Transform KazaljkaSati;
    public Transform KazaljkaMinuti;
    public Transform KazaljkaSekunde;


    void Start()
    {
        InvokeRepeating("PodesiSat", 0.1f, 1);
    }

    private void PodesiSat()
    {
        System.DateTime vreme = System.DateTime.Now;
        float ss = vreme.Second;
        float mm = vreme.Minute;
        float hh = vreme.Hour % 12;
        // Hour % 12 folds 15:30 onto 3:30, which gives 30*3 + 30*0.5 = 105 degrees, so the hour
        // hand creeps between hour marks.
        KazaljkaSati.localRotation = Quaternion.Euler(0, 0, 30 * hh + 30 * (mm / 60));
        KazaljkaMinuti.localRotation = Quaternion.Euler(0, 0, 6 * mm);
        KazaljkaSekunde.localRotation = Quaternion.Euler(0, 0, 6 * ss);
    }
}
