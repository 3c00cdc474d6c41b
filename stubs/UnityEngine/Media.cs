// Stand-in for the Unity engine (not Unity's code): no sound device, renderer or browser. Clips
// and sprites are named blank placeholders; playing, stopping, opening a URL and logging each
// print one line. PlayerPrefs keeps its values in a plain file.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => Engine.Print($"{name}: play {clip?.name}");
        public void Stop() => Engine.Print($"{name}: stop");
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Print($"sound {clip?.name}");
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        // Only the art reads the integers, and there is no renderer.
        public void SetInteger(string name, int value) { }
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.Print($"open {url}");
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print($"log {message}");
    }

    /// <summary>
    /// Values live in memory until Save writes them, one key=value a line, to FilePath (a
    /// setting); they are read from there on first use.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> values;

        public static string FilePath
        {
            get => path;
            set { path = value; values = null; }
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (path != null && File.Exists(path))
                {
                    foreach (var line in File.ReadAllLines(path))
                    {
                        int eq = line.IndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) values[line.Substring(0, eq)] = v;
                    }
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) => Values[key] = value;
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) ? v : defaultValue;

        public static void Save()
        {
            if (path == null) return;
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(path, Values.Select(kv => $"{kv.Key}={kv.Value}"));
        }
    }
}
