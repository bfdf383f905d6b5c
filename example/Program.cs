// The start: does the engine's part for the game. It registers the scenes, loads the menu and plays
// from typed commands, one per line; each frame is 0.02 s, 50 a second.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Register has to come first: Launch loads scene 0 by calling the builder that Register puts in
// Engine.scenes, and the Frame after it gives the menu's scripts their Start before any command is
// read.
Scenes.Register();
Engine.Launch();
Engine.Frame();
Console.WriteLine(Commands.help);
string line;
// ReadLine gives null when input ends, so piped commands stop the loop just as quit does, and Quit
// still sends OnApplicationQuit and saves the prefs.
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Commands.Run(line);
}
Engine.Quit();

public static class Commands
{
    public const string help = "Commands: drive X Z, wait S, tap NAME [N], pause, resume, show, quit";

    public static void Run(string line)
    {
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line splits into no words, so FirstOrDefault gives null and the first case
        // ignores it; an unknown first word prints the help.
        switch (word.FirstOrDefault())
        {
            case null: break;
            case "drive": Drive(Number(word, 1), Number(word, 2)); break;
            case "wait": Wait(Number(word, 1)); break;
            case "tap": Tap(word.Length > 1 ? word[1] : "", Number(word, 2)); break;
            case "pause": Engine.Pause(true); break;
            case "resume": Engine.Pause(false); break;
            case "show": Show(); break;
            default: Console.WriteLine(help); break;
        }
    }

    /// <summary>
    /// A word that is missing or is not a number reads as 0; the invariant culture makes 1.5 parse
    /// the same on every machine.
    /// </summary>
    static float Number(string[] word, int i) => word.Length > i && float.TryParse(word[i], NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0;

    public static void Wait(float seconds)
    {
        // The frame count is seconds × 50, rounded to even on a tie: wait 1.234 runs 62 frames,
        // while wait 0.01 gives 0.5 and runs none, as a negative time does.
        for (int i = 0; i < Math.Round(seconds * 50); i++)
        {
            Engine.Frame();
        }
    }

    /// <summary>Turns the bus toward (x, z) and drives it there at 36 km/h, then stops; ends early when game time stops.</summary>
    public static void Drive(float x, float z)
    {
        if (Engine.loadedScene != 1)
        {
            Console.WriteLine("There is no bus in this scene.");
            return;
        }
        Transform bus = Scenes.bus;
        Vector3 target = new Vector3(x, bus.position.y, z);
        // When the bus is already at (x, z), the direction is zero and LookRotation gives the
        // identity, facing +z.
        bus.rotation = Quaternion.LookRotation(target - bus.position);
        // The step is 10 × 0.02 = 0.2 a frame, or 10 units a second. It uses fixedDeltaTime rather
        // than deltaTime, so at a time scale of 0.5 the bus still covers 0.2 a frame.
        float left, step = 10f * Time.fixedDeltaTime;
        // The loop ends when the bus sits on the target or when the time scale is 0; in the second
        // case the bus stays short of the target.
        while (Time.timeScale > 0 && (left = Vector3.Distance(bus.position, target)) > 0)
        {
            // The last step snaps onto the target so the distance becomes exactly 0: with 0.5
            // left, the bus moves 0.2, 0.2, then about 0.1.
            bus.position = left <= step ? target : bus.position + (target - bus.position) * (step / left);
            Engine.Frame();
        }
        Wait(0.1f);
    }

    /// <summary>Presses the button wired to the public method name, with n where the method takes a number.</summary>
    public static void Tap(string name, float n = 0)
    {
        if (!Scenes.buttons.TryGetValue(name, out MonoBehaviour target))
        {
            Console.WriteLine("No button here calls " + name + ".");
            return;
        }
        // Engine.Call passes only as many arguments as the method has parameters and converts n to
        // that type, so a method without a parameter ignores n.
        Engine.Call(target, name, n);
        Engine.Frame();
    }

    static void Show()
    {
        Console.WriteLine("Scene " + Engine.loadedScene + (Engine.loadedScene == 0 ? " (menu)" : " (game)"));
        if (Engine.loadedScene == 0)
        {
            Console.WriteLine("Loader " + Shown(Scenes.loader) + ", slider " + Scenes.loaderSlider.value.ToString("0.00", CultureInfo.InvariantCulture)
                + ", text \"" + Scenes.loaderText.text + "\"" + (Scenes.loaderText.color.r == 1 ? " in white" : ""));
            Console.WriteLine("Music muted: " + Scenes.music.mute);
            return;
        }
        Console.WriteLine("Dashboard: " + Scenes.kmhLabel.text.Replace("\n", " "));
        Console.WriteLine("Cash: " + Scenes.cashText.text + ", time: " + Scenes.timeText.text + ", fuel: "
            + string.Join(" ", Scenes.fuelSliders.Select(s => s.value.ToString("0.000", CultureInfo.InvariantCulture))));
        Console.WriteLine("Open panels: " + Names(Scenes.panals.Append(Scenes.emptyPanal).Append(Scenes.tankFullText)));
        Console.WriteLine("Streets shown: " + Names(Scenes.streets.Concat(Scenes.numbers.SelectMany(n => n).Select(n => n.gameObject))));
        Transform target = Scenes.arrow.target;
        Console.WriteLine("Arrow at " + Scenes.arrow.transform.position + ", pointing away from " + (target == null ? "nothing" : target.gameObject.name + " at " + target.position));
        Animator hana = Scenes.hana.GetComponent<Animator>();
        Console.WriteLine("Hana " + Shown(Scenes.hana) + (hana.GetBool("walk") ? ", walking" : "") + " at " + Scenes.hana.transform.position);
        Console.WriteLine("Pickup cylinder " + Shown(Scenes.pickupCylinder) + " at " + Scenes.pickupCylinder.transform.position
            + ", drop-off cylinder " + Shown(Scenes.dropOffCylinder) + " at " + Scenes.dropOffCylinder.transform.position);
        Console.WriteLine("Bus at " + Scenes.bus.position);
    }

    /// <summary>
    /// An object that is active itself but not in the hierarchy is hidden through an ancestor, so
    /// it has a parent, and the text names that parent.
    /// </summary>
    static string Shown(GameObject item) => item.activeInHierarchy ? "shown" : item.activeSelf ? "hidden with " + item.transform.parent.gameObject.name : "hidden";

    static string Names(System.Collections.Generic.IEnumerable<GameObject> items) => string.Join(", ", items.Where(i => i.activeInHierarchy).Select(i => i.name));
}
