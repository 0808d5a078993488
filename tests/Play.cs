using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine is one static host, as the engine is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the player program does: a fresh engine with its own prefs file, scene 0,
// the title's animation event, then frames.
public static class Play
{
    public static string NewPrefs()
    {
        string path = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs");
        Environment.SetEnvironmentVariable("GAME_PREFS", path);
        Host.Reset();
        return path;
    }

    // A prefs file holding a save with these changes to a new game.
    public static void SavedGame(Action<DataManager> change)
    {
        NewPrefs();
        SaveAndLoad save = new GameObject("SaveAndLoad").AddComponent<SaveAndLoad>();
        change(DataManager.Instance);
        save.SaveData();
    }

    // A save past the first-run panels (tutorial, event orbs, lite promo, review), with these changes.
    public static void Saved(Action<DataManager> change)
    {
        SavedGame(d =>
        {
            d.firstTutorial = false; d.eventOrbPanel = true; d.ahriLitePanel = true; d.reviewPanel = false;
            change(d);
        });
    }

    // Scene 0, the title's animation event, scene 1; the first tutorial closed unless asked not to.
    public static void Start(bool endTutorial = true)
    {
        Host.Boot();
        Host.Step();
        Call("TitleController", "EndWarning");
        if (endTutorial && DataManager.Instance.firstTutorial)
            Call("TextManager", "EndTutorial");
    }

    // What a button or an animation event does: the method, then its frame and the next.
    public static void Call(string objectName, string method, params object[] args)
    {
        GameObject go = Host.FindAny(objectName);
        var target = go.GetComponents<MonoBehaviour>().First(c => c.GetType().GetMethod(method,
            System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic) != null);
        target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
            .Invoke(target, args);
        Host.Step();
        Host.Step();
    }

    public static T Find<T>(string objectName) => Host.FindAny(objectName).GetComponent<T>();

    // The text shown at that path (as `show` prints it), or null when it is not on screen.
    public static string Screen(string path) => Host.Texts().Where(t => t.path == path).Select(t => t.text).FirstOrDefault();

    // The text a script shows in one of its own widgets (a blank named "<object>/<field>").
    public static string Shown(string owner, string field) => Screen(owner + "/" + owner + "/" + field);

    // Runs frames until the condition holds, for at most that many seconds; true if it held.
    public static bool Until(Func<bool> condition, float seconds)
    {
        for (float t = 0; t < seconds && !Host.QuitRequested; t += Host.FrameStep)
        {
            if (condition()) return true;
            Host.Step();
        }
        return condition();
    }
}
