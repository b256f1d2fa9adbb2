// Stand-in for Unity's UnityEngine.Resources (assets the host registers under a path such as
// "Prefabs/Weapons/Sword") and UnityEngine.Application (persistentDataPath, set by the host).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

        public static void Register(string path, Object asset) { assets.Add(new KeyValuePair<string, Object>(path.Trim('/'), asset)); }

        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            path = path.Trim('/');
            foreach (var entry in assets) if (entry.Key == path && entry.Value is T t) return t;
            return null;
        }

        // Everything registered in that folder and its subfolders.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = path.Trim('/');
            var found = new List<T>();
            foreach (var entry in assets)
                if ((folder.Length == 0 || entry.Key.StartsWith(folder + "/")) && entry.Value is T t) found.Add(t);
            return found.ToArray();
        }

        internal static void Clear() { assets.Clear(); }
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();
    }
}
