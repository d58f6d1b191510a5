// Stands in for the game's ads-config server (ads_state.php): serves one row of ads_state.json as a JSON array.
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public static class AdsServer
{
    static readonly JsonSerializerOptions WriteOptions = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public static HttpListener Serve(string prefix, string dataFile)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add(prefix);
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = await listener.GetContextAsync(); }
                catch (Exception) { break; } // listener stopped
                try { Handle(ctx, dataFile); }
                catch (Exception e) { TryReply(ctx.Response, 500, "text/plain; charset=utf-8", "server error: " + e.Message); }
            }
        });
        return listener;
    }

    static void Handle(HttpListenerContext ctx, string dataFile)
    {
        var req = ctx.Request;
        if (req.HttpMethod != "GET")
        {
            ctx.Response.AddHeader("Allow", "GET");
            TryReply(ctx.Response, 405, "text/plain; charset=utf-8", "only GET");
            return;
        }
        string? id = req.QueryString["id"];
        if (req.Url?.AbsolutePath != "/ads_state.php" || string.IsNullOrEmpty(id))
        {
            TryReply(ctx.Response, 404, "text/plain; charset=utf-8", "not found");
            return;
        }
        var rows = JsonNode.Parse(File.ReadAllText(dataFile, Encoding.UTF8)) as JsonArray ?? new JsonArray();
        var row = rows.OfType<JsonObject>().FirstOrDefault(r => r["id"]?.ToString() == id);
        if (row is null)
        {
            TryReply(ctx.Response, 404, "text/plain; charset=utf-8", "unknown id");
            return;
        }
        var outRow = new JsonObject();
        foreach (var (key, value) in row)
            outRow[key] = value is null ? "" : value.GetValueKind() == JsonValueKind.String ? value.GetValue<string>() : value.ToJsonString();
        TryReply(ctx.Response, 200, "application/json; charset=utf-8", new JsonArray(outRow).ToJsonString(WriteOptions));
    }

    static void TryReply(HttpListenerResponse resp, int status, string contentType, string body)
    {
        try
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            resp.StatusCode = status;
            resp.ContentType = contentType;
            resp.ContentLength64 = bytes.Length;
            resp.OutputStream.Write(bytes);
            resp.Close();
        }
        catch (Exception) { /* client went away */ }
    }

    public static void Main(string[] args)
    {
        int port = 5080;
        string dataFile = Path.Combine(AppContext.BaseDirectory, "ads_state.json");
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--port") port = int.Parse(args[++i]);
            else if (args[i] == "--data") dataFile = args[++i];
        }
        string prefix = $"http://127.0.0.1:{port}/";
        Serve(prefix, dataFile);
        Console.WriteLine($"ads server on {prefix}");
        Thread.Sleep(Timeout.Infinite);
    }
}
