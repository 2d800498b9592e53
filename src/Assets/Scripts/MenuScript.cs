using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the level grids for both modes, locks levels past the one reached, and shows progress and
/// diamonds.
/// </summary>
public class MenuScript : MonoBehaviour
{

    GameObject gameManagerGO;
    GameManager gameManagerScript;

    //Esto es para los niveles
    private int audioLevelIndex; //Me obtiene la ultima escena desbloqueada.

    private int imageLevelIndex; //Me obtiene la ultima escena desbloqueada.

    public GameObject levelButtonPrefab; //Me permite hacer un GameObject con un prefab
    public GameObject imageLevelButtonPrefab; //Me permite hacer un GameObject con un prefab
    public GameObject audioLvlGrid; // -> Trabajando con paneles de botones

    public GameObject imageLvlGrid;
    public int audioPercentage; //Progreso modo audio
    public int imagePercentage; //Progreso modo imagen
    public Text audioProgress; //Texto que mostrara porcentaje de sound mode
    public Text imageProgress; //Texto que mostrara porcentaje de image mode
    public Text diamonds; //Texto que mostrara la cantidad de diamantes


    // Use this for initialization
    void Start()
    {
        gameManagerGO = GameObject.Find("GameManager"); //Me entrega el game object
        gameManagerScript = gameManagerGO.GetComponent<GameManager>(); //Me entrega el script asignado al game object

        gameManagerScript.CargarDatosImage();
        gameManagerScript.CargarDatosAudio();

        audioLevelIndex = gameManagerScript.audioLevelReached + 1; // Info nivel desbloqueado
        imageLevelIndex = gameManagerScript.imageLevelReached + 1; // Info nivel desbloqueado

        // 136 and 138 are the level counts. They also bound the lock loops and divide the
        // percentages, so change every use together.
        for (int i = 1; i < 136 + 1; i++) //Creo todos los botones que representaran niveles en Sound Mode
        {
            GameObject level = Instantiate(levelButtonPrefab);
            level.transform.SetParent(audioLvlGrid.transform);
            // LevelButtonScript parses this label into its level number.
            level.transform.GetChild(0).GetComponent<Text>().text = i.ToString(); //Agrego el texto del botn hijo para determinar el lvl en el hijo
            // SetParent keeps the world transform by default, which changes local scale under a
            // scaled canvas; this resets it.
            level.transform.localScale = Vector2.one; //Se vuelve de la escala original.
            // Unique names let the lock loops find each button with GameObject.Find.
            level.transform.name = "A" + i.ToString(); //Llamo a cada instancia de forma unica
        }

        for (int i = 1; i < 138 + 1; i++) //Creo todos los botones que representaran niveles en Image Mode
        {
            GameObject level = Instantiate(imageLevelButtonPrefab);
            level.transform.SetParent(imageLvlGrid.transform);
            level.transform.GetChild(0).GetComponent<Text>().text = i.ToString(); //Agrego el texto del botn hijo para determinar el lvl en el hijo
            level.transform.localScale = Vector2.one; //Se vuelve de la escala original.
            level.transform.name = "I" + i.ToString(); //Llamo a cada instancia de forma unica
        }

        // Locks every button from reached + 1 upward. For example, with 3 reached, levels 1 to 3
        // stay interactive.
        for (int i = audioLevelIndex; i < 136 + 1; i++) //Desactivo interaccion con botones sin desbloquear
        {
            GameObject.Find("A"+(i.ToString())).GetComponent<Button>().interactable = false;        
        }

        for (int i = imageLevelIndex; i < 138 + 1; i++) //Desactivo interaccion con botones sin desbloquear
        {
            GameObject.Find("I" + (i.ToString())).GetComponent<Button>().interactable = false;
        }

        // Integer division truncates: 68 reached gives 6800 / 136 = 50%, and 67 gives 49%.
        audioPercentage = (audioLevelIndex-1) * 100 / 136; //Convierte la cantdidad de niveles desbloqueados en el porcentaje de sound mode
        audioProgress.text = audioPercentage.ToString() + "%"; //Actualiza el texto del porcentaje de sound mode

        imagePercentage = (imageLevelIndex -1) * 100 / 138; //Convierte la cantdidad de niveles desbloqueados en el porcentaje de image mode
        imageProgress.text = imagePercentage.ToString() + "%"; //Actualiza el texto del porcentaje de image mode

        diamonds.text = gameManagerScript.diamonds.ToString(); //Actualiza el texto de la cantidad de diamantes
    }
}
