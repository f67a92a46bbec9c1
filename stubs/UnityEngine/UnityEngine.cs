// Stands in for Unity's UnityEngine: a plain replacement, with only the members that the game,
// its example and its tests call, so that the game's scripts run on .NET. Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // Unity keeps the object through scene loads; here nothing is unloaded, so nothing to do.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; }

        public Component()
        {
            gameObject = new GameObject(GetType().Name);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : MonoBehaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource: playing " + name);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color blue => new Color(0, 0, 1, 1);
    }

    public enum SystemLanguage
    {
        English,
        French,
        Portuguese,
        Spanish
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // As in Unity, max is left out: Range(1, 7) gives 1 to 6.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        // Standard error, so that the log stays off the game's screen.
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    // Kept in memory; when the host names a file, read from it and written back to it on each change, one key=value a line.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            ints.Clear();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] pair = line.Split('=');
                    ints[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            ints.Clear();
            Save();
        }

        static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
            }
        }
    }

    // Set by the host before each Update.
    public static class Time
    {
        public static float deltaTime { get; set; }
    }

    // Quit and OpenURL end nothing: they record what was asked, for the host to act on; OpenURL also logs the address.
    public static class Application
    {
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool quitRequested { get; set; }
        public static string openedURL { get; set; }

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("Application: opening " + url);
        }
    }
}
