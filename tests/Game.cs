// Runs the program as it is joined: the start's scenes and commands, in a fresh data folder per test.
using System;
using System.IO;
using System.Linq;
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
    protected static string Text(string path) { return Find<TMPro.TextMeshPro>(path).text; }
    protected static bool Shown(string path) { return Host.Find(path) != null; }

    protected static GamePlay_Control Play { get { return GamePlay_Control.Instance; } }
    protected static Enemy_Control[] Alive { get { return UnityEngine.Object.FindObjectsOfType<Enemy_Control>().Where(e => e.isLife()).ToArray(); } }

    /// <summary>Kills every enemy on the map through its own damage path.</summary>
    protected static void KillAll() { foreach (var e in Alive) e.GetComponent<ICharacter>().Hit(1000, null, 0); }

    /// <summary>A goblin standing at x y (no road), alive.</summary>
    protected static Enemy_Control Goblin(float x, float y)
    {
        var goblin = Play.CreateEnemy(0);
        goblin.GetComponent<ICharacter>().Init();
        goblin.transform.position = new Vector3(x, y, 0);
        return goblin.GetComponent<Enemy_Control>();
    }

    /// <summary>Runs frames until done, at most seconds.</summary>
    protected void Until(Func<bool> done, float seconds = 4)
    {
        for (float t = 0; t < seconds && !done(); t += 0.1f) Run("wait 0.1");
        Assert.True(done());
    }

    public void Dispose()
    {
        Engine.Out = Console.Out;
        Directory.Delete(dataDir, true);
    }
}
