// The start: the title scene, then one typed command a line until quit, the back key or the end
// of the input; the screen is printed after each command.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scene scene = new Scene("playerprefs.txt");
        scene.Run(0.5f);
        Console.Write(scene.ScreenText());
        string line;
        while (!Application.FIsQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (scene.Command(line.Trim()) && !Application.FIsQuit)
            {
                Console.Write(scene.ScreenText());
            }
        }
        if (Application.FIsQuit)
        {
            Console.WriteLine("[quit] the game quit");
        }
    }
}
