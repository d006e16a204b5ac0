// The start: builds the game's scenes, starts "Main" (or the scene named on the command line) and runs frames
// between typed commands, one a line.
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Game.Boot(args.Length > 0 ? args[0] : "Main");
            string line;
            while ((line = Console.ReadLine()) != null)
                if (!Game.Execute(line.Trim())) break;
            PlayerPrefs.Save();
        }
    }
}
