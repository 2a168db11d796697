// What each test starts from: a fresh engine, its own save folder, the host's asset table and the stand-in
// for the game's server. The engine is one process-wide state, so the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly GameServerStandIn Server;
    protected readonly string SaveFolder;

    protected GameTest()
    {
        SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(SaveFolder);
        Application.PersistentDataPathOverride = SaveFolder;
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        // the game's save table is read once per process: each test starts from its own empty save
        typeof(TPlayerPrefs).GetField("m_PlayerPreference", BindingFlags.NonPublic | BindingFlags.Static)
            .SetValue(null, new Dictionary<string, string>());
        Server = GameServerStandIn.Start();
        WWW.GameServerUrl = Server.Url;
        HostAssets.Register();
    }

    /// <summary>Loads a scene as the game does and runs frames until it is built.</summary>
    protected void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.RunFrames(2);
    }

    /// <summary>A server stand-in started from a state file holding the operator's data given, in place of the empty one.</summary>
    protected GameServerStandIn ServerWith(string stateJson)
    {
        string state = Path.Combine(SaveFolder, "server.json");
        File.WriteAllText(state, stateJson);
        GameServerStandIn server = GameServerStandIn.Start(0, state);
        WWW.GameServerUrl = server.Url;
        return server;
    }

    /// <summary>Runs frames until the condition holds or the frame budget is spent.</summary>
    protected bool RunUntil(Func<bool> condition, int frames = 600)
    {
        for (int i = 0; i < frames && !condition(); i++)
            Engine.RunFrames(1);
        return condition();
    }

    /// <summary>What the game prints (its log) while the player does what is given.</summary>
    protected static string Printed(Action play)
    {
        var log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try { play(); }
        finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>A restart of the program: it quits, and a new engine and the game's statics start again from the save
    /// (TPlayerPrefs reads its file once per process), with the first hero selected.</summary>
    protected static void Restart()
    {
        Engine.SendApplicationQuit();
        Engine.Reset();
        typeof(TPlayerPrefs).GetField("m_PlayerPreference", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<string, string>());
        TPlayerPrefs.Load("TPlayerPrefs");
        DHGlobal.g_CurrentPlayerIndex = PLAYER.WARRIOR;
        DHGlobal.m_LoadingSceneName = null;
        HostAssets.Register();
    }

    /// <summary>Starts the game at its first scene, whose SingltonObject keeps the game's globals across scene loads.</summary>
    protected void StartGame()
    {
        Load(HostAssets.FirstScene);
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        Server.Dispose();
        try { Directory.Delete(SaveFolder, true); } catch (IOException) { }
    }
}
