using System;
using UnityEngine;

/// <summary>
/// The start: boots the game, prints the screen, then runs one typed command a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Game.Start();
        Console.Write(Game.Screen());
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            Game.Command(line);
            if (!Engine.quitRequested)
            {
                Console.Write(Game.Screen());
            }
        }
    }
}
