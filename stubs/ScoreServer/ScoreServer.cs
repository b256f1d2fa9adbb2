// Stand-in for the game's online score server (the web app that WWWUtils calls under /scores).
// Plain: accounts and the best score per game mode, kept in a file (a line "user password", then
// "user_MODE score" lines), answered over HTTP on 127.0.0.1 only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class ScoreServer : IDisposable
{
    readonly HttpListener listener = new HttpListener();
    readonly Dictionary<string, string> passwords = new Dictionary<string, string>();
    readonly Dictionary<string, long> scores = new Dictionary<string, long>();
    readonly string version, file;

    public string Address { get; }

    public ScoreServer(string version, string file)
    {
        this.version = version;
        this.file = file;
        if (File.Exists(file))
            foreach (string line in File.ReadAllLines(file))
            {
                string[] words = line.Split(' ');
                if (words[0].Contains("_"))
                    scores[words[0]] = long.Parse(words[1]);
                else
                    passwords[words[0]] = words[1];
            }
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Address = "http://127.0.0.1:" + port + "/scores";
        listener.Prefixes.Add(Address + "/");
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            byte[] body = Encoding.UTF8.GetBytes(Answer(context.Request.Url.AbsolutePath));
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    // Paths as WWWUtils builds them; each answer is the whole body.
    string Answer(string path)
    {
        lock (passwords)
        {
            path = path.Substring("/scores".Length);
            if (path == "/getGameVersion.htm")
                return version;
            if (!path.EndsWith(".htm"))
                return "false";
            string[] parts = path.Substring(0, path.Length - 4).Split('/');
            if (parts.Length == 3 && parts[1] == "inGameLogin")
            {
                string[] login = parts[2].Split('_');
                if (!passwords.ContainsKey(login[0]))
                {
                    passwords[login[0]] = login[1];
                    Keep();
                }
                return passwords[login[0]] == login[1] ? "true" : "false";
            }
            if (parts.Length == 4 && parts[1] == "inGameGetScore" && parts[2] == "gamemodeScore")
            {
                string[] ask = parts[3].Split('_');
                if (!Known(ask[0], ask[1]))
                    return "false";
                scores.TryGetValue(ask[0] + "_" + ask[2], out long best);
                return "true_" + best;
            }
            if (parts.Length == 5 && parts[1] == "inGameGetScore" && parts[2] == "setGamemodeScore")
            {
                string[] user = parts[3].Split('_');
                string[] set = parts[4].Split('_');
                if (!Known(user[0], user[1]))
                    return "false";
                string key = user[0] + "_" + set[0];
                scores.TryGetValue(key, out long best);
                scores[key] = Math.Max(best, long.Parse(set[1]));
                Keep();
                return "true";
            }
            return "false";
        }
    }

    void Keep()
    {
        var lines = new List<string>();
        foreach (var account in passwords) lines.Add(account.Key + " " + account.Value);
        foreach (var score in scores) lines.Add(score.Key + " " + score.Value);
        File.WriteAllLines(file, lines);
    }

    bool Known(string user, string password)
    {
        return passwords.TryGetValue(user, out string known) && known == password;
    }

    public void Dispose()
    {
        listener.Close();
    }
}
