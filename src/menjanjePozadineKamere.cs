/*
 * Fades a background sprite between consecutive boja colors over one second each time
 * PromeniBojuPozadine is called. Through static fields it shares its color indices and a start
 * flag with menjanjePozadinePrepreka.
 */
using UnityEngine;

public class menjanjePozadineKamere : MonoBehaviour
{
    public Color[] boja;
    public static int brojac = 0;
    public static int brojac1 = 1;
    public Camera kamera;
    private float t = 0.0f;
    private float duration = 1f;

    public bool promeniBoju = false;

    public SpriteRenderer pozadina;
    public static bool menjanjebojePrepreka = false;

    private void OnEnable()
    {
        brojac = 0;
        brojac1 = 1;
    }

    void Update()
    {
        if (promeniBoju == true)
        {
            pozadina.color = Color.Lerp(boja[brojac], boja[brojac1], t);
            if (t < 1f)
            {
                t += Time.deltaTime / duration;
            }
            else
            {
                promeniBoju = false;
                t = 0;
            }
        }


    }


    public void PromeniBojuPozadine(int poruka)
    {
        promeniBoju = true;
        menjanjebojePrepreka = true;
        brojac++;
        brojac1++;
        // The indices wrap so the pair is always (k, k+1) for k from 0 to 23. On the 24th call
        // brojac goes 24→0 and brojac1 goes 25→1, so boja needs 25 colors.
        if (brojac == 24)
        {
            brojac = 0;
        }
        if (brojac1 == 25)
        {
            brojac1 = 1;
        }
    }


}
