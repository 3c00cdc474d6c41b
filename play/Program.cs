// The host's start: the save file is a setting (PREFS_FILE, else a file in the user's data
// folder); standard input is read one frame per line until it ends.
using System;
using System.IO;
using UnityEngine;

namespace Play
{
    public static class Program
    {
        public static void Main()
        {
            PlayerPrefs.FilePath = Environment.GetEnvironmentVariable("PREFS_FILE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "shooter", "prefs.txt");
            Host.Start(Path.Combine(AppContext.BaseDirectory, "Data"));
            string line;
            while ((line = Console.ReadLine()) != null) Host.Feed(line);
        }
    }
}
