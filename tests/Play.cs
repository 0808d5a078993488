using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one static host, as the engine is one per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh engine with its own prefs file for each test.
public static class Play
{
    public static string NewPrefs()
    {
        string path = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N") + ".prefs");
        Environment.SetEnvironmentVariable("GAME_PREFS", path);
        Host.Reset();
        return path;
    }
}
