// Runs the program as it is joined: the start's scenes and commands, in a fresh data folder per test.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
    protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "td-test-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();

    protected Game()
    {
        Directory.CreateDirectory(dataDir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Environment.SetEnvironmentVariable("FIREBASE_DB", Path.Combine(dataDir, "firebase-db.json"));
        Environment.SetEnvironmentVariable("GAME_ACCOUNT", null);
        Engine.Out = output;
    }

    /// <summary>Starts the player (again): the first scene, as the start command does.</summary>
    protected void Boot() { Host.Boot(); }

    /// <summary>Runs start commands, one a line; returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        var sb = output.GetStringBuilder();
        sb.Clear();
        foreach (var c in commands) Host.Command(c);
        return output.ToString();
    }

    protected static T Find<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }
    protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

    public void Dispose()
    {
        Engine.Out = Console.Out;
        Directory.Delete(dataDir, true);
    }
}
