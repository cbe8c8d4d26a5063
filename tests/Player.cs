using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host's own scene builders and typed commands.</summary>
public abstract class Player
{
    protected Player()
    {
        Scenes.Start();
        PlayerPrefs.DeleteAll();
        AudioListener.pause = false;
        Time.timeScale = 1;
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Do(command);
    }

    /// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
    protected static string Log(params string[] commands) { return Output(() => Do(commands)); }

    protected static string Output(Action action)
    {
        var writer = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(console); }
        return writer.ToString();
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    protected static bool Pressable(string name) { return Find(name).GetComponent<Button>().interactable; }
    protected static T The<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }
    protected static GameObject Car { get { return GameObject.FindGameObjectWithTag("Player"); } }
    protected static GamePlay Game { get { return The<GamePlay>(); } }

    protected static void Menu(string scene, int uiNumber)
    {
        PlayerPrefs.SetInt("UINumber", uiNumber);
        Engine.Load(scene);
        Do("wait 0.02");
    }

    /// <summary>Loads a level with a car and plays it to the end of the countdown.</summary>
    protected static void Level(int level, int car = 1)
    {
        PlayerPrefs.SetInt("car", car);
        PlayerPrefs.SetInt("CurrentLevel", level);
        Engine.Load("Level1");
        Do("wait 5");
    }

    /// <summary>Drives along x in one second and stops there.</summary>
    protected static void DriveTo(float x)
    {
        float speed = x - Car.transform.position.x;
        Do("drive " + speed.ToString(CultureInfo.InvariantCulture) + " 0 0", "wait 1", "drive 0 0 0");
    }

    protected static bool Shown(int panel) { return Game.UI[panel].activeSelf; }
}
