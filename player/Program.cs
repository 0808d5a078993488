// The player program: the engine's own part that the scripts don't hold. It loads scene 0, runs
// the frame loop, passes the player's taps and keys, fires the animation events that the missing
// animations would fire (as plain method calls), and shows the screen. One command a line:
//   <object> <method> [argument]   call a method (a button or an animation event)
//   click <object>                 a Button's own listeners
//   wait <seconds>                 run frames for that much unscaled time
//   touch <object> | key <name>    one touch at the object / one key press
//   pause | resume                 OnApplicationPause(true / false)
//   show [object]                  every active Text (under that object), with its path,
//                                  the object's own sprite and the last sounds under it
//   quit                           ends
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Host.Boot();
        Host.Step();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) continue;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Host.Print("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
            }
        }
    }

    static void Run(string[] words)
    {
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "quit": Application.Quit(); return;
            case "wait": Host.Run(float.Parse(arg, CultureInfo.InvariantCulture)); return;
            case "pause": Host.Pause(true); Host.Step(); return;
            case "resume": Host.Pause(false); Host.Step(); return;
            case "key": Host.Key(arg); return;
            case "touch": Host.Touch(Find(arg)); return;
            case "click":
                if (!Find(arg).GetComponent<Button>().Click()) Host.Print("(the button can't be pressed)");
                Host.Step();
                return;
            case "show":
                foreach (var (path, text) in Host.Texts(arg == null ? null : Find(arg)))
                    Host.Print(path + ": " + text.Replace("\n", "\\n"));
                // A named object's own sprite too (the background, the heroine's face), and the
                // last sound of each audio source under it.
                if (arg == null) return;
                var sprite = Find(arg).GetComponent<SpriteRenderer>();
                if (sprite != null) Host.Print(arg + " [sprite]: " + sprite.sprite?.name);
                ShowSounds(Find(arg).transform);
                return;
        }
        if (arg == null) throw new ArgumentException("unknown command " + words[0]);
        Call(Find(words[0]), arg, words.Length > 2 ? words[2] : null);
        // The frame the call happened in, and the next (a scene loaded at the end of the first
        // starts its scripts in the second).
        Host.Step();
        Host.Step();
    }

    static void ShowSounds(Transform t)
    {
        var source = t.GetComponent<AudioSource>();
        if (source != null && source.lastPlayed != null) Host.Print(Host.PathOf(t.gameObject) + " [sound]: " + source.lastPlayed.name);
        foreach (Transform child in t) ShowSounds(child);
    }

    static GameObject Find(string name)
    {
        return Host.FindAny(name) ?? throw new ArgumentException("no object " + name);
    }

    // The method on the object itself (SetActive) or on the first component that has it.
    static void Call(GameObject go, string method, string arg)
    {
        if (method == "SetActive") { go.SetActive(bool.Parse(arg)); return; }
        int count = arg == null ? 0 : 1;
        foreach (var c in go.GetComponents<Component>())
        {
            var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
            if (m == null) continue;
            object[] args = count == 0 ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            object result = m.Invoke(c, args);
            if (result is System.Collections.IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
            return;
        }
        throw new ArgumentException(go.name + " has no method " + method);
    }
}
