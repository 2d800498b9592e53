// The host's part, which Unity plays in the real game: it builds what each scene would hold, loads "Menu",
// and passes a player's commands in, one a line: "click NAME" and "show NAME"; the end of input quits.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Each scene name maps to a builder that creates that scene's objects from nothing;
        // TriviaMode gets only a lone menu button, while SoundMode and ImageMode share one builder
        // that differs by its flag.
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["SoundMode"] = () => GameScene(false);
        Engine.scenes["ImageMode"] = () => GameScene(true);
        Engine.scenes["TriviaMode"] = () => MenuButton();
        // LoadScene only records the name as pending, so the Menu objects are built when
        // Engine.RunFrames runs the first frame inside the loop below.
        SceneManager.LoadScene("Menu");
        string scene = "";
        // The first pass uses an empty line, which matches neither command, so it only runs frames
        // and loads Menu; the loop ends when ReadLine returns null at the end of input.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            // Splitting into at most two parts keeps everything after the first space as the name,
            // so a name that contains spaces stays whole.
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "click") Click(words[1]);
            else if (words[0] == "show") Show(words[1]);
            // Frames run after every command, so a scene load or a coroutine started by a click
            // advances before the next line is read.
            Engine.RunFrames();
            // scene starts empty, so the first load prints "scene: Menu"; later a line appears
            // only when the active scene's name changes.
            if (scene != SceneManager.GetActiveScene().name) Console.WriteLine("scene: " + (scene = SceneManager.GetActiveScene().name));
        }
        PlayerPrefs.Save(); // Unity guarda las preferencias al salir
    }

    // Pulsa el primer boton activo e interactuable en los objetos activos con ese nombre o bajo ellos
    static void Click(string name)
    {
        // Ancestors yields the object itself first, so a button on the named object counts as well
        // as any below it; the first match in Engine.Active order wins.
        Button button = Engine.Active().Where(g => Ancestors(g).Any(a => a.name == name))
            .Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled && b.interactable);
        if (button == null) Console.WriteLine("nothing to click: " + name);
        else button.onClick.Invoke();
    }

    /// <summary>
    /// Prints one line per Button, per Text and per Image with a sprite, for every active object at
    /// or under the object GameObject.Find returns, so one object can give up to three lines.
    /// </summary>
    static void Show(string name)
    {
        GameObject target = GameObject.Find(name);
        foreach (GameObject g in Engine.Active().Where(g => Ancestors(g).Contains(target)))
        {
            Button button = g.GetComponent<Button>();
            Text text = g.GetComponent<Text>();
            Image image = g.GetComponent<Image>();
            if (button != null) Console.WriteLine("button " + g.name + (button.enabled && button.interactable ? "" : " (disabled)"));
            if (text != null) Console.WriteLine("text " + g.name + ": " + text.text);
            if (image != null && image.sprite != null) Console.WriteLine("image " + g.name + ": " + image.sprite.name);
        }
    }

    /// <summary>
    /// Walks Transform.parent from the object itself up to its root.
    /// </summary>
    static IEnumerable<GameObject> Ancestors(GameObject g)
    {
        for (Transform t = g.transform; t != null; t = t.parent) yield return t.gameObject;
    }

    /// <summary>
    /// Without a parent the new object is a root of the scene.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    static Text MakeText(string name, GameObject parent, string text = "")
    {
        Text component = Make(name, parent).AddComponent<Text>();
        component.text = text;
        return component;
    }

    static void Menu()
    {
        GameObject manager = Make("GameManager");
        manager.AddComponent<GameManager>();
        manager.AddComponent<Admob>();
        Make("JSONHelper").AddComponent<JsonParse>();
        Localization locale = Make("Localization").AddComponent<Localization>();
        // Each public Text field of Localization gets its own child text object named after the
        // field.
        foreach (FieldInfo field in typeof(Localization).GetFields())
        {
            if (field.FieldType == typeof(Text)) field.SetValue(locale, MakeText(field.Name, locale.gameObject));
            else if (field.FieldType == typeof(string)) field.SetValue(locale, field.Name); // las claves son los nombres de los campos
        }
        GameObject fadeGo = Make("Fade");
        fadeGo.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        Fade fade = fadeGo.AddComponent<Fade>();

        // The level button templates hang under this deactivated Prefabs object, and MenuScript
        // receives them as prefabs.
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        GameObject canvas = Make("Canvas");
        MenuScript menu = canvas.AddComponent<MenuScript>();
        menu.audioLvlGrid = Make("AudioLevels", canvas);
        menu.imageLvlGrid = Make("ImageLevels", canvas);
        menu.levelButtonPrefab = Make("LevelButton", prefabs);
        // The listener is bound to the template's own LevelButtonScript; when the template is
        // copied, UnityEvent.Copy retargets a listener whose target was copied, so each copy calls
        // its own script.
        menu.levelButtonPrefab.AddComponent<Button>().onClick.AddListener(menu.levelButtonPrefab.AddComponent<LevelButtonScript>().LoadLevel);
        MakeText("Level", menu.levelButtonPrefab);
        menu.imageLevelButtonPrefab = Make("ImageLevelButton", prefabs);
        menu.imageLevelButtonPrefab.AddComponent<Button>().onClick.AddListener(menu.imageLevelButtonPrefab.AddComponent<ImageLevelButtonScript>().LoadLevel);
        MakeText("Level", menu.imageLevelButtonPrefab);
        menu.audioProgress = MakeText("AudioProgress", canvas);
        menu.imageProgress = MakeText("ImageProgress", canvas);
        menu.diamonds = MakeText("DiamondCount", canvas);

        // Both trivia buttons share the one Fade and differ only in their listener, LoadLevelEN or
        // LoadLevelES.
        TriviaButtonScript triviaEN = Make("TriviaEN", canvas).AddComponent<TriviaButtonScript>();
        triviaEN.fadeScript = fade;
        triviaEN.gameObject.AddComponent<Button>().onClick.AddListener(triviaEN.LoadLevelEN);
        TriviaButtonScript triviaES = Make("TriviaES", canvas).AddComponent<TriviaButtonScript>();
        triviaES.fadeScript = fade;
        triviaES.gameObject.AddComponent<Button>().onClick.AddListener(triviaES.LoadLevelES);
    }

    // SoundMode o ImageMode: las dos mecanicas tienen los mismos campos
    static void GameScene(bool image)
    {
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        GameObject canvas = Make("Canvas");
        // dynamic lets one body set same-named fields on either mechanic type, and the cast gives
        // the conditional a common type; a field that is absent on one type would only fail at run
        // time.
        dynamic mechanic = image ? (MonoBehaviour)canvas.AddComponent<GameMechanicImage>() : canvas.AddComponent<GameMechanicAudio>();
        mechanic.lvlText = MakeText("Level", canvas);
        mechanic.wordGroup = Make("WordPanel", canvas).AddComponent<GridLayoutGroup>();
        mechanic.letterGroup = Make("LetterPanel", canvas).AddComponent<GridLayoutGroup>();

        GameObject holder = Make("Letter", prefabs);
        GameObject letter = Make("LetterButton", holder);
        letter.AddComponent<Image>();
        // The template is the Letter holder, and its clickable child calls PosicionarLetra on its
        // own LetterButton.
        letter.AddComponent<Button>().onClick.AddListener(letter.AddComponent<LetterButton>().PosicionarLetra);
        MakeText("Letter", letter);
        mechanic.letterPlaceholderPrefab = holder;
        // A word placeholder is a text that shows "_".
        mechanic.wordPlaceholderPrefab = MakeText("Placeholder", prefabs, "_").gameObject;

        GameObject winPanel = Make("WinPanel", canvas);
        mechanic.winPanel = winPanel;
        mechanic.correctText = MakeText("Correct", winPanel);
        mechanic.championText = MakeText("Champion", winPanel);
        mechanic.finalChampionText = MakeText("FinalChampion", winPanel);
        mechanic.plusDiamondText = MakeText("PlusDiamond", winPanel, "+1");
        mechanic.congratsText = Make("Congrats", winPanel);
        // Congrats starts hidden inside the win panel, and the panel itself is hidden once all its
        // children exist.
        mechanic.congratsText.SetActive(false);
        Text finishText = MakeText("Finish", mechanic.congratsText);
        // Besides finishSplash and finishQuote and the extra objects further down, this is the
        // only field in which the image and sound mechanics differ.
        if (image) mechanic.finishSplashText = finishText;
        else mechanic.finishQuoteText = finishText;
        mechanic.nextButton = Make("NextButton", winPanel);
        ((GameObject)mechanic.nextButton).AddComponent<Button>().onClick.AddListener(() => mechanic.CargarSiguienteNivel());
        mechanic.nextText = MakeText("Text", mechanic.nextButton);
        winPanel.SetActive(false);

        // Each string is set to its own field name, which matches how Menu fills Localization,
        // where the keys are the field names.
        mechanic.correct = "correct";
        mechanic.nextButtonText = "nextButtonText";
        mechanic.menuButton = "menuButton";
        mechanic.finalChampion = "finalChampion";
        if (image) mechanic.finishSplash = "finishSplash";
        else mechanic.finishQuote = "finishQuote";

        GameObject hint = Make("HintButton", canvas);
        hint.AddComponent<Image>();
        hint.AddComponent<Button>().onClick.AddListener(() => mechanic.ShowLetter());
        if (image) Make("ChampionImage", canvas).AddComponent<Image>();
        else
        {
            GameObject audio = Make("AudioButton", canvas);
            // No clip is assigned here, so a click makes the AudioSource print "playing nothing".
            audio.AddComponent<Button>().onClick.AddListener(audio.AddComponent<AudioSource>().Play);
        }
        mechanic.menuText = MenuButton();
    }

    /// <summary>
    /// The button is a root of its own rather than a child of Canvas; a click asks LevelSelector
    /// for "Menu", and the returned label lets a mechanic set menuText.
    /// </summary>
    static Text MenuButton()
    {
        GameObject menuButton = Make("MenuButton");
        LevelSelector selector = menuButton.AddComponent<LevelSelector>();
        menuButton.AddComponent<Button>().onClick.AddListener(() => selector.Select("Menu"));
        return MakeText("Text", menuButton);
    }
}
