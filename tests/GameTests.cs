/*
 * Runs the built game, Example.dll, as a child process with a fresh temporary folder as its
 * working directory. Each test sends newline-separated commands through standard input and checks
 * the printed lines, as well as the PlayerPrefs.json the game leaves in that folder. The LANG and
 * LC_ALL variables stand in for the device language. Tests that reuse one folder across two PlayIn
 * calls check what persists between starts.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

// Each test starts the game as the README does, in an empty folder of its own, and plays it by commands.
public class GameTests
{
    static string NewFolder()
    {
        // Each call creates a new uniquely named temp directory, so no test reads another test's
        // PlayerPrefs.json.
        return Directory.CreateTempSubdirectory("champion-quotes").FullName;
    }

    static string[] PlayIn(string folder, string language, params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        // LC_ALL overrides LANG in POSIX locale lookup, so setting both makes the given locale
        // decide the process culture; es_ES.UTF-8 shows up as es-ES.
        start.Environment["LANG"] = start.Environment["LC_ALL"] = language;
        using Process game = Process.Start(start);
        game.StandardInput.Write(string.Join("\n", commands));
        // Closing input marks the end of the commands; the game must exit once input runs out, or
        // ReadToEnd below never returns.
        game.StandardInput.Close();
        // Reading all output before WaitForExit keeps the child from blocking on a full output
        // pipe.
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        Assert.Equal(0, game.ExitCode);
        // A trailing newline leaves one empty last element; tests match whole lines exactly, so
        // that element is harmless.
        return output.Split('\n');
    }

    static string[] Play(params string[] commands)
    {
        return PlayIn(NewFolder(), "en_US.UTF-8", commands);
    }

    static string Spell(string name)
    {
        // For example, "ANNIE" becomes five lines, "click A" through "click E". PlayIn's join then
        // splits them into separate commands, even though they arrive as one argument.
        return string.Join("\n", name.Select(letter => "click " + letter));
    }

    static JsonElement Prefs(string folder)
    {
        // Throws if the game never wrote its preferences file in this folder.
        return JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "PlayerPrefs.json"))).RootElement;
    }

    [Fact]
    public void MenuShowsTheSavedLevelsLocksProgressAndDiamonds()
    {
        string folder = NewFolder();
        // Saved progress: audio reached level 69 and image level 70. Each level up to the reached
        // number should be enabled, and the next one disabled.
        File.WriteAllText(Path.Combine(folder, "PlayerPrefs.json"),
            "{\"languageSelected\":\"en\",\"audioLevelReached\":69,\"imageLevelReached\":70,\"diamonds\":7}");
        string[] lines = PlayIn(folder, "en_US.UTF-8", "show AudioLevels", "show ImageLevels", "show AudioProgress", "show ImageProgress", "show DiamondCount");
        Assert.Equal(136, lines.Count(l => l.StartsWith("button A")));
        Assert.Equal(138, lines.Count(l => l.StartsWith("button I")));
        Assert.Contains("button A69", lines);
        Assert.Contains("button A70 (disabled)", lines);
        Assert.Contains("button I70", lines);
        Assert.Contains("button I71 (disabled)", lines);
        Assert.Contains("text AudioProgress: 50%", lines);
        Assert.Contains("text ImageProgress: 50%", lines);
        Assert.Contains("text DiamondCount: 7", lines);
    }

    [Fact]
    public void FirstStartTakesTheDeviceLanguageAndLaterStartsKeepIt()
    {
        string folder = NewFolder();
        // The first start in a fresh folder stores the device culture as es-ES.
        Assert.Contains("text quizModeText: Trivial", PlayIn(folder, "es_ES.UTF-8", "show quizModeText"));
        Assert.Equal("es-ES", Prefs(folder).GetProperty("languageSelected").GetString());

        // The second start runs under French, yet the saved Spanish choice still wins: Spanish
        // texts, the ESP audio clip and the Spanish menu label.
        string[] lines = PlayIn(folder, "fr_FR.UTF-8", "show quizModeText", "click A1", "click AudioButton", "show MenuButton");
        Assert.Contains("text quizModeText: Trivial", lines);
        Assert.Contains("playing AnnieESP", lines);
        Assert.Contains("text Text: Menú", lines);
    }

    [Fact]
    public void DeviceLanguageWithoutAFileGivesEnglish()
    {
        string folder = NewFolder();
        // Japanese has no language file, so the game falls back to English and saves "en".
        Assert.Contains("text quizModeText: Trivia", PlayIn(folder, "ja_JP.UTF-8", "show quizModeText"));
        Assert.Equal("en", Prefs(folder).GetProperty("languageSelected").GetString());
    }

    [Fact]
    public void SoundLevelLoadsItsChampionQuoteAndLetters()
    {
        string[] lines = Play("click A1", "click AudioButton", "show Level", "show WordPanel", "show LetterPanel");
        Assert.Contains("scene: SoundMode", lines);
        Assert.Contains("playing AnnieEN", lines);
        Assert.Contains("text Level: 1", lines);
        // One blank slot per letter of ANNIE.
        Assert.Equal(5, lines.Count(l => l.EndsWith(": _")));
        List<string> letters = lines.Where(l => l.StartsWith("text Letter: ")).Select(l => l.Substring(13)).ToList();
        Assert.Equal(14, letters.Count);
        // Removing each letter once means the doubled N needs two N letters among the 14 offered.
        Assert.All("ANNIE", letter => Assert.True(letters.Remove(letter.ToString())));
    }

    [Fact]
    public void RightNameWinsAndSavesTheLevelAndADiamond()
    {
        string folder = NewFolder();
        string[] lines = PlayIn(folder, "en_US.UTF-8", "click A1", Spell("ANNIE"), "show WinPanel");
        Assert.Contains("text Correct: Correct!", lines);
        Assert.Contains("text PlusDiamond: +1", lines);
        // The leaderboard score equals the new reached level, 2, the same value saved below.
        Assert.Contains("Google Play Games: score 2 on LEADERBOARD_ID_AUDIO", lines);
        Assert.Equal(2, Prefs(folder).GetProperty("audioLevelReached").GetInt32());
        Assert.Equal(1, Prefs(folder).GetProperty("diamonds").GetInt32());
    }

    [Fact]
    public void WrongNameShowsNoWinAndAPlacedLetterGoesBack()
    {
        // An anagram in the wrong order must not win.
        Assert.DoesNotContain("text Correct: Correct!", Play("click A1", Spell("NANIE"), "show WinPanel"));

        // Placing A and then clicking the word panel sends the letter back: all five blanks return
        // and no LetterButton is left in the word panel.
        string[] lines = Play("click A1", "click A", "click WordPanel", "show WordPanel");
        Assert.Equal(5, lines.Count(l => l.EndsWith(": _")));
        Assert.DoesNotContain("button LetterButton", lines);
    }

    [Fact]
    public void ReplayedLevelGivesNoDiamond()
    {
        string folder = NewFolder();
        // Level 1 is won twice; the second win leaves the reached level at 2 and the diamonds at
        // 1.
        string[] lines = PlayIn(folder, "en_US.UTF-8", "click A1", Spell("ANNIE"), "click MenuButton", "click A1", Spell("ANNIE"), "show PlusDiamond");
        Assert.Contains("text PlusDiamond: You already have played this level.", lines);
        Assert.Equal(2, Prefs(folder).GetProperty("audioLevelReached").GetInt32());
        Assert.Equal(1, Prefs(folder).GetProperty("diamonds").GetInt32());
    }

    [Fact]
    public void HintPlacesTheFirstLetterAndGreysTheHintButton()
    {
        string[] lines = Play("click A1", "click HintButton", "show WordPanel", "show HintButton", Spell("NNIE"), "show WinPanel");
        // The line after the disabled LetterButton is its child text, so the hint placed A as a
        // locked button. NNIE then completes the word.
        int hint = Array.IndexOf(lines, "button LetterButton (disabled)");
        Assert.Equal("text Letter: A", lines[hint + 1]);
        Assert.Contains("button HintButton (disabled)", lines);
        Assert.Contains("text Correct: Correct!", lines);
    }

    [Fact]
    public void NextLoadsTheNextLevelAndAnAdFollowsTheFifth()
    {
        // Five levels are won in a row, each followed by Next.
        string[] lines = Play("click A1", Spell("ANNIE"), "click NextButton", Spell("ASHE"), "click NextButton", Spell("GAREN"), "click NextButton",
            Spell("TEEMO"), "click NextButton", Spell("JINX"), "click NextButton", "show Level");
        Assert.Contains("text Level: 6", lines);
        Assert.Single(lines, "Admob: interstitial ad shown");
        // Exactly one ad appears, and it is printed after the score for reaching level 6, that is,
        // after the fifth win.
        Assert.True(Array.IndexOf(lines, "Admob: interstitial ad shown") > Array.IndexOf(lines, "Google Play Games: score 6 on LEADERBOARD_ID_AUDIO"));
    }

    [Fact]
    public void ImageLevelShowsTheSplashArtAndWins()
    {
        string folder = NewFolder();
        string[] lines = PlayIn(folder, "en_US.UTF-8", "click I1", "show ChampionImage", Spell("LUX"), "show WinPanel");
        Assert.Contains("scene: ImageMode", lines);
        Assert.Contains("image ChampionImage: Lux", lines);
        Assert.Contains("text Correct: Correct!", lines);
        Assert.Equal(2, Prefs(folder).GetProperty("imageLevelReached").GetInt32());
    }

    [Theory]
    [InlineData("EN")]
    [InlineData("ES")]
    public void TriviaSavesAQuestionOfItsLanguageFile(string language)
    {
        string folder = NewFolder();
        // Trivia plus EN or ES picks triviaEN.json or triviaES.json from StreamingAssets.
        Assert.Contains("scene: TriviaMode", PlayIn(folder, "en_US.UTF-8", "click Trivia" + language));
        JsonElement prefs = Prefs(folder);
        string file = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets", "trivia" + language + ".json"));
        // Single also checks that the saved question matches exactly one item in that file.
        JsonElement question = JsonDocument.Parse(file).RootElement.GetProperty("Items").EnumerateArray()
            .Single(q => q.GetProperty("Question").GetString() == prefs.GetProperty("currentQuestion").GetString());
        Assert.Equal(question.GetProperty("Correct").GetString(), prefs.GetProperty("correctAlternative").GetString());
        // Index 3 is the fourth alternative, counting from zero.
        Assert.Equal(question.GetProperty("Alternatives")[3].GetString(), prefs.GetProperty("fourthQuestion").GetString());
        Assert.Equal(question.GetProperty("Image").GetString(), prefs.GetProperty("triviaImage").GetString());
    }

    [Fact]
    public void MenuButtonReturnsToTheMenuWithOneGameManager()
    {
        string[] lines = Play("click A1", Spell("ANNIE"), "click MenuButton", "click I1", "click MenuButton", "show DiamondCount");
        // Three Menu loads: the start, then one return from each level.
        Assert.Equal(3, lines.Count(l => l == "scene: Menu"));
        Assert.Contains("text DiamondCount: 1", lines);
        Assert.Equal(2, lines.Count(l => l == "Google Play Games: no account, not signed in"));
        // The achievement line is expected once across the three menu visits, while the sign-in
        // message appears twice.
        Assert.Single(lines, "Google Play Games: achievement ACHIEVEMENT_ID_PLACEHOLDER 100");
    }
}
