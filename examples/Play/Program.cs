// Plays the game in a terminal. Engine does Unity's part, and no more: it creates each scene's objects,
// calls Awake, Start and Update as Unity does, and turns a typed line into a button press.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Engine
{
    // The UIManager fields that each scene shows; the others (SelectGame, Study, BuyNoAds...) show only buttons, which call its handlers.
    static readonly Dictionary<string, string> Scenes = new Dictionary<string, string>
    {
        {"Menu", "^(TextLevel|TextNextLevel|TextSequenceDays|RemoveAds)$"},
        {"Questions", "^(TextTime|TextQuestion|TextPoints|TextOption\\d)$"},
        {"StageClear", "^(TextPoints|TextTrophy)$"},
        {"GameOver", "^(TextTotalPoints|ButtonSecondChance)$"},
        {"FinishGame", "^TextTotalPoints$"},
        {"Records", "^TextPosition\\d$"},
        {"Trophy1", "^Trophy\\d+VictoriesGame\\d$"},
        {"Trophy2", "^Trophy(\\d+DaysSequence|Level\\d)$"},
        {"Table", "^(TextTitle|TextTable)$"},
        {"Challenge", "^(TextTitle|TextQuestionTable\\d+)$"},
        {"PeriodicTable", "^table\\w*$"}
    };

    // The first scene's objects, which live across scenes.
    public static void Begin()
    {
        Call(new GlobalControl(), "Awake");
        Call(new AdsCtrl(), "Awake");
        SceneManager.LoadScene("Menu");
    }

    // Sets up the active scene: its UIManager with the objects it shows, then Awake, Start and a first Update.
    public static UIManager Show()
    {
        UIManager ui = new UIManager();
        ui.menuManager = new MenuManager();
        ui.audioController = new AudioManagerController();
        ui.audioController.trophySound = new AudioSource { name = "trophy sound" };
        Regex shown = new Regex(Scenes.GetValueOrDefault(SceneManager.GetActiveScene().name, "^$"));
        foreach (FieldInfo field in typeof(UIManager).GetFields().Where(f => shown.IsMatch(f.Name)))
        {
            UnityEngine.Object part = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
            part.name = field.Name;
            if (part is Button button)
            {
                button.gameObject.SetActive(false); // the game shows its buttons
            }
            field.SetValue(ui, part);
        }
        Call(ui, "Awake");
        Call(ui, "Start");
        Update(ui, 0);
        return ui;
    }

    // One frame: Update with the seconds since the last, then the typed line as a press unless Update left the scene.
    // A scene that is loaded is set up after the frame, as Unity does.
    public static UIManager Frame(UIManager ui, float seconds, string line)
    {
        int scene = SceneManager.GetActiveScene().handle;
        Update(ui, seconds);
        if (SceneManager.GetActiveScene().handle == scene && line.Trim() != "")
        {
            try
            {
                Press(ui, line);
            }
            catch (Exception e)
            {
                Console.WriteLine("  ? " + (e.InnerException ?? e).Message);
            }
        }
        return SceneManager.GetActiveScene().handle == scene ? ui : Show();
    }

    static void Update(UIManager ui, float seconds)
    {
        Time.deltaTime = seconds;
        Call(ui, "Update");
    }

    // "clickOption3", "LoadTable 7": a public handler with its int argument; "TextQuestionTable4 28": a value typed into a field.
    static void Press(UIManager ui, string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (typeof(UIManager).GetField(words[0])?.GetValue(ui) is Text field)
        {
            field.text = words[1];
            return;
        }
        MethodInfo handler = typeof(UIManager).GetMethod(words[0]) ?? throw new ArgumentException("no button " + words[0]);
        handler.Invoke(ui, words.Skip(1).Select(word => (object)int.Parse(word)).ToArray());
    }

    static void Call(object target, string method)
    {
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
    }

    static void Print(UIManager ui)
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        foreach (FieldInfo field in typeof(UIManager).GetFields())
        {
            object part = field.GetValue(ui);
            if (part is Text text && (text.text != "" || text.color.Equals(Color.blue)))
            {
                Console.WriteLine("  " + field.Name + ": " + text.text + (text.color.Equals(Color.blue) ? " [blue]" : ""));
            }
            else if (part is Button button && button.gameObject.activeSelf)
            {
                Console.WriteLine("  button " + field.Name);
            }
            else if (part is Image image)
            {
                Console.WriteLine("  " + field.Name + ": " + image.sprite?.name);
            }
        }
    }

    // The one optional argument is the system language, a name of SystemLanguage (English, French, Portuguese, Spanish);
    // without it, the stand-in's English.
    static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            Application.systemLanguage = Enum.Parse<SystemLanguage>(args[0]);
        }
        PlayerPrefs.UseFile(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        Begin();
        UIManager ui = Show();
        while (!Application.quitRequested)
        {
            Print(ui);
            Stopwatch clock = Stopwatch.StartNew();
            string line = Console.ReadLine();
            if (line == null)
            {
                break;
            }
            ui = Frame(ui, (float)clock.Elapsed.TotalSeconds, line);
        }
    }
}
