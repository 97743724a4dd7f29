using System;
using System.IO;
using UnityEngine;

// The engine is global, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // A fresh install: no stored progress, the game launched as the player starts it.
    public static void FreshLaunch()
    {
        File.Delete("PlayerPrefs.txt");
        CarSelection.truck_number = 0;
        Player.Launch();
    }

    // A fresh launch, through the splash and the menu's play button into truck selection.
    public static void TruckSelection()
    {
        FreshLaunch();
        Run("wait 2", "click Btn_Play", "wait 0.1");
    }

    // Types the actions into the started game and returns what it printed.
    public static string Run(params string[] actions)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (var action in actions) Player.Run(action);
        return output.ToString();
    }

    public static bool Shows(string name) => GameObject.Find(name) != null;
}
