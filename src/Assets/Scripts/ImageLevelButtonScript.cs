using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ImageLevelButtonScript : MonoBehaviour
{
    private GameObject jsonGO;
    private JsonParse jsonScript;
    public int lvl;
    private void Start()
    {
        jsonGO = GameObject.Find("JSONHelper");
        jsonScript = jsonGO.GetComponent<JsonParse>();
        // int.Parse throws if the label is not a plain integer.
        lvl = int.Parse(gameObject.transform.GetChild(0).GetComponent<Text>().text); //Obtiene el levelLabel que esta como child en los botones de inicio

    }

    public void LoadLevel()
    {
        // For example, the button labelled 1 passes 0, and level 1 loads.
        jsonScript.ParseImage(lvl-1); //Se le entrega el nivel como lo que ya fue completado, por lo que en vez jugar el nivel que se le dio al boton, se jugara el siguiente (+1)
    }
}
