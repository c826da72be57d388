using System;
using UnityEngine;

// Starts the game at level 0 and runs the typed commands read from standard input, one a line.
public static class Program
{
    public static void Main()
    {
        Host.Boot();
        string line;
        while (!Host.QuitRequested && !Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string output = Host.Execute(line);
            if (output.Length > 0) Console.Write(output.EndsWith("\n") ? output : output + "\n");
        }
    }
}
