// Starts the game as a fresh install does and plays it as a player would: clicks, keys and time.
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The engine is one world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    /// <summary>A fresh start: nothing saved, the game's statics as a new process has them, and the scene loaded.</summary>
    public static void Start(string scene = "Menu", params (string key, int value)[] saved)
    {
        System.Console.SetError(TextWriter.Null);
        Engine.Reset();
        Random.InitState(1);
        PauseUI.gameIsPaused = false;
        FollowTarget.zoomed = false;
        DeadUI.startDeadUI = false;
        LevelLoader.isLoading = false;
        Scenes.Register();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        SceneManager.LoadScene(scene);
    }

    public static void Wait(float seconds) => Engine.Wait(seconds);
    public static void Click(string name) => Assert.True(EventSystem.Click(name), "no button took the click: " + name);
    public static T Find<T>() where T : Object => Object.FindObjectOfType<T>();
    public static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
    public static bool Plays(string sound) => AudioManager.instance.sounds.First(s => s.name == sound).source.isPlaying;
    public static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Runs frames until the scene is loaded, as a player waits on the loading screen.</summary>
    public static void WaitFor(string scene)
    {
        for (int i = 0; i < 600 && Scene != scene; i++) Engine.Frame(1f / 60f);
        Assert.Equal(scene, Scene);
    }
}
