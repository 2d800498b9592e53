using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TriviaButtonScript : MonoBehaviour {

    GameObject jsonGO; //me permite encontrar el gameObject que contiene el jsonParse
    JsonParse jsonScript;//Para modificar cosas del scriptJsonParse.
    int lvl; //Mediante este numero le ire diciendo que nivel es el seleccionado.
    public Fade fadeScript;

    public GameObject connection;
    public GameObject noConnection;
    public GameObject warningText;
    bool internetChecked;
    public GameObject lockedLevel; //Si el nivel esta bloqueado por adicion de preguntas, aparecera este aviso.

    GameObject gameManager;
    GameManager gameManagerScript;

    private int levelA;
    private int levelB;


    // Use this for initialization
    void Start()
    {
        jsonGO = GameObject.Find("JSONHelper"); //Me aseguro de tener el jsonparseGO
        jsonScript = jsonGO.GetComponent<JsonParse>();

        gameManager = GameObject.Find("GameManager"); //Me entrega el game object
        gameManagerScript = gameManager.GetComponent<GameManager>(); //Me entrega el script asignado al game object

    }

    /// <summary>
    /// The codes "es" and "en" must match the branches in ParseTrivia.
    /// </summary>
    public void LoadLevelES() //-> Metodo para cargar niveles
    {
        fadeScript.FadeOutScene();     
        StartCoroutine(CambioEscena("es"));
    }

    public void LoadLevelEN() //-> Metodo para cargar niveles
    {
        fadeScript.FadeOutScene();
        StartCoroutine(CambioEscena("en"));
    }


    /// <summary>
    /// Questions are counted first, so the random index comes from the English file's total. The
    /// one-second wait lets the fade run before ParseTrivia loads TriviaMode.
    /// </summary>
    IEnumerator CambioEscena(string language)
    {

        jsonScript.CountQuestions();

        int randomLevel = Random.Range(0, jsonScript.questionsCount - 1);

        yield return new WaitForSeconds(1f);
        jsonScript.ParseTrivia(randomLevel, language);

    }
}
