// Stand-in for the chat service and its OAuth2 token endpoint, which can't be had here: a plain
// program on loopback that answers what the client in stubs/ sends, keeping everything in memory.
// It is no bot: a reply is the stored source chunk that shares the most words with the question.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ChatService
{
    public class Service
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string clientId;
        private readonly string clientSecret;
        private readonly Guid botId;
        private readonly HashSet<string> tokens = new HashSet<string>();
        private readonly Dictionary<Guid, string> messages = new Dictionary<Guid, string>();
        private readonly Dictionary<Guid, string> ratings = new Dictionary<Guid, string>();
        private readonly Dictionary<string, Guid> threads = new Dictionary<string, Guid>();
        private readonly List<string> chunks = new List<string>();

        public Service(string url, string clientId, string clientSecret, Guid botId)
        {
            this.botId = botId;
            listener.Prefixes.Add(url);
            this.clientId = clientId;
            this.clientSecret = clientSecret;
        }

        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            new Service(settings["Url"], settings["ClientId"], settings["ClientSecret"], Guid.Parse(settings["BotId"])).Start();
            Console.WriteLine("Stand-in chat service listening on {0}", settings["Url"]);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Serves one request at a time on a background thread until Stop.</summary>
        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }

                object answer = null;
                int status;
                try { status = Answer(context.Request, ref answer); }
                catch (Exception) { status = 400; }
                var bytes = Encoding.UTF8.GetBytes(answer == null ? string.Empty : JsonConvert.SerializeObject(answer));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private int Answer(HttpListenerRequest request, ref object answer)
        {
            var body = new StreamReader(request.InputStream).ReadToEnd();
            var path = request.Url.AbsolutePath.Trim('/').Split('/');
            if (request.HttpMethod != "POST") return 405;

            if (path[0] == "token")
            {
                var form = body.Split('&').Select(field => field.Split('='))
                    .ToLookup(field => field[0], field => Uri.UnescapeDataString(field.Last().Replace('+', ' ')));
                if (form["client_id"].FirstOrDefault() != clientId || form["client_secret"].FirstOrDefault() != clientSecret) return 401;
                var token = Guid.NewGuid().ToString("N");
                tokens.Add(token);
                answer = new { access_token = token, token_type = "Bearer", expires_in = 3600 };
                return 200;
            }

            var authorization = request.Headers["Authorization"] ?? string.Empty;
            if (!authorization.StartsWith("Bearer ") || !tokens.Contains(authorization.Substring(7))) return 401;
            var json = JObject.Parse(body);

            if (path.Length == 1 && path[0] == "messages")
            {
                // It serves one bot: a message to any other is refused as not found.
                if ((Guid)json["BotId"] != botId) return 404;
                var user = (string)json["ExternalUserId"] ?? string.Empty;
                if (!threads.TryGetValue(user, out var threadId)) threads[user] = threadId = Guid.NewGuid();
                var question = (string)json["Content"] ?? string.Empty;
                messages[Guid.NewGuid()] = question;

                var words = Words(question);
                var best = chunks.Select(chunk => new { chunk, shared = Words(chunk).Intersect(words).Count() })
                    .OrderByDescending(match => match.shared).FirstOrDefault(match => match.shared > 0);
                var content = best != null ? best.chunk : "I hold no source on that.";
                var replyId = Guid.NewGuid();
                messages[replyId] = content;
                answer = new { Id = replyId, ThreadId = threadId, Content = content };
                return 200;
            }

            if (path.Length == 3 && path[0] == "messages" && path[2] == "rating")
            {
                if (!Guid.TryParse(path[1], out var messageId) || !messages.ContainsKey(messageId)) return 404;
                ratings[messageId] = (string)json["rating"];
                return 200;
            }

            if (path.Length == 1 && path[0] == "sourcedocuments")
            {
                chunks.AddRange(json["Chunks"].Values<string>());
                return 200;
            }
            return 404;
        }

        private static HashSet<string> Words(string text)
        {
            return new HashSet<string>(Regex.Matches(text.ToLowerInvariant(), @"\w+").Cast<Match>().Select(match => match.Value));
        }
    }
}
