// The host's part: the console program that plays the Unity player, one typed command a line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Player player = new Player(Console.Out, "prefs.json");
        player.Start();
        // A new seed at each start, as the Unity player draws one; the tests keep the stand-in's fixed seed.
        UnityEngine.Random.InitState(Environment.TickCount);
        string line;
        while ((line = Console.ReadLine()) != null && player.Execute(line))
        {
        }
        EngineHost.SavePrefs();
    }
}
