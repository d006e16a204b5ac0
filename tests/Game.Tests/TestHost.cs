// Starts the example's scenes for a test: a fresh player on its own PlayerPrefs file, one test at a time (the engine
// stand-in is one global player).
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public static class TestHost
    {
        static TestHost() => Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "frog-tests-" + Environment.ProcessId + ".prefs"));

        // Boots the host on the scene with the given saved ints (and nothing else saved).
        public static void Boot(string scene = "Main", params (string key, int value)[] prefs)
        {
            PlayerPrefs.Reload();
            PlayerPrefs.DeleteAll();
            foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
            PlayerPrefs.Save();
            Host.Game.Boot(scene);
        }

        // Runs typed commands as the example's start does and returns what they printed.
        public static string Do(params string[] commands)
        {
            TextWriter old = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                foreach (string c in commands) Host.Game.Execute(c);
            }
            finally { Console.SetOut(old); }
            return output.ToString();
        }
    }
}
