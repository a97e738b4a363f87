// The host's part: the console program that plays the Unity player, one typed command a line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Player player = new Player(Console.Out, "prefs.json");
        player.Start();
        string line;
        while ((line = Console.ReadLine()) != null && player.Execute(line))
        {
        }
        EngineHost.SavePrefs();
    }
}
