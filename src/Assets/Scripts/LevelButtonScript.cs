using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelButtonScript : MonoBehaviour
{
    GameObject jsonGO; //me permite encontrar el gameObject que contiene el jsonParse
    JsonParse jsonScript;//Para modificar cosas del scriptJsonParse.
    public int lvl; //Mediante este numero le ire diciendo que nivel es el seleccionado.
    public GameObject fadeGo;
    public Fade fadeScript;

    void Start()
    {
        fadeGo = GameObject.Find("Fade");
        fadeScript = fadeGo.GetComponent<Fade>();
        jsonGO = GameObject.Find("JSONHelper"); //Me aseguro de tener el jsonparseGO
        jsonScript = jsonGO.GetComponent<JsonParse>();

        // The label is the 1-based level number MenuScript wrote. A non-numeric label makes
        // int.Parse throw.
        lvl = int.Parse(gameObject.transform.GetChild(0).GetComponent<Text>().text); //le asigno un numero en cada instancia gracias al nombre que viene en el boton hijo.

    }


    public void LoadLevel() //-> Metodo para cargar niveles
    {
        fadeScript.FadeOutScene();
        StartCoroutine(CambioEscena());
    }

    /// <summary>
    /// Waits one second after the fade starts, then Parse loads SoundMode. lvl - 1 turns the label
    /// into an array index.
    /// </summary>
    IEnumerator CambioEscena()
    {
        yield return new WaitForSeconds(1f);
        jsonScript.Parse(lvl - 1);
    }


}
