/*
 * Holds game-wide state for the audio, splash art and trivia modes, the diamond balance, the
 * trivia record and the chosen language in one object that survives scene loads, and copies that
 * state to and from PlayerPrefs. Awake keeps a single instance and sets up Play Games. Start
 * resets per-session counters, restores the language and diamonds, and signs the player in. Mode
 * scripts find this object by name, call a Cargar method before reading its fields and a Guardar
 * method after changing them. RevisarLogros reports the combined achievement once both level modes
 * are finished.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using SmartLocalization;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; later copies destroy themselves, so it points at the
    /// surviving object.
    /// </summary>
    public static GameManager gameManager;
    public string audioCurrentChampion;
    public int audioCurrentLevel;
    [Header("Quote")]
    public int audioLevelReached = 1;
    public string currentAudio;
    [HideInInspector]
    public int partidasJugadasAudio;
    public string imageCurrentChampion;
    public int imageCurrentLevel;
    [Space]
    [Header("Splash Art")]
    public int imageLevelReached = 1;
    public string currentImage;
    [HideInInspector]
    public int partidasJugadasImage;
    [Space]
    [Header("Trivia")]
    public string currentQuestion;
    public string triviaImage;
    public int currentLevelTrivia;
    public int recordTrivia;
    public string langTrivia;
    public int numberOfQuestions;
    [HideInInspector]
    public string[] triviaAlternatives;
    public string correctAlternative;
    [Space]
    [Header("Diamantes")]
    public int diamonds;
    public int diamondsEarned;
    public bool internetChecked;
    [Space]
    [Header("Localizacion")]
    public Text languageNow;
    public GameObject languagePanel;
    public GameObject localeGO;
    public Localization localeScript;
    public string language;
    private void Awake()
    {
        if(gameManager == null)
        {
            gameManager = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if(gameManager != this)
        {
            // Execution continues after Destroy, so the Play Games setup below runs for every
            // instance that wakes.
            Destroy(this.gameObject);
        }

        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
    }
    private void Start()
    {
        internetChecked = false;
        partidasJugadasImage = 0;
        partidasJugadasAudio = 0;
        currentLevelTrivia = 1;
        triviaAlternatives = new string[4];
        // The scene must contain an object named Localization with this component, and the lookup
        // must come before IdiomaDefault, which calls Refresh on it.
        localeGO = GameObject.Find("Localization");
        localeScript = localeGO.GetComponent<Localization>();       
        // On first launch no language key exists, so one is chosen and stored; later launches
        // reuse the stored code.
        if (!PlayerPrefs.HasKey("languageSelected"))
        {
            IdiomaDefault();
        }
        else
        {
            CargarIdioma();
        }
        
        CargarDiamantes();

        ((PlayGamesPlatform)Social.Active).Authenticate((bool success) => { }, true);
        
        if(!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate((bool success) => { });
        }
        
        
    }
    public void GuardarDatosAudio()
    {
        PlayerPrefs.SetString("audioCurrentChampion", audioCurrentChampion);
        PlayerPrefs.SetInt("audioCurrentLevel", audioCurrentLevel);
        PlayerPrefs.SetString("currentAudio", currentAudio);
        PlayerPrefs.SetInt("audioLevelReached", audioLevelReached);
        PlayerPrefs.Save();
    }
    public void GuardarDatosImage()
    {
        PlayerPrefs.SetString("imageCurrentChampion", imageCurrentChampion);
        PlayerPrefs.SetInt("imageCurrentLevel", imageCurrentLevel);
        PlayerPrefs.SetString("currentImage", currentImage);
        PlayerPrefs.SetInt("imageLevelReached", imageLevelReached);
        PlayerPrefs.Save();
    }
    public void GuardarDatosTrivia()
    {
        PlayerPrefs.SetString("currentQuestion", currentQuestion);
        PlayerPrefs.SetString("correctAlternative", correctAlternative);
        PlayerPrefs.SetString("firstQuestion", triviaAlternatives[0]);
        PlayerPrefs.SetString("secondQuestion", triviaAlternatives[1]);
        PlayerPrefs.SetString("thirdQuestion", triviaAlternatives[2]);
        PlayerPrefs.SetString("fourthQuestion", triviaAlternatives[3]);
        PlayerPrefs.SetString("triviaImage", triviaImage);
        PlayerPrefs.Save();
    }
    public void CargarDatosAudio()
    {
        audioCurrentChampion = PlayerPrefs.GetString("audioCurrentChampion");
        // Levels default to 1 when nothing is saved, so a new player starts on level 1 with only
        // level 1 unlocked.
        audioCurrentLevel = PlayerPrefs.GetInt("audioCurrentLevel", 1);
        currentAudio = PlayerPrefs.GetString("currentAudio");
        audioLevelReached = PlayerPrefs.GetInt("audioLevelReached", 1);
    }
    public void CargarDatosImage()
    {
        imageCurrentChampion = PlayerPrefs.GetString("imageCurrentChampion");
        imageCurrentLevel = PlayerPrefs.GetInt("imageCurrentLevel", 1);
        currentImage = PlayerPrefs.GetString("currentImage");
        imageLevelReached = PlayerPrefs.GetInt("imageLevelReached", 1);
    }
    public void CargarDatosTrivia()
    {
        currentQuestion = PlayerPrefs.GetString("currentQuestion");
        correctAlternative = PlayerPrefs.GetString("correctAlternative");
        triviaAlternatives[0] = PlayerPrefs.GetString("firstQuestion");
        triviaAlternatives[1] = PlayerPrefs.GetString("secondQuestion");
        triviaAlternatives[2] = PlayerPrefs.GetString("thirdQuestion");
        triviaAlternatives[3] = PlayerPrefs.GetString("fourthQuestion");
        // This key is written by GuardarDiamantes, not by GuardarDatosTrivia.
        recordTrivia = PlayerPrefs.GetInt("record");
        triviaImage = PlayerPrefs.GetString("triviaImage");
    }
    public void CargarIdioma()
    {
        language = PlayerPrefs.GetString("languageSelected");
        LanguageManager.Instance.ChangeLanguage(language);
    }
    public void CargarDiamantes()
    {
        // Missing keys read as 0, so a new player starts with no diamonds and no record.
        diamonds =PlayerPrefs.GetInt("diamonds");
        recordTrivia = PlayerPrefs.GetInt("record"); //records
    }
    /// <summary>
    /// Writes without calling PlayerPrefs.Save; in the win flow GuardarDatosAudio or
    /// GuardarDatosImage runs next and its Save flushes these values too.
    /// </summary>
    public void GuardarDiamantes()
    {
        PlayerPrefs.SetInt("diamonds",diamonds);
        PlayerPrefs.SetInt("record", recordTrivia);

    }
    public void IdiomaDefault()
    {
        SmartCultureInfo systemLanguageCultureInfo = LanguageManager.Instance.GetDeviceCultureIfSupported();
        if (systemLanguageCultureInfo != null) //Busca el lenguaje del sistema, si esta en la lista de soportado, genera la cultura correspondiente
        {
            LanguageManager.Instance.ChangeLanguage(systemLanguageCultureInfo);
            PlayerPrefs.SetString("languageSelected", LanguageManager.Instance.GetSupportedSystemLanguageCode());
            GuardarIdioma();
            localeScript.Refresh();
        }
        else //Si no esta soportado, el lenguaje se seteara automaticamente como English
        {
            LanguageManager.Instance.ChangeLanguage("en");
            PlayerPrefs.SetString("languageSelected", "en");
            GuardarIdioma();
            localeScript.Refresh();
        }
    }
    public void GuardarIdioma()
    {
        // Reads the stored key back into the field; IdiomaDefault writes the key first and then
        // calls this so both agree.
        language = PlayerPrefs.GetString("languageSelected");
    }
    public void RevisarLogros()
    {
        // Each threshold is the last level of its mode (136 for splash art, 134 for audio), so
        // being above both means both modes were finished.
        if(imageLevelReached > 136 && audioLevelReached > 134) 
        {
            Social.ReportProgress("ACHIEVEMENT_ID_ALL_LEVELS",100.0,(bool success) => { });
        }
    }

}
