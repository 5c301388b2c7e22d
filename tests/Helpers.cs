using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's own scene as the start does: its commands, with a fixed seed.</summary>
static class Game
{
    /// <summary>A first launch from empty prefs (with the given saved ints), optionally pressing play.</summary>
    public static Scene Launch(bool play = true, params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        UnityEngine.Random.InitState(1);
        var scene = new Scene();
        if (play)
            scene.Do("play");
        return scene;
    }

    public static void Do(this Scene s, string command, float seconds = 3f)
    {
        Assert.True(s.Command(command), command);
        s.Run(seconds);
    }

    /// <summary>Empties the board but for one star stone of colour 2 at row 5, column 5, so that no
    /// refill starts.</summary>
    public static void Clear(this Scene s)
    {
        foreach (GameObject cell in s.grid.blocks)
            if (cell.transform.childCount > 0)
                UnityEngine.Object.Destroy(cell.transform.GetChild(0).gameObject);
        Engine.RunFrame();
        s.Put(5, 5, 2, star: true);
    }

    /// <summary>Lays a stone of a colour (1 to 3) of the current skin into a cell, from the scene's prefabs.</summary>
    public static void Put(this Scene s, int row, int column, int colour, bool star = false)
    {
        GameObject stone = UnityEngine.Object.Instantiate(star ? s.starstone : s.stone11, default, Quaternion.identity);
        stone.GetComponent<Image>().sprite = s.sprites[gridControl.chosenspriteindex][colour];
        stone.transform.SetParent(s.grid.blocks[row * 6 + column].transform);
    }

    /// <summary>Shows one or two colours in the preview.</summary>
    public static void Preview(this Scene s, params int[] colours)
    {
        for (int i = 0; i < 2; i++)
        {
            GameObject image = s.previewpanel.transform.GetChild(i).gameObject;
            image.SetActive(i < colours.Length);
            if (i < colours.Length)
                image.GetComponent<Image>().sprite = s.sprites[gridControl.chosenspriteindex][colours[i]];
        }
    }

    /// <summary>Shows the colours in the preview and lets gridControl spawn that piece.</summary>
    public static void Next(this Scene s, params int[] colours)
    {
        s.Preview(colours);
        s.grid.InstantiateStone();
        Engine.RunFrame();
    }

    /// <summary>Drags the spawned piece onto a cell and drops it there.</summary>
    public static void Drop(this Scene s, int row, int column, float seconds = 1f)
    {
        s.Do($"drag {row} {column}", 0f);
        s.Do("drop", seconds);
    }

    /// <summary>A cell as the screen shows it: '.', the colour, '*' for a star, '#' first when highlighted.</summary>
    public static string At(this Scene s, int row, int column) => s.Screen().Split('\n')[2 + row].Substring(column * 3, 3).Trim();

    public static string Spawned(this Scene s) => s.Screen().Split('\n').First(l => l.StartsWith("piece: ")).Substring(7);

    public static bool Shown(this GameObject go) => go.activeInHierarchy;

    public static string Text(this GameObject go) => go.GetComponent<Text>().text;

    /// <summary>What the stand-ins print while the action runs.</summary>
    public static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
