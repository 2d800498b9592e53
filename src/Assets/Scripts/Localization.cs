/*
 * Shows the menu's text in the current language. Each string field holds a lookup key, and each
 * Text field is a label that gets the value for its key. Start gets the GameManager, stores its
 * language, calls its CargarIdioma, and only then runs Refresh. Refresh sets every label by
 * passing its key to SmartLocalization's LanguageManager. Because Refresh is public, it can be run
 * again to redraw all labels without repeating the Start steps.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class Localization : MonoBehaviour
{
    /// <summary>
    /// These strings are not shown as they are; they are keys passed to
    /// LanguageManager.Instance.GetTextValue, so each one must match a key in the localization
    /// data.
    /// </summary>
    [Header("Cadenas de Texto")]
    public string splashArtMode;
    public string quoteMode;
    public string quizMode;
    public string quizLanguage;
    public string more;
    public string disclaimer;
    public string language;
    public string rate;
    public string selectLevel;
    public string moreSubHeader;
    public string quoteProgress;
    public string splashProgress;
    public string diamonds;
    public string claimButton;
    public string closeRewardButton;
    public string dailyRewardsHeader;
    public string reward;
    public string connecting;
    public string playButton;
    public string level;
    public string selectLevel1;
    public string keepPlaying;

    [Space(15)]
    [Header("Componentes de texto")]
    public Text splashArtModeText;
    public Text splashArtModePanelText;
    public Text quoteModeText;
    public Text quoteModePanelText;
    public Text quizLanguageText;
    public Text quizModeText;
    public Text quizModePanelText;
    public Text moreText;
    public Text disclaimerText;
    public Text languageText;
    public Text rateText;
    public Text selectLevelQuote;
    public Text selectLevelSplash;
    public Text moreSubHeaderText;
    public Text quoteProgressText;
    public Text splashProgressText;
    public Text diamondsText;
    public Text claimButtonText;
    public Text closeRewardButtonText;
    public Text closeRewardSecondButtonText;
    public Text dailyRewardsHeaderText;
    public Text rewardText;
    public Text connectingText;
    public Text playButtonText;
    public Text selectLevel1Text;
    public Text selectLevel2Text;
    public Text keepPlayingQuote;
    public Text keepPlayingSplash;



    [Space(15)]
    [Header("Misc")]
    public Text currentLanguage;
    public GameObject languagePanel;

    [Space(5)]
    GameObject gameManager;
    GameManager gameManagerScript;
    public string idioma;

    void Start()
    {
        // GameObject.Find gives null when no object is named "GameManager", so the GetComponent
        // call on the next line would throw, and Refresh would never run.
        gameManager = GameObject.Find("GameManager");
        gameManagerScript = gameManager.GetComponent<GameManager>();
        // idioma is copied only here, before CargarIdioma runs. Later calls to Refresh don't
        // update it.
        idioma = gameManagerScript.language;

        gameManagerScript.CargarIdioma();

        // Refresh comes after CargarIdioma, so the labels are read only after that GameManager
        // call returns.
        Refresh();

    }

    /// <summary>
    /// The assignments run in order. An unassigned Text reference stops the method at that line,
    /// and every label after it keeps its old text.
    /// </summary>
    public void Refresh()
    {
        //Cada texto del juego es Cambiado.
        splashArtModeText.text = LanguageManager.Instance.GetTextValue(splashArtMode);
        quoteModeText.text = LanguageManager.Instance.GetTextValue(quoteMode);
        quizModeText.text = LanguageManager.Instance.GetTextValue(quizMode);
        quizModePanelText.text = LanguageManager.Instance.GetTextValue(quizMode);
        splashArtModePanelText.text = LanguageManager.Instance.GetTextValue(splashArtMode);
        quoteModePanelText.text = LanguageManager.Instance.GetTextValue(quoteMode);
        moreText.text = LanguageManager.Instance.GetTextValue(more);
        disclaimerText.text = LanguageManager.Instance.GetTextValue(disclaimer);
        languageText.text = LanguageManager.Instance.GetTextValue(language);
        rateText.text = LanguageManager.Instance.GetTextValue(rate);
        selectLevelQuote.text = LanguageManager.Instance.GetTextValue(selectLevel);
        selectLevelSplash.text = LanguageManager.Instance.GetTextValue(selectLevel);
        moreSubHeaderText.text = LanguageManager.Instance.GetTextValue(moreSubHeader);
        quoteProgressText.text = LanguageManager.Instance.GetTextValue(quoteProgress);
        splashProgressText.text = LanguageManager.Instance.GetTextValue(splashProgress);
        diamondsText.text = LanguageManager.Instance.GetTextValue(diamonds);
        quizModePanelText.text = LanguageManager.Instance.GetTextValue(quizMode);
        dailyRewardsHeaderText.text = LanguageManager.Instance.GetTextValue(dailyRewardsHeader);
        claimButtonText.text = LanguageManager.Instance.GetTextValue(claimButton);
        closeRewardButtonText.text = LanguageManager.Instance.GetTextValue(closeRewardButton);
        closeRewardSecondButtonText.text = LanguageManager.Instance.GetTextValue(closeRewardButton);
        dailyRewardsHeaderText.text = LanguageManager.Instance.GetTextValue(dailyRewardsHeader);
        rewardText.text = LanguageManager.Instance.GetTextValue(reward);
        quizLanguageText.text = LanguageManager.Instance.GetTextValue(quizLanguage);
        connectingText.text = LanguageManager.Instance.GetTextValue(connecting);
        playButtonText.text = LanguageManager.Instance.GetTextValue(playButton);
        selectLevel1Text.text = LanguageManager.Instance.GetTextValue(selectLevel1);
        selectLevel2Text.text = LanguageManager.Instance.GetTextValue(selectLevel1);
        keepPlayingQuote.text = LanguageManager.Instance.GetTextValue(keepPlaying);
        keepPlayingSplash.text = LanguageManager.Instance.GetTextValue(keepPlaying);


    }
}
