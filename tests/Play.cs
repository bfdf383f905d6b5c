using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep their state in statics and prefs: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, each test with clean mission state and a prefs file of its own.</summary>
static class Play
{
    static StringWriter log;

    public static string Launch(int scene = 1, string prefsFile = null)
    {
        GameController.Reset();
        Engine.prefsFile = prefsFile ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        Console.SetOut(log = new StringWriter());
        Scenes.Register();
        Engine.Launch();
        if (scene == 1)
        {
            SceneManager.LoadScene(1);
        }
        Engine.Frame();
        return Engine.prefsFile;
    }

    public static int Logged(string text) => Regex.Matches(log.ToString(), Regex.Escape(text)).Count;

    public static Transform Number(int street, int number) => Scenes.numbers[street - 1][number - 1];

    public static GameObject[] ShownNumbers() => Scenes.numbers.SelectMany(n => n).Select(n => n.gameObject).Where(n => n.activeInHierarchy).ToArray();

    /// <summary>Stops 5 units south of Hana, inside the pickup cylinder, and lets her walk to the door.</summary>
    public static void Board()
    {
        Vector3 hana = Scenes.hana.transform.position;
        Commands.Drive(hana.x, hana.z - 5);
        for (int i = 0; i < 500 && Scenes.hana.activeInHierarchy; i++)
        {
            Engine.Frame();
        }
    }
}
