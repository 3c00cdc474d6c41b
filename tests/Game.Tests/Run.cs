using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Starts the game as the host does, on a save file of the test's own, and keeps what it
    /// prints.
    /// </summary>
    public sealed class Run : IDisposable
    {
        public readonly List<string> Lines = new List<string>();
        public readonly string Prefs;

        public Run(string prefs = null, params string[] saved)
        {
            Prefs = prefs ?? Path.Combine(Path.GetTempPath(), $"prefs-{Guid.NewGuid():N}.txt");
            if (saved.Length > 0) File.WriteAllLines(Prefs, saved);
            PlayerPrefs.FilePath = Prefs;
            Engine.Print = Lines.Add;
            Engine.ThrowScriptErrors = true;
            UnityEngine.Random.InitState(1);
            Host.Start(Path.Combine(AppContext.BaseDirectory, "Data"));
            Feed("110");
        }

        public static GeneralData Gd => Host.Gd;
        public static PlayerData Chara(int i) => Host.Pdb.GetPlayerDataLists()[i];

        /// <summary>Feeds input lines and returns what they printed.</summary>
        public List<string> Feed(params string[] lines)
        {
            int from = Lines.Count;
            foreach (var l in lines) Host.Feed(l);
            return Lines.Skip(from).ToList();
        }

        /// <summary>A press: one frame held, one released.</summary>
        public List<string> Press(string button, int wait = 1) => Feed(button, wait.ToString());

        public static GameObject Find(string name) => GameObject.Find(name);

        public static IEnumerable<GameObject> All(string name) =>
            Engine.SceneObjects.Where(o => o.name == name);

        public string Saved(string key) =>
            File.ReadAllLines(Prefs).FirstOrDefault(l => l.StartsWith(key + "="))?.Substring(key.Length + 1);

        public void Dispose() => Engine.Print = Console.WriteLine;
    }
}
