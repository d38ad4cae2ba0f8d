/*
 * Base for the scene tests: its static constructor registers the example's scenes once, and each
 * test instance points PlayerPrefs at a new temporary file, resets the time scale and the five
 * firing flags, and captures console output, which Dispose leaves behind but whose file it
 * deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // the engine's state is static

// Each test plays the example's scenes from an empty saved game and reads what they show and print.
public abstract class SceneTest : IDisposable
{
    readonly StringWriter printed = new StringWriter();

    static SceneTest() => Program.Register();

    protected SceneTest()
    {
        PlayerPrefs.path = Path.GetTempFileName();
        Time.timeScale = 1;
        TowerLeftFire.attacking = TowerRightFire.attacking = SpecialFireIce.attacking = SpecialFirePoison.attacking = LaserNNetz.attacking = true;
        Console.SetOut(printed);
    }

    public void Dispose() => File.Delete(PlayerPrefs.path);

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines) Program.Run(line);
    }

    protected static void Save(int value, params string[] keys)
    {
        foreach (var key in keys) PlayerPrefs.SetInt(key, value);
    }

    protected static int Saved(string key) => PlayerPrefs.GetInt(key);

    /// <summary>
    /// Counts matches over all output since the test began, so counts add up across its steps.
    /// </summary>
    protected int Printed(string pattern) => Regex.Matches(printed.ToString(), pattern).Count;

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static GameObject[] Tagged(params string[] tags) => tags.SelectMany(GameObject.FindGameObjectsWithTag).ToArray();
}
