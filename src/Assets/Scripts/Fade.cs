using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Fade : MonoBehaviour
{
    public void FadeOutScene() //Oscurece la pantalla durante el segundo que se espera antes de cambiar de escena
    {
        StartCoroutine(Oscurecer());
    }

    IEnumerator Oscurecer()
    {
        Image imagen = GetComponent<Image>();
        for (int i = 1; i <= 10; i++)
        {
            imagen.color = new Color(0, 0, 0, i / 10f);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
