/*
 * Plays the game end to end through Engine, with each test driving it by typed lines as the
 * terminal example does. PlayerPrefs, the quit flag, the language and GlobalControl.Instance are
 * static and outlive a test, so the constructor resets the first three before loading the menu.
 * Play runs one frame and keeps the UIManager that Frame returns. Private reads UIManager's
 * non-public fields, so tests can find the correct option and the game's own element, group and
 * period tables. Logged captures standard error, where Debug.Log writes, to check which ads were
 * shown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Each test plays the game as the example does: Engine sets up every scene that is loaded, and a line is a press.
public class GameTests
{
    UIManager ui;

    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every test; without the
    /// resets, a previous test's scores, trophies or quit request would leak in.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Application.quitRequested = false;
        Application.systemLanguage = SystemLanguage.English;
        Engine.Begin();
        ui = Engine.Show();
    }

    /// <summary>
    /// Frame returns a new UIManager whenever the frame loaded a scene, so the field must take its
    /// result; an empty line only advances time by seconds.
    /// </summary>
    void Play(string line, float seconds = 0)
    {
        ui = Engine.Frame(ui, seconds, line);
    }

    string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// A misspelled name makes GetField return null and fails with a NullReferenceException.
    /// </summary>
    T Private<T>(string name) => (T)typeof(UIManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ui);

    int Correct => Private<int>("correctOptionAnswer");

    string Right => "clickOption" + Correct;

    /// <summary>
    /// Maps options 1 to 6 onto the next one, wrapping round: Correct 3 gives clickOption4, Correct
    /// 6 gives 6 % 6 + 1 = clickOption1, so it is never the right one.
    /// </summary>
    string Wrong => "clickOption" + (Correct % 6 + 1);

    /// <summary>
    /// Writes the last-played date as separate Year, Month and Day keys with a streak count,
    /// setting up the consecutive-days state.
    /// </summary>
    static void LastPlayed(int daysAgo, int sequenceDays)
    {
        DateTime day = DateTime.Today.AddDays(-daysAgo);
        PlayerPrefs.SetInt("Year", day.Year);
        PlayerPrefs.SetInt("Month", day.Month);
        PlayerPrefs.SetInt("Day", day.Day);
        PlayerPrefs.SetInt("SequenceDays", sequenceDays);
    }

    /// <summary>
    /// Debug.Log writes to Console.Error; finally restores the old writer even when an assertion
    /// inside play throws.
    /// </summary>
    static string Logged(Action play)
    {
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            play();
        }
        finally
        {
            Console.SetError(error);
        }
        return log.ToString();
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void EachGameAsksWithSixOptionsAndScoresTheRightOne(int game)
    {
        Play("SelectGame " + game);
        Assert.Equal("Questions", Scene);
        // The element being asked is already recorded as selected, and at the first question it is
        // the only one.
        string symbol = GlobalControl.Instance.mapElementsSelected.Keys.Single();
        // Used only to look up an element's text by symbol: game 1 shows the symbol and expects
        // the text, game 2 the reverse.
        MenuManager texts = new MenuManager();
        IEnumerable<string> symbols = Private<Dictionary<string, string>>("elements").Keys;
        (string question, string right, IEnumerable<string> all) expected = game switch
        {
            1 => (symbol, texts.GetValue(symbol), symbols.Select(texts.GetValue)),
            2 => (texts.GetValue(symbol), symbol, symbols),
            3 => ("What is the group of " + symbol, Private<Dictionary<string, string>>("groups")[symbol], Enumerable.Range(1, 18).Select(n => n.ToString())),
            _ => ("What is the period of " + symbol, Private<Dictionary<string, string>>("periods")[symbol], Enumerable.Range(1, 7).Select(n => n.ToString()))
        };
        string[] options = { ui.TextOption1.text, ui.TextOption2.text, ui.TextOption3.text, ui.TextOption4.text, ui.TextOption5.text, ui.TextOption6.text };

        Assert.Equal(expected.question, ui.TextQuestion.text);
        // Options are numbered from 1, so option n is options[n - 1].
        Assert.Equal(expected.right, options[Correct - 1]);
        Assert.Equal(6, options.Distinct().Count());
        // Every option must come from the game's pool, such as 1 to 18 for groups in game 3.
        Assert.Subset(expected.all.ToHashSet(), options.ToHashSet());

        Play(Right);
        Assert.Equal("StageClear", Scene);
        Assert.Equal("Points: " + game * 2, ui.TextPoints.text);
        Play("NextQuestions");
        Play(Wrong);
        Assert.Equal("GameOver", Scene);
    }

    /// <summary>
    /// Otherwise a right answer in games 3 or 4 could fall outside the numbers those games offer.
    /// </summary>
    [Fact]
    public void EveryGroupAndPeriodIsOneThatTheOptionsOffer()
    {
        Assert.All(Private<Dictionary<string, string>>("groups").Values, group => Assert.InRange(int.Parse(group), 1, 18));
        Assert.All(Private<Dictionary<string, string>>("periods").Values, period => Assert.InRange(int.Parse(period), 1, 7));
    }

    /// <summary>
    /// Games 1 and 2 start at 30 seconds, 3 and 4 at 60. After seconds - 0.5 half a second is left;
    /// the next frame's Update takes 1 more before the press, so time runs out and the right answer
    /// comes too late.
    /// </summary>
    [Theory]
    [InlineData(1, 30)]
    [InlineData(2, 30)]
    [InlineData(3, 60)]
    [InlineData(4, 60)]
    public void TheTimeRunningOutEndsTheMatch(int game, int seconds)
    {
        Play("SelectGame " + game);
        Assert.Equal("Time: " + seconds, ui.TextTime.text);
        Play("", seconds - 0.5f);
        Assert.Equal("Questions", Scene);
        Play(Right, 1);
        Assert.Equal("GameOver", Scene);
        Assert.Equal("Your score: 0", ui.TextTotalPoints.text);
    }

    /// <summary>
    /// count - 1 stage clears at 2 points each, then the last right answer adds the 10 bonus: with
    /// 5 elements, 4 * 2 + 10 = 18.
    /// </summary>
    [Fact]
    public void AnsweringEveryElementFinishesWithTheBonus()
    {
        int count = Private<Dictionary<string, string>>("elements").Count;
        HashSet<string> asked = new HashSet<string>();
        Play("SelectGame 1");
        // Loops once per element except the last; the set of asked questions checks that none
        // repeats.
        for (int answered = 1; answered < count; answered++)
        {
            asked.Add(ui.TextQuestion.text);
            Play(Right);
            Assert.Equal("StageClear", Scene);
            Assert.Equal(answered, GlobalControl.Instance.mapElementsSelected.Count);
            Play("NextQuestions");
        }
        asked.Add(ui.TextQuestion.text);
        Play(Right);

        Assert.Equal("FinishGame", Scene);
        Assert.Equal(count, asked.Count);
        Assert.Equal("Your score: " + ((count - 1) * 2 + 10), ui.TextTotalPoints.text);
    }

    /// <summary>
    /// One right answer each gives games 4, 1, 3, 2 scores of 8, 2, 6, 4, so the three best are 8,
    /// 6, 4 and the 2 drops out; leaving from StageClear is expected to record a score as losing
    /// does.
    /// </summary>
    [Fact]
    public void RecordsKeepTheThreeBestScoresInOrder()
    {
        foreach ((int game, bool lost) in new[] { (4, true), (1, true), (3, false), (2, true) })
        {
            Play("SelectGame " + game);
            Play(Right);
            if (lost)
            {
                Play("NextQuestions");
                Play(Wrong);
                Play("Menu");
            }
            else
            {
                Play("MenuFromStageClear");
            }
        }
        Play("Records");

        Assert.Equal("1. 8 Points", ui.TextPosition1.text);
        Assert.Equal("2. 6 Points", ui.TextPosition2.text);
        Assert.Equal("3. 4 Points", ui.TextPosition3.text);
    }

    /// <summary>
    /// Each StageClear gets a fresh AudioSource from Engine.Show, so isPlaying reflects only this
    /// win: true at the fifth, false at the sixth.
    /// </summary>
    [Fact]
    public void TheFifthWinOfAGameEarnsItsTrophyOnce()
    {
        Play("SelectGame 2");
        for (int win = 1; win <= 6; win++)
        {
            Play(Right);
            Assert.Equal(win == 5 ? "You won 5 times in game 2!" : "", ui.TextTrophy.text);
            Assert.Equal(win == 5, ui.audioController.trophySound.isPlaying);
            Play("NextQuestions");
        }
        Play("Menu");
        Play("LoadTrophy 1");

        Assert.Equal(Color.blue, ui.Trophy5VictoriesGame2.color);
        Assert.NotEqual(Color.blue, ui.Trophy5VictoriesGame1.color);
        Assert.NotEqual(Color.blue, ui.Trophy10VictoriesGame2.color);
    }

    /// <summary>
    /// 498 + 2 reaches 500, the Fundamental level; then yesterday with a 4-day streak makes today's
    /// next win the fifth day.
    /// </summary>
    [Fact]
    public void ALevelAndFiveDaysInARowEarnTheirTrophies()
    {
        PlayerPrefs.SetInt("TotalPoints", 498);
        Play("SelectGame 1");
        Play(Right);
        Assert.Equal("Congratulations! You reached the Fundamental level!", ui.TextTrophy.text);
        Assert.True(ui.audioController.trophySound.isPlaying);
        LastPlayed(1, 4);
        Play("NextQuestions");
        Play(Right);
        Assert.Equal("Congratulations! You played 5 days in a row!", ui.TextTrophy.text);
        Play("Menu");
        Play("LoadTrophy 2");

        Assert.Equal(Color.blue, ui.TrophyLevel2.color);
        Assert.NotEqual(Color.blue, ui.TrophyLevel3.color);
        Assert.Equal(Color.blue, ui.Trophy5DaysSequence.color);
        Assert.NotEqual(Color.blue, ui.Trophy10DaysSequence.color);
    }

    /// <summary>
    /// Each case adds one win of 2 points: 496 + 2 = 498 stays Beginner, 998 + 2 = 1000 is Middle,
    /// and 4998 + 2 = 5000 is Master, with no next level.
    /// </summary>
    [Theory]
    [InlineData(496, "Current level: Beginner ( 498 Points)", "Next level: Fundamental, at 500 points")]
    [InlineData(998, "Current level: Middle ( 1000 Points)", "Next level: Higher, at 2000 points")]
    [InlineData(4998, "Current level: Master ( 5000 Points)", "Congratulations! You reached the Master level!")]
    public void TheLevelFollowsTheTotalPoints(int pointsBefore, string level, string nextLevel)
    {
        PlayerPrefs.SetInt("TotalPoints", pointsBefore);
        Play("SelectGame 1");
        Play(Right);
        Play("MenuFromStageClear");

        Assert.Equal(level, ui.TextLevel.text);
        Assert.Equal(nextLevel, ui.TextNextLevel.text);
    }

    /// <summary>
    /// From a streak of 2: yesterday adds one day, giving 3; a gap of two days gives 0; the same
    /// day leaves 2.
    /// </summary>
    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 0)]
    [InlineData(0, 2)]
    public void AWinOnTheDayAfterTheLastAddsAConsecutiveDay(int daysAgo, int sequenceDays)
    {
        LastPlayed(daysAgo, 2);
        Play("SelectGame 1");
        Play(Right);
        Play("MenuFromStageClear");

        Assert.Equal("Consecutive days: " + sequenceDays, ui.TextSequenceDays.text);
    }

    [Fact]
    public void TheMultiplicationTableIsStudiedThenChallenged()
    {
        Play("LoadTable 7");
        Assert.Equal("Multiplication table of 7", ui.TextTitle.text);
        Assert.Equal(string.Concat(Enumerable.Range(1, 10).Select(i => $"7 X {i} = {7 * i}\n")), ui.TextTable.text);

        // Only the exact number passes: 71 and the word seventy send the challenge to GameOver;
        // each round starts again from the scene the last one ended in.
        foreach (string lastAnswer in new[] { "70", "71", "seventy" })
        {
            Play("LoadChallenge");
            Assert.Equal("Multiplication table of 7", ui.TextTitle.text);
            for (int i = 1; i < 10; i++)
            {
                // A line naming a Text field types its value in, such as TextQuestionTable3 21.
                Play($"TextQuestionTable{i} {7 * i}");
            }
            Play("TextQuestionTable10 " + lastAnswer);
            Play("VerifyTableValues");
            Assert.Equal(lastAnswer == "70" ? "StageClear" : "GameOver", Scene);
        }
    }

    [Theory]
    [InlineData(SystemLanguage.English, "tableEnglish")]
    [InlineData(SystemLanguage.French, "tableFrench")]
    [InlineData(SystemLanguage.Portuguese, "tablePortuguese")]
    [InlineData(SystemLanguage.Spanish, "tableSpanish")]
    public void ThePeriodicTableIsInTheSystemLanguage(SystemLanguage language, string sprite)
    {
        // Set after the menu is shown; the language is read when the PeriodicTable scene is set
        // up.
        Application.systemLanguage = language;
        Play("PeriodicTable");

        Assert.Equal(sprite, ui.table.sprite.name);
    }

    /// <summary>
    /// The video returns to the questions keeping the 2 points, and a second loss in that match
    /// hides the button; going to the menu resets score and selected elements, so a new match
    /// offers it again.
    /// </summary>
    [Fact]
    public void ARewardedVideoGivesOneSecondChanceAMatch()
    {
        Play("SelectGame 1");
        Play(Right);
        Play("NextQuestions");
        Play(Wrong);
        Assert.True(ui.ButtonSecondChance.gameObject.activeSelf);
        Play("ShowRewardVideos");
        Assert.Equal("Questions", Scene);
        Assert.Equal("Points: 2", ui.TextPoints.text);
        Play(Wrong);
        Assert.Equal("GameOver", Scene);
        Assert.False(ui.ButtonSecondChance.gameObject.activeSelf);

        Play("Menu");
        Assert.Equal(0, GlobalControl.Instance.totalScore);
        Assert.Empty(GlobalControl.Instance.mapElementsSelected);
        Play("SelectGame 1");
        Play(Wrong);
        Assert.True(ui.ButtonSecondChance.gameObject.activeSelf);
    }

    [Fact]
    public void NoAdIsShownOnceThePurchaseIsRecorded()
    {
        Assert.True(ui.RemoveAds.gameObject.activeSelf);
        PlayerPrefs.SetInt("NoAds", 1);
        // Advertisement.Show always logs, so an absent log line means no ad was requested, not
        // even by Quit, which quits at once.
        string log = Logged(() =>
        {
            Play("Menu");
            Assert.False(ui.RemoveAds.gameObject.activeSelf);
            Play("SelectGame 1");
            Play(Right);
            Play("MenuFromStageClear");
            Play("SelectGame 1");
            Play(Wrong);
            Assert.False(ui.ButtonSecondChance.gameObject.activeSelf);
            Play("ShowRewardVideos");
            Assert.Equal("GameOver", Scene);
            Play("Quit");
        });

        Assert.DoesNotContain("Advertisement", log);
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// The first Quit only shows the interstitial; the second one quits.
    /// </summary>
    [Fact]
    public void QuitShowsAnInterstitialBeforeItQuits()
    {
        Assert.Contains("Advertisement: showing video", Logged(() => Play("Quit")));
        Assert.False(Application.quitRequested);
        Play("Quit");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void RateUsOpensTheStorePage()
    {
        // OpenURL only records the address, so the test reads it back.
        Play("RateUs");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.telnonia.periodictablequiz", Application.openedURL);
    }

    /// <summary>
    /// Four wins recorded and a streak of 1 from yesterday: today's win makes it 2, and the reset
    /// must then clear records, trophies, streak and level.
    /// </summary>
    [Fact]
    public void ResetPlayerPrefsClearsTheProgress()
    {
        PlayerPrefs.SetInt("NumberVictoriesGame1", 4);
        LastPlayed(1, 1);
        Play("SelectGame 1");
        Play(Right);
        Play("MenuFromStageClear");
        Assert.Equal("Consecutive days: 2", ui.TextSequenceDays.text);
        Play("ResetPlayerPrefs");
        Play("Records");
        Assert.Equal("", ui.TextPosition1.text);
        Play("LoadTrophy 1");
        Assert.NotEqual(Color.blue, ui.Trophy5VictoriesGame1.color);
        Play("Menu");

        Assert.Equal("Consecutive days: 0", ui.TextSequenceDays.text);
        Assert.Equal("Current level: Beginner ( 0 Points)", ui.TextLevel.text);
    }
}
