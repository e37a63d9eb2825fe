using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty PlayerPrefs, launches the game as the example host does and drives
/// it with the host's own commands.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "sniper-game-tests", "playerprefs.txt");
        PlayerPrefs.DeleteAll();
        Console.SetError(log);
        Time.timeScale = 1f;
        Engine.quit = false;
        GlobalScripts.NextValu = 0;
        GlobalScripts.BackValueMissionStatement = 0;
        Selectmanage.count = 0;
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command, TextWriter.Null);
        }
    }

    protected static void Launch(int levelNum = 0)
    {
        PlayerPrefs.SetInt("level_num", levelNum);
        Host.Launch();
    }

    /// <summary>Mission n from the menu through the loading scene; playing is past the 1 s logo.</summary>
    protected static void Mission(int n, bool playing = true)
    {
        Launch(n - 1);
        Do("click Selectmanage.Play_Button", "click Selectmanage.Continue_Button", "wait 0.1");
        if (playing)
        {
            Do("wait 1");
        }
    }

    /// <summary>An object by its path, active or not.</summary>
    protected static GameObject Get(string path)
    {
        string[] names = path.Split('/');
        Transform t = Engine.All().First(g => g.transform.parent == null && g.name == names[0]).transform;
        foreach (string name in names.Skip(1))
        {
            t = t.FindChild(name);
        }
        return t.gameObject;
    }

    protected static bool Shown(string path)
    {
        return Get(path).activeInHierarchy;
    }

    protected static string Text(string path)
    {
        return Get(path).GetComponent<Text>().text;
    }

    /// <summary>Drags the aim onto the object at path, as a player would, and lets it settle.</summary>
    protected static void AimAt(string path)
    {
        Transform eye = Get("Player/FPSmain").transform;
        Vector3 d = Get(path).transform.position - eye.position;
        Vector3 now = eye.rotation.eulerAngles;
        float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
        float pitch = (float)(Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
        Do(FormattableString.Invariant($"drag {Turn(yaw - now.y) / 0.75f} {Turn(pitch - now.x) / 0.75f}"), "wait 1");
    }

    static float Turn(float degrees)
    {
        return ((degrees % 360f) + 540f) % 360f - 180f;
    }

    protected static void FireAt(string path)
    {
        AimAt(path);
        Do("click PlayerCntrlr.Fire");
    }
}
