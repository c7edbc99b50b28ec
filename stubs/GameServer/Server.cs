// Stand-in for the game's web API (cross-promotion list and promo-code rewards; the real service is
// not here): a small HTTP server on 127.0.0.1 answering from games.json and codes.json beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GameServer
{
    /// <summary>
    /// GET /api/game/ gives games.json; GET /img/&lt;slug&gt;/&lt;field&gt;.png gives a plain PNG in
    /// the game's background colour; POST /api/claim-reward claims a code from codes.json.
    /// </summary>
    public sealed class Server : IDisposable
    {
        public const int DefaultPort = 5080;

        /// <summary>
        /// Size of each image field of a game, as the game shows it.
        /// </summary>
        private static readonly Dictionary<string, (int Width, int Height)> imageSizes = new Dictionary<string, (int, int)>
        {
            { "logo", (256, 256) },
            { "storeIcon", (180, 180) },
            { "socialImage", (600, 315) },
            { "crossPromo", (640, 200) },
            { "intersitial", (360, 640) }
        };

        private readonly string dataDirectory;
        private readonly Dictionary<string, byte[]> images = new Dictionary<string, byte[]>();
        private HttpListener listener;

        /// <param name="dataDirectory">Where games.json and codes.json are; null for the folder of
        /// this assembly.</param>
        public Server(string dataDirectory = null)
        {
            this.dataDirectory = dataDirectory ?? Path.GetDirectoryName(typeof(Server).Assembly.Location);
        }

        /// <summary>
        /// Listens on http://127.0.0.1:port/; port 0 picks a free one.
        /// </summary>
        public void Start(int port = DefaultPort)
        {
            if (listener != null)
            {
                throw new InvalidOperationException("The server is already started.");
            }
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Log("listening on http://127.0.0.1:" + port + "/ with data from " + dataDirectory);
            Task.Run(() => Listen(listener));
        }

        public void Stop()
        {
            if (listener == null)
            {
                return;
            }
            listener.Close();
            listener = null;
            Log("stopped");
        }

        public void Dispose()
        {
            Stop();
        }

        private async Task Listen(HttpListener current)
        {
            while (current.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await current.GetContextAsync();
                }
                catch (Exception) when (!current.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            int status;
            try
            {
                status = Route(request, context.Response);
            }
            catch (Exception e)
            {
                status = 500;
                Write(context.Response, 500, "application/json", Json(new JsonObject { ["success"] = 0, ["message"] = e.Message }));
            }
            Log(request.HttpMethod + " " + request.Url.AbsolutePath + " " + status);
        }

        private int Route(HttpListenerRequest request, HttpListenerResponse response)
        {
            string path = request.Url.AbsolutePath.TrimEnd('/');
            if (request.HttpMethod == "GET" && path == "/api/game")
            {
                return Write(response, 200, "application/json", File.ReadAllText(Path.Combine(dataDirectory, "games.json")));
            }
            if (request.HttpMethod == "GET" && path.StartsWith("/img/"))
            {
                byte[] png = Image(path);
                if (png == null)
                {
                    return Write(response, 404, "text/plain", "No such image");
                }
                return Write(response, 200, "image/png", png);
            }
            if (request.HttpMethod == "POST" && path == "/api/claim-reward")
            {
                return ClaimReward(request, response);
            }
            return Write(response, 404, "text/plain", "Not found");
        }

        /// <summary>
        /// Takes the code from the "reward" field (promo input) or the "name" field (password
        /// input, sent URL-escaped). The answer carries both shapes the game reads: the reward with
        /// reply and bundles, and success, message and data. An unknown code gives 404.
        /// </summary>
        private int ClaimReward(HttpListenerRequest request, HttpListenerResponse response)
        {
            Dictionary<string, string> form = ReadForm(request);
            string code;
            if (!form.TryGetValue("reward", out code) && form.TryGetValue("name", out code))
            {
                code = Uri.UnescapeDataString(code.Replace('+', ' '));
            }
            string gameName;
            form.TryGetValue("gameName", out gameName);
            if (string.IsNullOrWhiteSpace(code))
            {
                return Write(response, 400, "application/json", Json(new JsonObject { ["success"] = 0, ["message"] = "No code sent", ["data"] = new JsonArray() }));
            }

            JsonNode entry = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDirectory, "codes.json")))["codes"].AsArray()
                .FirstOrDefault(c => string.Equals((string)c["code"], code.Trim(), StringComparison.OrdinalIgnoreCase));
            if (entry == null)
            {
                return Write(response, 404, "application/json", Json(new JsonObject { ["success"] = 0, ["message"] = "Unknown code", ["data"] = new JsonArray() }));
            }

            string reply = (string)entry["reply"];
            JsonArray bundles = new JsonArray();
            JsonArray data = new JsonArray();
            foreach (JsonNode bundle in entry["bundles"].AsArray())
            {
                bundles.Add(new JsonObject { ["reward_type"] = (string)bundle["reward_type"], ["quantity"] = (int)bundle["quantity"] });
                data.Add(new JsonObject
                {
                    ["reply"] = reply,
                    ["quantity"] = (int)bundle["quantity"],
                    ["reward_type_id"] = (string)bundle["reward_type"],
                    ["reward_name"] = (string)bundle["reward_name"]
                });
            }
            JsonObject answer = new JsonObject
            {
                ["slug"] = ((string)entry["code"]).ToLowerInvariant(),
                ["game"] = gameName ?? "",
                ["token"] = (string)entry["code"],
                ["status"] = "claimed",
                ["created"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ"),
                ["reply"] = reply,
                ["bundles"] = bundles,
                ["success"] = 1,
                ["message"] = reply,
                ["data"] = data
            };
            return Write(response, 200, "application/json", Json(answer));
        }

        /// <summary>
        /// The PNG for /img/&lt;slug&gt;/&lt;field&gt;.png when games.json names that URL.
        /// </summary>
        private byte[] Image(string path)
        {
            lock (images)
            {
                byte[] png;
                if (images.TryGetValue(path, out png))
                {
                    return png;
                }
                string[] parts = path.Split('/');
                if (parts.Length != 4 || !parts[3].EndsWith(".png"))
                {
                    return null;
                }
                string field = parts[3].Substring(0, parts[3].Length - 4);
                (int Width, int Height) size;
                if (!imageSizes.TryGetValue(field, out size))
                {
                    return null;
                }
                JsonNode game = JsonNode.Parse(File.ReadAllText(Path.Combine(dataDirectory, "games.json")))["games"].AsArray()
                    .FirstOrDefault(g => (string)g["slug"] == parts[2]);
                if (game == null)
                {
                    return null;
                }
                png = Png.Solid(size.Width, size.Height, (string)game["colorBG"]);
                images[path] = png;
                return png;
            }
        }

        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            string body;
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=', 2);
                form[Decode(kv[0])] = kv.Length > 1 ? Decode(kv[1]) : "";
            }
            return form;
        }

        private static string Decode(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        private static string Json(JsonNode node)
        {
            return node.ToJsonString(new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
        }

        private static int Write(HttpListenerResponse response, int status, string contentType, string text)
        {
            return Write(response, status, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static int Write(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
            return status;
        }

        private static void Log(string message)
        {
            Console.WriteLine("[GameServer] " + message);
        }
    }
}
