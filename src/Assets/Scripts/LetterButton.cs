using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// WordPanel starts with one bar per letter of the name. Placed letters are inserted in front of
/// the bars, so its child count is bars plus placed letters.
/// </summary>
public class LetterButton : MonoBehaviour
{
    public GameObject wordPanel;
    public GameObject letterPanel;
    public Button buttonComp;

    public int taggedItems;
    private bool finalWord;  //Variable que me indica si se ha creado la palabra final.
    private string finalText; //Variable en donde guardo la palabra final.
    public int index; //Donde poner la palabra final en el padre.
    public Transform parent;

    public GameObject gameMechanicGo;
    public GameMechanicAudio gameMechanicScript;
    public GameMechanicImage imageGameMechanicScript;

    // Use this for initialization
    void Start()
    {
        gameMechanicGo = GameObject.Find("Canvas");
        gameMechanicScript = gameMechanicGo.GetComponent<GameMechanicAudio>();
        imageGameMechanicScript = gameMechanicGo.GetComponent<GameMechanicImage>();
        wordPanel = GameObject.Find("WordPanel");
        letterPanel = GameObject.Find("LetterPanel");
        // At this point WordPanel holds only the bars, so index is the word length N.
        index = wordPanel.transform.childCount;
        buttonComp = GetComponent<Button>();
        parent = gameObject.transform.parent;
    }

    //Este metodo se activa cuando hay un click encima de cualquiera de estos botones.
    public void PosicionarLetra()
    {
        // Clicked while in the word: the letter returns to the parent it had at Start.
        if (wordPanel.gameObject.transform == transform.parent) //Si la letra hace parte del Panel de palabra
        {
            transform.position = parent.position; //Se posiciona de vuelta en el panel de letras
            transform.tag = "Untagged"; //Se le quita el tag de PlacedLetter
            transform.SetSiblingIndex(taggedItems+1);
            taggedItems = GameObject.FindGameObjectsWithTag("PlacedLetter").Length; //Se actualiza el indice de letras taggeadas.
            transform.SetParent(parent); //Se retira de la palabra la letra
            // After removal, childCount is N + k - 1 and taggedItems is k - 1, so index is N
            // again. With 5 bars and the only letter removed, GetChild(4) is the bar that letter
            // had hidden.
            index = wordPanel.transform.childCount- taggedItems;
            wordPanel.transform.GetChild(index-1).gameObject.SetActive(true);  //vuelve a aparecer la barrita donde iria la letra.
            finalWord = false;
        }


        else
        {
            // childCount is N plus the placed letters. With N = 5, placing is allowed while
            // childCount is 5 to 9, that is, until five letters are in.
            if (wordPanel.transform.childCount <= (2 * index)-1) //El largo de la palabra crece por cada letra movida. Si es mayor quiere decir que ya no se puede añadir mas letras.
            {
                transform.tag = "PlacedLetter"; // Se le asigna un tag para saber cuales estan llenas.
                taggedItems = GameObject.FindGameObjectsWithTag("PlacedLetter").Length; //Se actualiza el indice de letras taggeadas.
                transform.SetParent(wordPanel.transform); //Se mueve la letra a la palabra
                // Placed letters sit in front of the bars in placement order, so TransformarChars
                // can read the word from the first children.
                transform.SetSiblingIndex(taggedItems -1);
                // With k letters in front, child N is bar N - k counting from zero. For N = 5 the
                // first letter hides bar 4 and the second hides bar 3.
                wordPanel.transform.GetChild(index).gameObject.SetActive(false); //La barrita en donde iria la letra deberia desaparecer.     
            }

       }
    }

    void Update()
    {
        if (SceneManager.GetActiveScene().name == "SoundMode") //Con este metodo me aseguro de identificar en que modo estoy jugado
        {
            // Only the button that placed the last of N letters matches here. For N = 5: 10
            // children minus its taggedItems of 5 equals the 5 tagged letters.
            if (GameObject.FindGameObjectsWithTag("PlacedLetter").Length == (wordPanel.transform.childCount - taggedItems)) //Me aseguro de que todas las letras esten en el panel palabra.
            {
                // finalWord stops the answer from being checked every frame; removing this letter
                // clears it.
                if (finalWord == false)
                {
                    index = gameMechanicScript.championName.Length; //La palabra final va a tener un largo especifico. Dependiendo de eso(Nombre campeon) spawnea en la posicion del panel especificada.
                    TransformarChars();
                    gameMechanicScript.finalInputText = finalText;
                    gameMechanicScript.RevisarNombre();
                    finalWord = true;
                }
            }

        }

        else if (SceneManager.GetActiveScene().name == "ImageMode") //Verifico que estoy en el modo imagen
        {
            if (GameObject.FindGameObjectsWithTag("PlacedLetter").Length == (wordPanel.transform.childCount - taggedItems)) //Me aseguro de que todas las letras esten en el panel palabra.
            {
                if (finalWord == false)
                {
                    index = imageGameMechanicScript.championName.Length; //La palabra final va a tener un largo especifico. Dependiendo de eso(Nombre campeon) spawnea en la posicion del panel especificada.

                    TransformarChars();

                    imageGameMechanicScript.finalInputText = finalText;
                    imageGameMechanicScript.RevisarNombre();
                    finalWord = true;
                }
            }

        }
    }



    public void TransformarChars() //Toma los caracteres de la lista y la convierte en string
    {
        // Starting from null is fine, because C# string concatenation treats null as empty.
        finalText = null;

        // Reads the first index children, which are the placed letters, each through the Text on
        // its own first child.
        for (int i = 0; i <= (index - 1); i++)
        {
            finalText += wordPanel.transform.GetChild(i).GetChild(0).GetComponent<Text>().text;
           
        }
    }

}
