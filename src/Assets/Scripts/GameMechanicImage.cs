using UnityEngine;
using UnityEngine.UI;

using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using SmartLocalization;

/// <summary>
/// This drives one image-guess level. It reads the champion and sprite from GameManager, builds
/// answer slots and a 14-button letter pool, and checks the typed answer.
/// </summary>
public class GameMechanicImage : MonoBehaviour
{
    private int level;
    private string imagePath;
    public string championName;
    public int index;
    public int letterIndex;
    private int numberOfLetters;
    public string finalInputText;
    private char[] championCharArray;
    private char[] shuffledChampionArray;
    private GameObject[] championLetter;
    private GameObject imageButton;
    private Image imageButtonComp;
    public Text lvlText;
    public GameObject winPanel;
    public GameObject congratsText;
    public Text championText;
    public GameObject nextButton;
    public GameObject letterPlaceholderPrefab;
    public GameObject wordPlaceholderPrefab;
    public GridLayoutGroup wordGroup;
    public GridLayoutGroup letterGroup;
    private int taggedItems;
    private GameObject hintLetter1;
    private GameObject hintButton;
    private GameObject gameManager;
    private GameManager gameManagerScript;
    private GameObject jsonGO;
    private JsonParse jsonScript;

    //Textos
    public string correct;
    public string nextButtonText;
    public string menuButton;
    public string finalChampion;
    public string finishSplash;
    public Text correctText;
    public Text nextText;
    public Text menuText;
    public Text finalChampionText;
    public Text finishSplashText;

    public Text plusDiamondText;
    private Admob admobScript;

    /// <summary>
    /// Order matters. CargarDatosImage must run before the champion, level and sprite path are
    /// read. CargarIdioma must run before RefreshLanguage, which appends championName.
    /// </summary>
    private void Start()
    {
        jsonGO = GameObject.Find("JSONHelper");
        jsonScript = jsonGO.GetComponent<JsonParse>();
        gameManager = GameObject.Find("GameManager");
        admobScript = gameManager.GetComponent<Admob>();
        gameManagerScript = gameManager.GetComponent<GameManager>();
        gameManagerScript.CargarDatosImage();
        // CargarSiguienteNivel increments this counter. Only a value of exactly 5 shows the
        // interstitial, and the counter then restarts at 0.
        if(gameManagerScript.partidasJugadasImage == 5)
        {
            admobScript.showInterstitial();
            gameManagerScript.partidasJugadasImage = 0;
        }
        championName = gameManagerScript.imageCurrentChampion;
        level = gameManagerScript.imageCurrentLevel;
        imagePath = gameManagerScript.currentImage;
        numberOfLetters = championName.Length;


        championCharArray = championName.ToCharArray();
        // shuffle overwrites its input, so it gets a clone. championCharArray stays in order for
        // the first-letter hint.
        shuffledChampionArray = shuffle((char[])championCharArray.Clone());
        lvlText.text = level.ToString();
        championText.text = "The champion was " + championName + ".";
        imageButton = GameObject.Find("ChampionImage");
        imageButtonComp = imageButton.GetComponent<Image>();
        // This is null when no sprite exists at imagePath.
        imageButtonComp.sprite = (Sprite)Resources.Load(imagePath, typeof(Sprite));
        hintButton = GameObject.Find("HintButton");
        gameManagerScript.CargarIdioma();
        RefreshLanguage();
        GeneratePlaceholders();
        GenerateChampionLetter();
        GenerateRandomLetter();
        // This needs at least 14 letterGroup children. For a name of up to 14 letters the
        // generators add exactly 14, e.g. 6 letters plus 13 - 6 + 1 = 8 random ones. Range(0, 13)
        // never targets index 13.
        for (int i = 0; i <= 13; i++)
        {
            int siblingIndex = UnityEngine.Random.Range(0, 13); 
            letterGroup.transform.GetChild(i).SetSiblingIndex(siblingIndex); //Desordena todas las letras, tanto las del campeon como las random

        }
        // This equals numberOfLetters when the group starts empty. PosicionarPista hides the
        // placeholder at this index.
        index = wordGroup.transform.childCount; //Setea el index como la cantidad de hijos que hay en el word group
        // Random letters keep the prefab clone name, so only champion buttons match. Repeated
        // letters are interchangeable.
        hintLetter1 = GameObject.Find(championCharArray[0].ToString()).transform.GetChild(0).gameObject; //Obtiene la primera letra del campeon, sin importar que tan revuelto este.
    
    }
    public void GeneratePlaceholders() //Genera los espacios vacios en el word area dependiendo del largo del nombre
    {
        for (int i = 0; i < numberOfLetters; i++) 
        {
            GameObject go = Instantiate(wordPlaceholderPrefab);
            go.transform.SetParent(wordGroup.transform);
            go.transform.localScale = Vector2.one;
            // Slots are named "0" to n-1.
            go.transform.name = i.ToString();

        }
    }
    private void GenerateRandomLetter() //Instancia las letras que no son parte del nombre, las letras random.
    {
        int extraLetters = 13 - numberOfLetters;
        // Inclusive bound: this adds 14 - numberOfLetters letters, and none for names of 14 or
        // more.
        for (int i = 0; i<= extraLetters; i++)
        {
            // The maximum is excluded, so codes run from 65 to 90, uppercase A to Z, and may
            // repeat champion letters.
            char randomChar = (char)UnityEngine.Random.Range(65, 65 + 26);
            string text = randomChar.ToString();
            GameObject go = Instantiate(letterPlaceholderPrefab);
            go.transform.SetParent(letterGroup.transform);
            go.transform.localScale = Vector2.one;
            go.tag = "RandomLetter";
            Text btnText = go.transform.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            btnText.text = text;
        }
    }
    private void GenerateChampionLetter() //Instancia las letras que si son parte del nombre del campeon.
    {
        for(int i = 0; i < numberOfLetters; i++)
        {
            char letter = shuffledChampionArray[i];
            string text = letter.ToString();
            GameObject go = Instantiate(letterPlaceholderPrefab);
            go.transform.SetParent(letterGroup.transform);
            go.transform.localScale = Vector2.one;
            go.tag = "ChampionLetter";
            // The name equals the letter so Start can locate the hint with GameObject.Find.
            go.name = letter.ToString();
            Text goText = go.transform.GetChild(0).transform.GetChild(0).GetComponent<Text>();
            goText.text = text;
        }

    }

    public void RevisarNombre() //Revisa si el nombre que el jugador ingreso es correcto
    {
        // An exact, case-sensitive match is required. A wrong answer does nothing.
        if (championName == finalInputText)
        {
            winPanel.SetActive(true);
            // Reward and progress are granted only when clearing the highest unlocked level.
            if (level == gameManagerScript.imageLevelReached)
            {
                gameManagerScript.imageLevelReached++;
                gameManagerScript.diamonds++;
                gameManagerScript.GuardarDiamantes();
            }
            else
            {
                plusDiamondText.text = "You already have played this level.";
            }

            // This saves on every win, including replays.
            gameManagerScript.GuardarDatosImage();
            if (gameManagerScript.imageCurrentLevel == 68) //Consigue logro 68
            {
                Social.ReportProgress("ACHIEVEMENT_ID_IMAGE_68", 100.0, (bool success) => { });
            }
            // Level 136 acts as the last image level, so the next button is hidden once it is
            // cleared.
            if (gameManagerScript.imageCurrentLevel == 136 && gameManagerScript.imageLevelReached > 136) //Consigue logro 136
            {
                Social.ReportProgress("ACHIEVEMENT_ID_IMAGE_136", 100.0, (bool success) => { });
                nextButton.SetActive(false);
                congratsText.SetActive(true);
                gameManagerScript.RevisarLogros();
            }

            // The score is the highest unlocked level.
            Social.ReportScore(gameManagerScript.imageLevelReached, "LEADERBOARD_ID_IMAGE", (bool success) => { }); //Reporta el score
        }
    }
    public void PosicionarPista(GameObject hint) //Llena el espacio correspondiente al ser llamado (Se le da a la primera letra del campeon, normalmente la A para ser mas visual)
    {
        Transform p = null;
        // The letters are counted before the hint is retagged, so the hint isn't included.
        GameObject[] placedLetters = GameObject.FindGameObjectsWithTag("PlacedLetter");
        hint.gameObject.transform.tag = "PlacedLetter";
        hint.gameObject.transform.SetParent(wordGroup.transform);
        hint.gameObject.transform.SetSiblingIndex(0);

        if (placedLetters.Length == championName.Length) //Si se llenaron todos los espacios, se tienen que mover las letras para hacer espacio a la pista, y la ultima letra del campeon se tiene que borrar.
        {
            // The child at position Length - 1 goes back to the parent stored on its LetterButton
            // and is untagged.
            index = placedLetters.Length - 1;
            p = wordGroup.transform.GetChild(index).GetComponent<LetterButton>().parent;
            wordGroup.transform.GetChild(index).position = p.position;
            wordGroup.transform.GetChild(index).tag = "Untagged";
            wordGroup.transform.GetChild(index).transform.SetParent(p);
        }
        else if (placedLetters.Length < championName.Length) //Si quedo un lugar faltando, se le borra el siguiente espacio.
        {
            // If more letters are tagged than the name length, neither branch runs.
            wordGroup.transform.GetChild(index).gameObject.SetActive(false);
        }

        hint.gameObject.GetComponent<Button>().enabled = false;
        hint.gameObject.GetComponent<Image>().color = new Color32(177, 255, 82, 255);
        hintButton.gameObject.GetComponent<Image>().color = new Color32(158, 158, 158, 163);
        // The hint stays locked until the scene reloads, giving one hint per level load.
        hintButton.gameObject.GetComponent<Button>().interactable = false;
    }
    public void CargarSiguienteNivel()
    {
        gameManagerScript.partidasJugadasImage++;
        jsonScript.ParseImage(level); //Se le entrega el nivel que ya paso, por lo que se cargara el siguiente
    }
    

    public void ShowLetter()
    {
        PosicionarPista(hintLetter1);
    }
    public void RefreshLanguage()
    {
        nextText.text = LanguageManager.Instance.GetTextValue(nextButtonText);
        menuText.text = LanguageManager.Instance.GetTextValue(menuButton);
        finalChampionText.text = LanguageManager.Instance.GetTextValue(finalChampion) + championName;
        finishSplashText.text = LanguageManager.Instance.GetTextValue(finishSplash);
        correctText.text = LanguageManager.Instance.GetTextValue(correct);
    }
    /// <summary>
    /// Each pass moves a random remaining element into the result's last free slot and fills the
    /// hole with the last remaining element. The input array is overwritten. For i = 4, Next(1, 5)
    /// - 1 gives 0 to 3.
    /// </summary>
    private char[] shuffle(char[] charArray) //Solo es para revolver el orden de las letras del campeon, es solo estetico
    {
        char[] cloneArray = new char[charArray.Length];
        int randomIndex;
        System.Random randomizer = new System.Random();

        for (int i = charArray.Length; i >= 1; i--)
        {
            randomIndex = randomizer.Next(1, i + 1) - 1;
            cloneArray[i - 1] = charArray[randomIndex];
            charArray[randomIndex] = charArray[i - 1];
        }
        return cloneArray;

    }

}
