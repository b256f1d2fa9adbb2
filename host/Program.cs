// The program that does Unity's part: builds the game's assets and scene, runs its frames, takes
// one command a line on standard input and prints every Debug line and UI text change.
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        int seed = Environment.TickCount;
        string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DungeonGame");
        Settings.TooltipLanguage language = Settings.TooltipLanguage.EN;
        Settings.GameMode mode = Settings.GameMode.NORMAL;
        string serverVersion = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
            else if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--language") language = Enum.Parse<Settings.TooltipLanguage>(args[i + 1]);
            else if (args[i] == "--mode") mode = Enum.Parse<Settings.GameMode>(args[i + 1]);
            else if (args[i] == "--server-version") serverVersion = args[i + 1];
        }
        using (GameScene scene = new GameScene(seed, data, Console.WriteLine, language, mode, serverVersion))
        {
            string line;
            while ((line = Console.ReadLine()) != null && scene.Command(line, Console.WriteLine))
            {
            }
        }
    }
}
