/*
 * Runs the game in a console. It registers the scene builders, loads Loading and runs one frame,
 * then turns each typed line into input for Engine and frames to run, until standard input ends.
 * After every line, blank ones included, Print runs and shows the drawn list if it changed.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The engine host's part: builds the scenes, loads "Loading" and plays on typed commands.
/// </summary>
public static class Program
{
    static string shown = "";

    public static void Main()
    {
        Scenes.Register();
        Engine.Load("Loading");
        Engine.Frame();
        Print();
        for (string line; (line = Console.ReadLine()) != null; Print())
        {
            // Blank lines give no words, so FirstOrDefault returns null and the null case skips
            // them; a command short of its arguments throws out of Main.
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w.FirstOrDefault())
            {
                case "wait": Engine.Run(Number(w[1])); break;
                // 0.04 s is two 0.02 s frames: the first sees the tap or key, which that frame
                // then clears, and the second draws the result.
                case "click": Engine.Tap(Number(w[1]), Number(w[2])); Engine.Run(0.04f); break;
                case "key": Engine.Key(Enum.Parse<KeyCode>(w[1])); Engine.Run(0.04f); break;
                case "axis": Engine.Axis(w[1], Number(w[2])); break;
                case "button": Engine.Button(w[1], w[2] == "on"); break;
                case "show": Show(); break;
                case null: break;
                default: Console.WriteLine("Commands: wait S, click X Y, key Escape, axis NAME V, button NAME on|off, show"); break;
            }
        }
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    // The screen is printed where it changed since the last command.
    static void Print()
    {
        string screen = string.Join("\n", Engine.drawn.DefaultIfEmpty("(nothing drawn)").Select(d => "  " + d));
        if (screen != shown) Console.WriteLine("Screen:\n" + screen);
        shown = screen;
    }

    static void Show()
    {
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
            Console.WriteLine("  " + o.name + " at " + o.transform.position + " rotation " + o.transform.eulerAngles);
        GameObject cam = GameObject.Find("Main Camera");
        if (cam) Console.WriteLine("  the camera follows " + cam.GetComponent<smoothFollow>().target.name);
    }
}
