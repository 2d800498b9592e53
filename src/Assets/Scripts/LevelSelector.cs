using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; //Para moverme entre escenas

public class LevelSelector : MonoBehaviour
{
    private GameObject gameManager;
    private GameManager gameManagerScript;


    /// <summary>
    /// levelName must be a scene included in the build for LoadScene to find it.
    /// </summary>
    public void Select(string levelName) //Este metodo deja que cargue la escena que se solicita.
    {
        SceneManager.LoadScene(levelName);
    }


    

}
