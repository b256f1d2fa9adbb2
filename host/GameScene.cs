// The host's scene: what the Unity editor's scene held (the Main Camera and the Loader with the
// GameMaster prefab), the loop that Unity ran, and the input and screen of a player, as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class GameScene : IDisposable
{
    public const string Version = "Version 1.0";
    readonly ScoreServer server;

    public Camera Camera { get; private set; }

    // A new game: the engine is emptied, the assets built, the scene loaded; the first frame runs.
    // The language and mode are the Settings that the scene's GameMaster holds; the score server
    // answers serverVersion (null: the game's) and keeps its accounts in the data folder.
    public GameScene(int seed, string dataDirectory, Action<string> output, Settings.TooltipLanguage language = Settings.TooltipLanguage.EN,
        Settings.GameMode mode = Settings.GameMode.NORMAL, string serverVersion = null)
    {
        EngineLoop.Reset();
        EngineLoop.Output += output;
        UnityEngine.Random.InitState(seed);
        Application.persistentDataPath = dataDirectory;
        Directory.CreateDirectory(dataDirectory);
        server = new ScoreServer(serverVersion ?? Version.Split(' ')[1], Path.Combine(dataDirectory, "scores"));
        WWWUtils.webappAddress = server.Address;
        GameMaster.currentLevel = 0;
        EnemyBuffsManager.playerSlowed = EnemyBuffsManager.playerPoisoned = false;

        EngineLoop.BuildingAssets = true;
        GameObject gameMaster = Prefabs.GameMaster();
        EngineLoop.BuildingAssets = false;
        Settings settings = gameMaster.GetComponentInChildren<GameMaster>().settings;
        settings.tooltipLang = language;
        settings.gameMode = mode;

        GameObject cameraObject = new GameObject("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0, 0, -10);
        Camera = cameraObject.AddComponent<Camera>();
        Camera.orthographicSize = 90;
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject loader = new GameObject("Loader");
        loader.AddComponent<Loader>().gameMaster = gameMaster;
        Step(1);
    }

    public void Step(int frames)
    {
        for (int i = 0; i < frames; i++)
            EngineLoop.Step();
    }

    // Steps until the condition holds; false when it did not within the frames given.
    public bool StepUntil(Func<bool> condition, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            if (condition())
                return true;
            EngineLoop.Step();
        }
        return condition();
    }

    public void Hold(string button) { CrossPlatformInputManager.SetButtonDown(button); }

    public void Release(string button) { CrossPlatformInputManager.SetButtonUp(button); }

    public void Axis(string axis, float value) { CrossPlatformInputManager.SetAxis(axis, value); }

    // A UI button's onClick, as a player's click or the EventSystem's submit does it.
    public bool Click(string name)
    {
        GameObject button = GameObject.Find(name);
        if (button == null || button.GetComponent<Button>() == null || !button.GetComponent<Button>().interactable)
            return false;
        button.GetComponent<Button>().onClick.Invoke();
        return true;
    }

    // The renderer's part: the active sprites that the camera sees, floors and walls counted, then
    // the active UI texts that show something.
    public List<string> Look()
    {
        List<string> seen = new List<string>();
        Dictionary<string, int> tiles = new Dictionary<string, int>();
        Vector3 c = Camera.transform.position;
        float halfHeight = Camera.orthographicSize, halfWidth = halfHeight * Camera.aspect;
        foreach (GameObject go in EngineLoop.SceneObjects())
        {
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            Vector3 p = go.transform.position;
            if (sprite == null || !sprite.enabled || Mathf.Abs(p.x - c.x) > halfWidth || Mathf.Abs(p.y - c.y) > halfHeight)
                continue;
            string name = (go.name == "Graphics" ? go.transform.parent.name : go.name).Replace("(Clone)", "");
            if (go.tag == "RoomWall" || name.EndsWith("Floor"))
                tiles[name] = tiles.TryGetValue(name, out int count) ? count + 1 : 1;
            else
                seen.Add(name + " (" + p.x.ToString("0", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0", CultureInfo.InvariantCulture) + ")");
        }
        foreach (KeyValuePair<string, int> tile in tiles)
            seen.Add(tile.Key + " x" + tile.Value);
        foreach (GameObject go in EngineLoop.SceneObjects())
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && text.text != "")
                seen.Add("[" + go.name + "] " + text.text);
        }
        return seen;
    }

    // One input line; false on quit.
    public bool Command(string line, Action<string> output)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return true;
        try
        {
            switch (words[0])
            {
                case "hold": Hold(words[1]); break;
                case "release": Release(words[1]); break;
                case "axis": Axis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                case "wait": Step(int.Parse(words[1])); break;
                case "click": if (!Click(words[1])) output("no active button " + words[1]); break;
                case "login": GameMaster.instance.Login(words[1], words[2]); break;
                case "look": foreach (string seen in Look()) output("  " + seen); break;
                case "quit": return false;
                default: output("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is OverflowException)
        {
            output("missing or bad argument: " + line.Trim());
        }
        return true;
    }

    public void Dispose()
    {
        EngineLoop.Quit();
        EngineLoop.Reset();
        server.Dispose();
    }
}
