// Stand-in for Unity's data and platform services, not Unity itself: PlayerPrefs in a JSON file,
// Resources read beside the program, JsonUtility, Screen, Random, Application and SceneManager.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Kept in PlayerPrefs.json in the working directory and written on every change.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.json";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values => values ??= Load();

        internal static void Reload() => values = null;

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (!File.Exists(FileName)) return loaded;
            foreach (JsonProperty saved in JsonDocument.Parse(File.ReadAllText(FileName)).RootElement.EnumerateObject())
            {
                loaded[saved.Name] = saved.Value.ValueKind == JsonValueKind.Number ? saved.Value.GetInt32() : saved.Value.GetString();
            }
            return loaded;
        }

        static void Save() => File.WriteAllText(FileName, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object value) && value is int number ? number : defaultValue;

        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object value) && value is string text ? text : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    /// <summary>Resources/&lt;path&gt;.json as a TextAsset, Resources/&lt;path&gt;.png as a Sprite; null when missing.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            Object asset = null;
            if (typeof(T) == typeof(TextAsset) && File.Exists(file + ".json")) asset = new TextAsset { text = File.ReadAllText(file + ".json") };
            else if (typeof(T) == typeof(Sprite) && File.Exists(file + ".png")) asset = new Sprite();
            if (asset != null) asset.name = Path.GetFileName(path);
            return asset as T;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>LoadScene takes effect at the next frame, which then raises sceneLoaded.</summary>
    public static class SceneManager
    {
        public static event Action<Scene> sceneLoaded;

        internal static void ClearHandlers() => sceneLoaded = null;

        internal static void RaiseLoaded() => sceneLoaded?.Invoke(GetActiveScene());

        public static void LoadScene(string sceneName) => Engine.PendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };
    }
}
