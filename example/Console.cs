// The console host: does Unity's part for a person at a terminal. It loads Splash, then reads one
// command a line: tap NAME[#N], back, wait SECONDS, look, quit. Each command is followed by one
// frame of 0.1 s on the host's own clock.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class ConsoleHost
{
    public static void Main(string[] args)
    {
        string dataFolder = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "picture-quiz");
        Host.Reset(dataFolder);
        GameScenes.Register();
        Host.Start("Splash");
        Host.Frame();
        Console.WriteLine("Commands: tap NAME (tap NAME#2 for the second), back, wait SECONDS, look, quit");

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "quit")
            {
                break;
            }
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e);
            }
        }
    }

    static void Run(string line)
    {
        if (line.StartsWith("tap "))
        {
            string name = line.Substring(4).Trim();
            int n = 1;
            int hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out n))
            {
                name = name.Substring(0, hash);
            }
            Host.Tap(name, n);
            Host.Frame();
        }
        else if (line == "back")
        {
            // The key is down in the first frame; the frame after it follows the command.
            Host.PressKey(KeyCode.Escape);
            Host.Frame();
            Host.Frame();
        }
        else if (line.StartsWith("wait "))
        {
            float seconds = float.Parse(line.Substring(5), CultureInfo.InvariantCulture);
            for (float t = 0f; t < seconds - 0.001f; t += 0.1f)
            {
                Host.Frame();
            }
        }
        else if (line == "look")
        {
            Console.WriteLine(Host.Screen());
        }
        else if (line.Length > 0)
        {
            Console.WriteLine("Unknown command: " + line);
        }
    }
}
