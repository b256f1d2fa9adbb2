/*
 * Starts a new game for each test. The game scene is built from a seed and its own temporary data
 * directory, and every printed line goes into Output. Start may be called again to restart, and it
 * disposes the previous scene first. Master, Player and Level read the static GameMaster.instance,
 * so tests run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A new game per test, started as the host starts it, with its printed lines kept.
public abstract class Play : IDisposable
{
    protected readonly List<string> Output = new List<string>();
    /// <summary>
    /// A unique temporary folder for each instance; Dispose deletes it with its saves and config.
    /// </summary>
    protected readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "dungeon-tests-" + Guid.NewGuid().ToString("N"));
    protected GameScene Game;

    protected Play() : this(1) { }

    protected Play(int seed)
    {
        Start(seed);
    }

    protected void Start(int seed)
    {
        // Disposes any earlier scene before a restart.
        Game?.Dispose();
        Game = new GameScene(seed, DataDirectory, Output.Add);
        // The level counts as started once a quest exists; two more steps let it settle.
        Assert.True(Game.StepUntil(() => GameMaster.instance.CurrentQuest != null, 200), "the level did not start");
        Game.Step(2);
    }

    protected static GameMaster Master => GameMaster.instance;
    protected static PlayerData Player => GameMaster.instance.pd;
    protected static Dungeon Level => GameMaster.instance.CurrentDungeon.GetComponent<Dungeon>();

    // A button held for a few frames, then let go.
    protected void Press(string button, int frames = 2)
    {
        // Press holds for the given frames, releases, and then takes one more step, so the release
        // is seen.
        Game.Hold(button);
        Game.Step(frames);
        Game.Release(button);
        Game.Step(1);
    }

    protected bool Printed(string text) => Output.Any(line => line.Contains(text));

    public void Dispose()
    {
        Game.Dispose();
        if (Directory.Exists(DataDirectory))
            Directory.Delete(DataDirectory, true);
    }
}
