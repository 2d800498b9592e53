using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using System.Collections;


/// <summary>
/// JsonUtility cannot read a top-level JSON array, so these helpers go through a wrapper object.
/// The wrapper's field name must match the key used in the file.
/// </summary>
public static class JSONHelper
{
    /// <summary>
    /// Expects the array under the key "Items", as in {"Items":[...]}.
    /// </summary>
    public static T[] FromJson<T>(string json)
    {
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
        return wrapper.Items;
    }
    /// <summary>
    /// Same as FromJson, but the array sits under the key "Questions".
    /// </summary>
    public static T[] FromJsonQuestions<T>(string json)
    {
        QuestionsWrapper<T> wrapper = JsonUtility.FromJson<QuestionsWrapper<T>>(json);
        return wrapper.Questions;
    }

    /// <summary>
    /// Writes {"Items":[...]}, which is the shape FromJson reads back.
    /// </summary>
    public static string ToJson<T>(T[] array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return JsonUtility.ToJson(wrapper);
    }

    public static string ToJson<T>(T[] array, bool prettyPrint)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return JsonUtility.ToJson(wrapper, prettyPrint);
    }


    /// <summary>
    /// JsonUtility only handles types marked Serializable, and only their public fields, so both
    /// wrappers and the data classes need the attribute.
    /// </summary>
    [System.Serializable]
    private class Wrapper<T>
    {
        public T[] Items;
    }

    [System.Serializable]
    private class QuestionsWrapper<T>
    {
        public T[] Questions;
    }

}

/// <summary>
/// Field names are the JSON keys of one entry, so renaming a field stops it from loading.
/// </summary>
[System.Serializable] //Clase de donde conseguire los elementos para hacerlo mas data-driven
public class Champion
{
    public int Level;
    public string Name;
    public string SoundFile;
    public string Image;
}

/// <summary>
/// One question entry. Alternatives holds the answer choices, and Correct is a separate string.
/// </summary>
[System.Serializable] //Clase de donde conseguire los elementos para hacerlo mas data-driven
public class Trivia
{
    public string Image;
    public string Question;
    public string[] Alternatives;
    public string Correct;
}

/// <summary>
/// Read straight from the English trivia file without a wrapper, so that file needs a top-level
/// "Questions" number beside its "Items" array.
/// </summary>
[System.Serializable] //Clase de donde conseguire los elementos para hacerlo mas data-driven
public class QuestionNumber
{
    public int Questions;
}

/// <summary>
/// Holds the raw text of every data file. Buttons then parse a single entry on demand and load the
/// matching scene.
/// </summary>
public class JsonParse : MonoBehaviour
{

  
    /// <summary>
    /// The one instance kept across scenes; Awake sets it.
    /// </summary>
    public static JsonParse jsonParse;
   
    [HideInInspector]
    public string pathAudioEN;
    public string pathAudioES;
    public string pathAudioESP;
    public string pathAudioPT;
    public string pathAudioFR;
    public string pathImageEN;
    public string pathImageES;
    public string pathImageFR;
    public string pathTriviaEN;
    public string pathTriviaES;

    public string jsonStringEN;
    public string jsonStringES;
    public string jsonStringESP;
    public string jsonStringPT;
    public string jsonStringFR;

    public string jsonStringImageEN;
    public string jsonStringImageES;
    public string jsonStringImageFR;

    public string jsonStringTriviaEN;
    public string jsonStringTriviaES;

    public int questionsCount;

    private GameObject gameManager;
    private GameManager gameManagerScript;

    /// <summary>
    /// The first instance survives scene loads. A copy created when its scene loads again destroys
    /// itself, so the static keeps pointing at the instance whose strings are loaded.
    /// </summary>
    void Awake()
    {
        if (jsonParse == null) //Si no existe el JSONHelper lo guardo
        {
            jsonParse = this;
            DontDestroyOnLoad(gameObject.transform.gameObject);
        }
        else if (jsonParse != this) //Si ya existe uno se destruye el que intenta crearse.
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Runs as a coroutine because the WebGL branch has to yield while files download.
    /// </summary>
    IEnumerator Start()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, (bool success) => {

        });
        // A GameObject named "GameManager" must exist at this point; Find returns null otherwise,
        // and every Parse method writes through this reference.
        gameManager = GameObject.Find("GameManager");
        gameManagerScript = gameManager.GetComponent<GameManager>();


        // Fixed file names under StreamingAssets; renaming a data file means changing its path
        // here.
        pathAudioEN = Application.streamingAssetsPath + "/championsEN.json"; // -> Path archivo json de audio modo ingles
        pathAudioES = Application.streamingAssetsPath + "/championsES.json"; // -> Path archivo json de audio modo español
        pathAudioESP = Application.streamingAssetsPath + "/championsESP.json";
        pathAudioPT = Application.streamingAssetsPath + "/championsPT.json";
        pathAudioFR = Application.streamingAssetsPath + "/championsFR.json";
        pathImageEN = Application.streamingAssetsPath + "/imageChampionsEN.json"; // -> Path archivo json de imagen modo ingles
        pathImageES = Application.streamingAssetsPath + "/imageChampionsES.json"; // -> Path archivo json de imagen modo español
        pathImageFR = Application.streamingAssetsPath + "/imageChampionsFR.json";
        pathTriviaEN = Application.streamingAssetsPath + "/triviaEN.json"; // -> Path archivo json de trivia en ingles
        pathTriviaES = Application.streamingAssetsPath + "/triviaES.json";

        //Creo los JSON. Si es HTML5 o WebGL tengo que leerlos como WWW
        if (Application.platform == RuntimePlatform.WebGLPlayer)
        {
            // On WebGL, StreamingAssets is reached over HTTP and File cannot read it. Every
            // request starts before any wait, so all ten download together.
            WWW audioFileEN = new WWW(pathAudioEN);
            WWW audioFileES = new WWW(pathAudioES);
            WWW audioFileESP = new WWW(pathAudioESP);
            WWW audioFilePT = new WWW(pathAudioPT);
            WWW audioFileFR = new WWW(pathAudioFR);
            WWW imageFileEN = new WWW(pathImageEN);
            WWW imageFileES = new WWW(pathImageES);
            WWW imageFileFR = new WWW(pathImageFR);
            WWW triviaFileEN = new WWW(pathTriviaEN);
            WWW triviaFileES = new WWW(pathTriviaES);
            // Waiting on each in turn costs nothing extra, since all requests are already running.
            // Until the last one finishes, the jsonString fields are unset and no Parse method
            // should run.
            while (!audioFileEN.isDone) { yield return null; } // -> Me aseguro que se lea todo el archivo
            while (!audioFileES.isDone) { yield return null; }
            while (!audioFileESP.isDone) { yield return null; }
            while (!audioFilePT.isDone) { yield return null; }
            while (!audioFileFR.isDone) { yield return null; }
            while (!imageFileEN.isDone) { yield return null; }
            while (!imageFileES.isDone) { yield return null; }
            while (!imageFileFR.isDone) { yield return null; }
            while (!triviaFileEN.isDone) { yield return null; }
            while (!triviaFileES.isDone) { yield return null; }

            jsonStringEN = audioFileEN.text;    // -> Guardo el contenido del documento en un string
            jsonStringES = audioFileES.text;
            jsonStringESP = audioFileESP.text;
            jsonStringPT = audioFilePT.text;
            jsonStringFR = audioFileFR.text;
            jsonStringImageEN = imageFileEN.text;
            jsonStringImageES = imageFileES.text;
            jsonStringImageFR = imageFileFR.text;
            jsonStringTriviaEN = triviaFileEN.text;
            jsonStringTriviaES = triviaFileES.text;
        }
        else //Si no es WebGL utilizo la forma tradicional.
        {
            // These reads finish inside the first call to Start, before the method returns, since
            // this branch never yields.
            jsonStringEN = File.ReadAllText(pathAudioEN);
            jsonStringES = File.ReadAllText(pathAudioES);
            jsonStringESP = File.ReadAllText(pathAudioESP);
            jsonStringPT = File.ReadAllText(pathAudioPT);
            jsonStringFR = File.ReadAllText(pathAudioFR);
            jsonStringImageEN = File.ReadAllText(pathImageEN);
            jsonStringImageES = File.ReadAllText(pathImageES);
            jsonStringImageFR = File.ReadAllText(pathImageFR);
            jsonStringTriviaEN = File.ReadAllText(pathTriviaEN);
            jsonStringTriviaES = File.ReadAllText(pathTriviaES);


        }

    }

   /// <summary>
   /// championIndex is zero-based, and level buttons pass their label minus one. language must be
   /// en, de, es, es-ES, pt or fr, because the lines after the chain read champions.
   /// </summary>
   public void Parse(int championIndex) //Creo un arreglo en que guardo toda la info de cada campeon.
    {
       
        Champion[] champions = null;

        // German has no audio file of its own and reads the English one.
        if(gameManagerScript.language == "en" || gameManagerScript.language == "de")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringEN); //Guardo en un arreglo la info del JSON.
            gameManagerScript.currentAudio = champions[championIndex].SoundFile; //ese dato me servira a mi para ajustarme al modo de game.
            gameManagerScript.audioCurrentChampion = champions[championIndex].Name;
        }

        else if (gameManagerScript.language == "es")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringES); 
            gameManagerScript.currentAudio = champions[championIndex].SoundFile;
            gameManagerScript.audioCurrentChampion = champions[championIndex].Name;
        }
        else if (gameManagerScript.language == "es-ES")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringESP); 
            gameManagerScript.currentAudio = champions[championIndex].SoundFile;
            gameManagerScript.audioCurrentChampion = champions[championIndex].Name;
        }
        else if (gameManagerScript.language == "pt")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringPT);
            gameManagerScript.currentAudio = champions[championIndex].SoundFile;
            gameManagerScript.audioCurrentChampion = champions[championIndex].Name;
        }
        else if (gameManagerScript.language == "fr")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringFR);
            gameManagerScript.currentAudio = champions[championIndex].SoundFile;
            gameManagerScript.audioCurrentChampion = champions[championIndex].Name;
        }

            // Level comes from the same entry as the name and sound, so all three describe one
            // champion. GameManager is filled and saved before the scene switch.
            gameManagerScript.audioCurrentLevel = champions[championIndex].Level;
            gameManagerScript.GuardarDatosAudio();
            SceneManager.LoadScene("SoundMode");   // -> Cargo el nivel

    } //End of parse

    /// <summary>
    /// Same rules as Parse, applied to the image files: es and es-ES share one file, and pt reads
    /// the English image file.
    /// </summary>
    public void ParseImage(int championIndex) //Creo un arreglo en que guardo toda la info de cada campeon.
    {

        Champion[] champions = null;

        if (gameManagerScript.language == "en" || gameManagerScript.language == "de")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringImageEN);
            gameManagerScript.imageCurrentChampion = champions[championIndex].Name; //ese dato me servira a mi para ajustarme al modo de game.
        }

        else if (gameManagerScript.language == "es" || gameManagerScript.language == "es-ES")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringImageES);
            gameManagerScript.imageCurrentChampion = champions[championIndex].Name;
        }
        else if (gameManagerScript.language == "pt")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringImageEN);
            gameManagerScript.imageCurrentChampion = champions[championIndex].Name;
        }
        else if (gameManagerScript.language == "fr")
        {
            champions = JSONHelper.FromJson<Champion>(jsonStringImageFR);
            gameManagerScript.imageCurrentChampion = champions[championIndex].Name;
        }
        // Level and Image are read after the chain, so each comes from whichever file the branch
        // chose.
        gameManagerScript.imageCurrentLevel = champions[championIndex].Level;
        gameManagerScript.currentImage = champions[championIndex].Image; // -> La imagen del campeon que estaremos looking for
        gameManagerScript.GuardarDatosImage();

            SceneManager.LoadScene("ImageMode");   // -> Cargo el nivel

} //End of parse

    /// <summary>
    /// triviaLevel is a zero-based index into the Items array. Only en and es are handled, and the
    /// lines after the chain need one of them to have run.
    /// </summary>
    public void ParseTrivia(int triviaLevel, string language) //Creo un arreglo en que guardo toda la info de cada trivia.
    {
        
        Trivia[] triviaQuestions = null;

        if (language == "en")
        {
            triviaQuestions = JSONHelper.FromJson<Trivia>(jsonStringTriviaEN);
            gameManagerScript.currentQuestion = triviaQuestions[triviaLevel].Question; //ese dato me servira a mi para ajustarme al modo de game.
            gameManagerScript.correctAlternative = triviaQuestions[triviaLevel].Correct;
            gameManagerScript.triviaAlternatives = triviaQuestions[triviaLevel].Alternatives;
            gameManagerScript.langTrivia = "en";
        } 

        else if (language == "es")
        {
            triviaQuestions = JSONHelper.FromJson<Trivia>(jsonStringTriviaES);
            gameManagerScript.currentQuestion = triviaQuestions[triviaLevel].Question;
            gameManagerScript.correctAlternative = triviaQuestions[triviaLevel].Correct;
            gameManagerScript.triviaAlternatives = triviaQuestions[triviaLevel].Alternatives;
            gameManagerScript.langTrivia = "es";
        }

        gameManagerScript.triviaImage = triviaQuestions[triviaLevel].Image;

        gameManagerScript.GuardarDatosTrivia();
        
        SceneManager.LoadScene("TriviaMode");   // -> Cargo el nivel

    } //End of parse

    /// <summary>
    /// The count comes from the English file for both languages, so the Spanish file needs at least
    /// as many entries.
    /// </summary>
    public void CountQuestions() //Guardo el numero total de preguntas que tengo
    {
        
        QuestionNumber questions = JsonUtility.FromJson<QuestionNumber>(jsonStringTriviaEN);
        questionsCount = questions.Questions;
    }


}
