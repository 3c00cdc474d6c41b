// The host does the Unity player's part: it loads the game's four assets from JSON, registers
// the scene builders, loads the first scene and turns each input line into frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static class Host
    {
        public static GeneralData Gd;
        public static PlayerDataBase Pdb;
        public static EnemyDataBase Edb;
        public static StageDataBase Sdb;

        static readonly string[] Buttons = { "Jump", "Fire1", "Fire2", "Fire3", "Pause" };
        static readonly string[] Axes = { "Horizontal", "Vertical" };

        public static void Start(string dataDir)
        {
            Engine.Reset();
            Gd = Load<GeneralData>(Path.Combine(dataDir, "GeneralData.json"));
            Pdb = Load<PlayerDataBase>(Path.Combine(dataDir, "PlayerDataBase.json"));
            Edb = Load<EnemyDataBase>(Path.Combine(dataDir, "EnemyDataBase.json"));
            Sdb = Load<StageDataBase>(Path.Combine(dataDir, "StageDataBase.json"));
            Scenes.Register();
            Engine.Load("LogoScene");
        }

        /// <summary>
        /// One line of input: the buttons held and any axis values (Jump Horizontal=-1), run for
        /// one frame or for as many as a leading number says; "look" lists what the scene shows.
        /// </summary>
        public static void Feed(string line)
        {
            var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (words.Count > 0 && words[0].StartsWith("#")) return;
            if (words.Count == 1 && words[0] == "look")
            {
                Look();
                return;
            }
            int frames = 1;
            if (words.Count > 0 && int.TryParse(words[0], out int n))
            {
                frames = n;
                words.RemoveAt(0);
            }
            var held = new List<string>();
            var axes = new Dictionary<string, float>();
            foreach (var w in words)
            {
                var parts = w.Split('=');
                if (parts.Length == 2 && Axes.Contains(parts[0])
                    && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float v))
                {
                    axes[parts[0]] = v;
                }
                else if (Buttons.Contains(w)) held.Add(w);
                else Engine.Print($"error: unknown input {w}");
            }
            for (int i = 0; i < frames; i++)
            {
                Input.SetFrame(held, axes);
                Engine.Frame();
            }
        }

        static void Look()
        {
            foreach (var go in Engine.SceneObjects.Where(o => o.activeInHierarchy))
            {
                var sprite = go.GetComponent<Image>()?.sprite;
                Engine.Print($"  {go.name} at {go.transform.position}{(sprite != null ? " showing " + sprite.name : "")}");
            }
        }

        /// <summary>Fills an asset's fields, by name, from a JSON file.</summary>
        public static T Load<T>(string path) where T : ScriptableObject, new()
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(path));
            return (T)Fill(new T(), doc.RootElement);
        }

        static object Fill(object target, JsonElement json)
        {
            foreach (var p in json.EnumerateObject())
            {
                var f = target.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?? throw new InvalidDataException($"{target.GetType().Name} has no field {p.Name}");
                f.SetValue(target, Value(f.FieldType, p.Value));
            }
            return target;
        }

        static object Value(Type t, JsonElement v)
        {
            if (t == typeof(int)) return v.GetInt32();
            if (t == typeof(float)) return v.GetSingle();
            if (t == typeof(string)) return v.GetString();
            if (t == typeof(AudioClip)) return new AudioClip(v.GetString());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var e in v.EnumerateArray()) list.Add(Value(t.GetGenericArguments()[0], e));
                return list;
            }
            if (typeof(ScriptableObject).IsAssignableFrom(t)) return Fill(Activator.CreateInstance(t), v);
            throw new InvalidDataException($"no JSON form for {t.Name}");
        }
    }
}
