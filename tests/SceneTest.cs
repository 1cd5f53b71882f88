using System;
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new run (empty scene, new player, signed out), builds its scene with the
/// example's scene code and reads what the stand-ins printed.
/// </summary>
public abstract class SceneTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Engine.Reset();
        Engine.SceneLoader = Scenes.Load;
        PlayerPrefs.DeleteAll();
        FB.LogOut();
        FB.Scores.Clear();
        Advertisement.result = ShowResult.Finished;
        Console.SetOut(output);
    }

    public void Dispose() => Console.SetOut(console);

    protected string Output => output.ToString();

    protected static void Load(string level)
    {
        Scenes.Load(level);
        Frames(1);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step(Scenes.FrameTime);
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>The scene's object of that name, active or not.</summary>
    protected static GameObject Get(string name) => Engine.Objects.First(o => o.name == name);

    protected static bool Shown(string name) => Get(name).activeInHierarchy;

    protected static string TextOf(string name) => Get(name).GetComponent<Text>().text;

    protected static bool Played(string sound) => Get(sound).GetComponent<AudioSource>().isPlaying;

    protected static void Call(object target, string method) => target.GetType().GetMethod(method).Invoke(target, null);
}
