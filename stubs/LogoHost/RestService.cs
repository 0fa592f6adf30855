// Stand-in for Logo's REST service (the Logo Objects REST service FrmMain reaches at
// http://localhost:32001/api/v1/). The real server can't be had here: this small replacement logs a
// user in for a bearer token and keeps collections of records (glaccounts and any other) in memory,
// seeded from host.json, with GET, POST, PUT, PATCH and DELETE on them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LogoHost
{
    public class RestService
    {
        public const string DefaultAddress = "http://localhost:32001/api/";
        private const string Reference = "INTERNAL_REFERENCE";

        public readonly string Address;
        private readonly JArray _users;
        private readonly Dictionary<string, List<JObject>> _collections = new Dictionary<string, List<JObject>>();
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly object _lock = new object();
        private readonly HttpListener _listener = new HttpListener();

        public RestService(JObject settings)
        {
            settings = settings ?? new JObject();
            Address = settings.Value<string>("address") ?? DefaultAddress;
            _users = settings["users"] as JArray ?? new JArray();
            foreach (var collection in (settings["collections"] as JObject ?? new JObject()).Properties())
                _collections[collection.Name] = collection.Value.Children<JObject>().ToList();
        }

        public void Start()
        {
            _listener.Prefixes.Add(Address);
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(result);
                _listener.BeginGetContext(OnRequest, null);
            }
            catch { return; }

            var request = context.Request;
            string body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var path = request.Url.AbsolutePath.Substring(new Uri(Address).AbsolutePath.Length);
            var answer = Handle(request.HttpMethod, path, body, request.Headers["Authorization"], request.ContentType);

            context.Response.StatusCode = answer.Item1;
            if (answer.Item2 != null)
            {
                var bytes = Encoding.UTF8.GetBytes(answer.Item2.ToString(Formatting.None));
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }

        /// <summary>
        /// Answers one request: path is "{ver}/token" (a form body) or "{ver}/{collection}[/{id}]"; repeated slashes count as one.
        /// </summary>
        public Tuple<int, JToken> Handle(string method, string path, string body, string authorization, string contentType)
        {
            var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            lock (_lock)
            {
                if (parts.Length == 2 && parts[1] == "token" && method == "POST")
                    return Token(body, contentType);

                var token = (authorization ?? string.Empty).Trim();
                if (!token.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) || !_tokens.Contains(token.Substring(7).Trim()))
                    return Answer(401, new JObject { ["error"] = "unauthorized" });
            }
            if (parts.Length < 2 || parts.Length > 3)
                return Answer(404, new JObject { ["error"] = "not found" });
            return Records(method, parts[1], parts.Length == 3 ? parts[2] : null, body);
        }

        /// <summary>
        /// The records of one collection; Tiger's own actions (importFromXML, exportToXML) reach them with no login.
        /// </summary>
        public Tuple<int, JToken> Records(string method, string collection, string id, string body)
        {
            lock (_lock)
            {
                List<JObject> records;
                if (!_collections.TryGetValue(collection, out records))
                    _collections[collection] = records = new List<JObject>();
                if (id == null)
                    return Collection(method, records, body);

                var record = records.FirstOrDefault(r => r.Value<string>(Reference) == id);
                if (record == null)
                    return Answer(404, new JObject { ["error"] = "no record " + id });
                return Record(method, records, record, body);
            }
        }

        private Tuple<int, JToken> Token(string body, string contentType)
        {
            if (!(contentType ?? string.Empty).StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                return Answer(400, new JObject { ["error"] = "invalid_request" });
            var form = body.Split('&').Select(pair => pair.Split(new[] { '=' }, 2))
                .ToDictionary(pair => Unescape(pair[0]), pair => pair.Length > 1 ? Unescape(pair[1]) : string.Empty);
            string username, password;
            form.TryGetValue("username", out username);
            form.TryGetValue("password", out password);
            if (!_users.Any(u => u.Value<string>("username") == username && (u.Value<string>("password") ?? string.Empty) == (password ?? string.Empty)))
                return Answer(400, new JObject { ["error"] = "invalid_grant" });

            var token = Guid.NewGuid().ToString("N");
            _tokens.Add(token);
            return Answer(200, new JObject { ["access_token"] = token, ["token_type"] = "bearer" });
        }

        private Tuple<int, JToken> Collection(string method, List<JObject> records, string body)
        {
            switch (method)
            {
                case "GET":
                    return Answer(200, new JObject { ["items"] = new JArray(records), ["count"] = records.Count });
                case "POST":
                    var record = Parse(body);
                    if (record == null)
                        return Answer(400, new JObject { ["error"] = "a JSON object is needed" });
                    record[Reference] = records.Select(r => r.Value<int>(Reference)).DefaultIfEmpty(0).Max() + 1;
                    records.Add(record);
                    return Answer(201, record);
                default:
                    return Answer(405, new JObject { ["error"] = method + " needs a record id" });
            }
        }

        private Tuple<int, JToken> Record(string method, List<JObject> records, JObject record, string body)
        {
            if (method == "GET")
                return Answer(200, record);
            if (method == "DELETE")
            {
                records.Remove(record);
                return Answer(204, null);
            }

            var change = Parse(body);
            if (change == null)
                return Answer(400, new JObject { ["error"] = "a JSON object is needed" });
            switch (method)
            {
                case "PUT":
                    change[Reference] = record[Reference];
                    records[records.IndexOf(record)] = change;
                    return Answer(200, change);
                case "PATCH":
                    var reference = record[Reference].DeepClone();
                    record.Merge(change);
                    record[Reference] = reference;
                    return Answer(200, record);
                default:
                    return Answer(405, new JObject { ["error"] = method + " is not served" });
            }
        }

        private static JObject Parse(string body)
        {
            try
            {
                return JToken.Parse(body) as JObject;
            }
            catch
            {
                return null;
            }
        }

        private static string Unescape(string value)
        {
            return Uri.UnescapeDataString(value.Replace('+', ' '));
        }

        private static Tuple<int, JToken> Answer(int status, JToken body)
        {
            return Tuple.Create(status, body);
        }
    }
}
