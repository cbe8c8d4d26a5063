// The start: a console program that plays the engine's part. It builds each scene (Scenes), runs the
// frames and reads the player's typed commands until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        // Application.Quit raises quitting. The flag is tested before each read, so no more input
        // is taken once a command has quit the game; end of input also ends the run.
        Application.quitting += () => quit = true;
        Scenes.Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Do(line);
    }

    /// <summary>Runs one typed command: wait S, key NAME, click NAME, drive X Y Z or show.</summary>
    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "wait":
                // Frames run at the fixed Engine.Step of 0.02 s, so the count is the seconds
                // divided by the step and rounded. For example, wait 1.5 runs 75 frames, and a
                // wait shorter than half a step runs none.
                for (int i = (int)Math.Round(Number(words[1]) / Engine.Step); i > 0; i--) Engine.Frame();
                break;
            case "key":
                // Enum.Parse needs the exact name, as in key Escape. One frame runs at once
                // because Input forgets pressed keys at the end of every frame.
                Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                Engine.Frame();
                break;
            case "click":
                // The button's action runs straight away, with no frame after it.
                Scenes.Click(words[1]);
                break;
            case "drive":
                // In scenes with no object tagged Player, such as the menus and the splash, the
                // command only reports it.
                GameObject car = GameObject.FindGameObjectWithTag("Player");
                if (car == null) Console.WriteLine("no car");
                else car.GetComponent<Rigidbody>().velocity = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: wait S, key NAME, click NAME, drive X Y Z, show");
                break;
        }
    }

    /// <summary>
    /// Invariant culture, so 1.5 is read with a dot whatever the system locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Show()
    {
        // Disabled Text components are left out, but every slider on a live object is listed.
        var texts = Engine.Live().Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled).Select(t => t.name + "=" + t.text);
        var sliders = Engine.Live().Select(g => g.GetComponent<Slider>()).Where(s => s != null).Select(s => s.name + "=" + s.value);
        Console.WriteLine("texts: " + string.Join(" | ", texts.Concat(sliders)));
        // The truth test skips panels that have been destroyed.
        Console.WriteLine("panels: " + string.Join(" ", Scenes.panels.Where(p => p && p.activeInHierarchy).Select(p => p.name)));
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        var bay = (ParkingTrigger)UnityEngine.Object.FindObjectOfType(typeof(ParkingTrigger));
        // The bay printed is the parent of the ParkingTrigger, which in Scenes.Bay is the bay's
        // root object.
        if (car != null) Console.WriteLine("car: " + car.transform.position + (bay == null ? "" : " bay: " + bay.transform.parent.position));
    }
}
