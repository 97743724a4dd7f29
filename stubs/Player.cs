// Stand-in for the host program (the Unity player): it loads the scenes of the build (stubs/Scenes.cs), runs
// their frames on game time, and takes the player's actions, one per line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static readonly string[] BuildOrder = { "Splash", "MainMenu", "CarSelection", "LevelSelection",
        "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10" };
    const float Step = 1 / 16f;
    internal static int sceneIndex;
    internal static string pending;
    internal static bool quit;

    static void Main()
    {
        Launch();
        string line;
        while (!quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Launch()
    {
        PlayerPrefs.Load();
        Time.timeScale = 1;
        quit = false;
        Load(BuildOrder[0]);
    }

    public static void Run(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (a.FirstOrDefault())
        {
            case null: break;
            case "wait":
                // Game time here moves a fixed 1/16 s per frame, whatever real time passes. The
                // Unity player steps Time.time by the real frame time.
                for (int n = (int)Math.Round(float.Parse(a[1], CultureInfo.InvariantCulture) / Step); n > 0 && !quit; n--) Frame();
                break;
            case "click":
                var button = GameObject.Find(a[1])?.GetComponent<Button>();
                if (button != null && button.interactable) button.onClick();
                else Console.WriteLine("nothing to click: " + a[1]);
                break;
            case "touch":
            case "hit":
                GameObject first = GameObject.Find(a[1]), other = GameObject.Find(a[2]);
                var collider = other?.GetComponent<Collider>();
                // Only the first object's scripts get the message here. Unity sends OnTriggerEnter
                // and OnCollisionEnter to the scripts of both objects.
                if (first?.GetComponent<Collider>() == null || other == null || (a[0] == "touch" && collider == null))
                    Console.WriteLine("nothing happens");
                else
                    foreach (var script in first.components.OfType<MonoBehaviour>().ToList())
                        if (a[0] == "touch") script.Call("OnTriggerEnter", collider);
                        else script.Call("OnCollisionEnter", new Collision { gameObject = other });
                break;
            case "key":
                Input.keyDown = a[1];
                Frame();
                Input.keyDown = null;
                break;
            case "show": Show(); break;
            default: Console.WriteLine("unknown action: " + line); break;
        }
        if (pending != null) Load(pending);
    }

    // The old scene's objects and coroutines go; the new scene's objects are made, then woken.
    static void Load(string name)
    {
        pending = null;
        // Scripts of the old scene get no OnDestroy here, unlike Unity, which calls it when a
        // scene is unloaded.
        GameObject.scene.Clear();
        Coroutine.running.Clear();
        sceneIndex = Array.IndexOf(BuildOrder, name);
        Scenes.Build(name);
        Console.WriteLine("loaded " + name);
        Wake();
    }

    static bool InActiveObject(MonoBehaviour script) =>
        script.gameObject.activeInHierarchy && GameObject.scene.Contains(script.gameObject);

    static bool Live(MonoBehaviour script) => script.enabled && script.awake && InActiveObject(script);

    static MonoBehaviour[] Scripts() => GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

    // Awake, once, for the scripts of every active object of the scene.
    internal static void Wake()
    {
        foreach (var script in Scripts())
            if (!script.awake && InActiveObject(script))
            {
                script.awake = true;
                script.Call("Awake");
            }
    }

    static void Frame()
    {
        foreach (var script in Scripts())
            if (Live(script) && !script.started)
            {
                script.started = true;
                script.Call("Start");
            }
        foreach (var script in Scripts())
            if (Live(script) && script.started) script.Call("Update");
        Time.time += Step * Time.timeScale;
        foreach (var coroutine in Coroutine.running.ToList())
            if (!GameObject.scene.Contains(coroutine.owner.gameObject)) Coroutine.running.Remove(coroutine);
            else if (coroutine.due <= Time.time) coroutine.Step();
        if (pending != null) Load(pending);
    }

    static void Show()
    {
        Console.WriteLine("scene " + BuildOrder[sceneIndex] + ", volume " + AudioListener.volume);
        foreach (var g in GameObject.scene.Where(g => g.activeInHierarchy))
        {
            var line = "  " + g.name;
            for (var p = g.transform.parent; p != null; p = p.parent) line = "  " + line;
            var text = g.GetComponent<Text>();
            if (text != null) line += " text=\"" + text.text + "\"";
            var image = g.GetComponent<Image>();
            if (image != null) line += " fill=" + image.fillAmount + " enabled=" + image.enabled;
            var button = g.GetComponent<Button>();
            if (button != null) line += " interactable=" + button.interactable;
            if (!g.transform.position.Equals(default(Vector3))) line += " position=" + g.transform.position;
            if (!g.transform.eulerAngles.Equals(default(Vector3))) line += " rotation=" + g.transform.eulerAngles;
            Console.WriteLine(line);
        }
    }
}
