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
    /// <summary>Starts the game from a clean save into stage 1, with the help screen closed.</summary>
    protected static void StartStage1()
    {
        Host.Boot();
        Type("wait 70", "press Space", "wait 5");
        Assert.Empty(Player.errors);
    }
}
