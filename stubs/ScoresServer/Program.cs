// A stand-in for the game's high-score server, for running the scoreboard locally.
// Usage: mono ScoresServer.exe <port> [data file]
// GET .../v2/highscores?characterClass=N answers {"scores":[...]} with the rows of class N
// (all rows for N = -1), highest score first. Any other request answers 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;

public static class Program
{
    public static int Main(string[] args)
    {
        int port;
        if (args.Length < 1 || !int.TryParse(args[0], out port))
        {
            Console.Error.WriteLine("usage: mono ScoresServer.exe <port> [data file]");
            return 2;
        }
        string dataFile = args.Length > 1 ? args[1]
            : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scores.json");
        JavaScriptSerializer json = new JavaScriptSerializer();
        List<ScoreRow> rows = json.Deserialize<ScoreList>(File.ReadAllText(dataFile)).scores;

        string prefix = "http://127.0.0.1:" + port + "/";
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        Console.WriteLine("listening on " + prefix);

        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            HttpListenerRequest request = context.Request;
            int status = 404;
            string body = "{\"error\":\"not found\"}";
            int characterClass;
            if (request.HttpMethod == "GET" && request.Url.AbsolutePath.EndsWith("/v2/highscores")
                && int.TryParse(request.QueryString["characterClass"], out characterClass))
            {
                ScoreList result = new ScoreList();
                result.scores = rows.Where(r => characterClass == -1 || r.characterClass == characterClass)
                    .OrderByDescending(r => r.score).ToList();
                status = 200;
                body = json.Serialize(result);
            }
            Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery + " -> " + status);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
