// Stand-in for the Unity engine (UnityEngine): the services the scripts call (files, preferences, JSON, random,
// log, Social) and its small value types. PlayerPrefs keeps its values in PlayerPrefs.json in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        WebGLPlayer
    }

    public static class Application
    {
        public static string streamingAssetsPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Assets", "StreamingAssets"); }
        }

        public static RuntimePlatform platform
        {
            // This is fixed here, whereas Unity reports the platform that is actually running.
            get { return RuntimePlatform.LinuxPlayer; }
        }
    }

    /// <summary>
    /// In this stub the file path is read synchronously and isDone is already true when the
    /// constructor returns; Unity's WWW downloads a URL in the background.
    /// </summary>
    public class WWW
    {
        public bool isDone;
        public string text;

        public WWW(string url)
        {
            text = File.ReadAllText(url);
            isDone = true;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        // Busca Resources/<path>.<cualquier extension> junto a los binarios
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
            if (!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, Path.GetFileName(path) + ".*").Any()) return null;
            // Each call makes a new empty object carrying only the file name, whereas Unity
            // returns the asset's actual content.
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }

    public static class PlayerPrefs
    {
        private const string file = "PlayerPrefs.json";
        private static Dictionary<string, object> values = File.Exists(file)
            ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(file))
            : new Dictionary<string, object>();

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : "";
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object value) && !(value is string) ? Convert.ToInt32(value) : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void Save()
        {
            File.WriteAllText(file, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Newtonsoft is used here, so public properties and dictionaries are read too, which
        /// Unity's JsonUtility does not read.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static string ToJson(object obj)
        {
            return ToJson(obj, false);
        }

        public static string ToJson(object obj, bool prettyPrint)
        {
            return JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None);
        }
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Social
    {
        public static ISocialPlatform Active;

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public static Vector2 one
        {
            get { return new Vector2 { x = 1, y = 1 }; }
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3 { x = v.x, y = v.y };
        }
    }

    public struct Vector3
    {
        public float x, y, z;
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
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height = 8)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
    }
}
