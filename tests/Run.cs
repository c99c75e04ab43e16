using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own save file and a fresh start of the host.</summary>
public abstract class Run : IDisposable
{
    protected Run()
    {
        ES3.path = Path.Combine(Path.GetTempPath(), "es3-" + Guid.NewGuid() + ".es3");
    }
    public void Dispose() => File.Delete(ES3.path);

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    protected static string Text(string name) => Find<Text>(name).text;
    protected static GameSys gs => Find<GameSys>("GameSys");
    protected static TopGameSystem tgs => Find<TopGameSystem>("TopGameSystem");
    protected static float PlayerX => GameObject.Find("PC").transform.position.x;
    protected static void Type(params string[] lines)
    {
        foreach (var l in lines) Host.Command(l, s => { });
    }
    /// <summary>Walks the player onto the tile whose centre is x, as typed keys do.</summary>
    protected static void Walk(float x)
    {
        for (int i = 0; i < 400 && Math.Abs(PlayerX - x) > 0.15f; i++)
            Type((PlayerX < x ? "hold D " : "hold A ") + (Math.Abs(PlayerX - x) > 1.5f ? 20 : 3), "wait " + (Math.Abs(PlayerX - x) > 1.5f ? 0 : 20));
        Type("wait 30");
    }
    /// <summary>Runs frames until the condition holds, for at most the given game seconds.</summary>
    protected static bool Until(Func<bool> done, int seconds)
    {
        for (int i = 0; i < seconds * 60 && !done(); i++) Type("wait 1");
        return done();
    }
    protected static GameObject First(string name) => Player.objects.First(g => g.name == name);
    protected static int Count(string name) => Player.objects.Count(g => g.name == name);
    /// <summary>Starts the game from a clean save into stage 1, with the help screen closed.</summary>
    protected static void StartStage1()
    {
        Host.Boot();
        Type("wait 70", "press Space", "wait 5");
        Assert.Empty(Player.errors);
    }
}
