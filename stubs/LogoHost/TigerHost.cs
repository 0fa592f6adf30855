// Stand-in for Logo Tiger, the host program that loads the LanroVio plug-in. Tiger itself is not
// here: this plain host creates the plug-in by its progid, hands it a host object through SetHost,
// makes the calls Tiger makes at start, shows a main window for the plug-in's widget, and answers
// the plug-in's GetConfig requests from host.json, and its ExecuteAction requests as plainly as it
// can: the restApi action through the REST stand-in (RestService.cs), Tiger's forms, reports, lookups
// and file dialogs by plain answers from what the request carries. It prints every call and answer.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LogoHost
{
    public class TigerHost
    {
        public const string ProgId = "LanroVio.AppInit";

        public static string SettingsPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "host.json"); }
        }

        public readonly JObject Settings;
        public TextWriter Out = Console.Out;
        public object Plugin;
        public Form Window;
        public RestService Rest;
        public Func<FileDialog, DialogResult> ShowFileDialog;

        public TigerHost(string settingsPath)
        {
            Settings = JObject.Parse(File.ReadAllText(settingsPath));
            ShowFileDialog = dialog => dialog.ShowDialog(Window);
        }

        /// <summary>
        /// What Tiger does at start: load the plug-in, ask it who it is, then show its widget in the main window.
        /// </summary>
        public void Start()
        {
            Rest = new RestService(Settings["restService"] as JObject);
            Rest.Start();
            Load();
            foreach (var call in new[] { "GetDescription", "GetVersion", "GetApiKey {}", "GetConfig {\"type\":\"apprights\"}", "GetExtension {}", "GetWidgets" })
                Command(call);

            Window = new Form { Text = "Logo Tiger (stand-in)", Width = 1000, Height = 860 };
            Window.Show();
            Command("ShowWidget");
        }

        public void Load()
        {
            var pluginType = Type.GetType(ProgId + ", LanroVio", true);
            Plugin = Activator.CreateInstance(pluginType);
            var hostType = pluginType.Assembly.GetType("LPlugin.LogoPluginHost", true);
            pluginType.GetMethod("SetHost").Invoke(Plugin, new[] { new HostProxy(hostType, this).GetTransparentProxy() });
            Out.WriteLine("SetHost -> " + ProgId);
        }

        /// <summary>
        /// Runs one ILogoPlugin call written as "Method request"; ShowWidget with no request gets the main window as parent.
        /// </summary>
        public string Command(string line)
        {
            var space = line.IndexOf(' ');
            var name = space < 0 ? line : line.Substring(0, space);
            var request = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            if (name == "ShowWidget" && request.Length == 0)
                request = new JObject { ["parent"] = Window.Handle.ToInt64() }.ToString(Formatting.None);

            string answer;
            try
            {
                var method = Plugin.GetType().GetMethod(name);
                if (method == null)
                    throw new MissingMethodException("ILogoPlugin has no method " + name);
                var args = method.GetParameters().Length == 0 ? null : new object[] { request };
                answer = Convert.ToString(method.Invoke(Plugin, args));
            }
            catch (Exception ex)
            {
                answer = "error: " + (ex.InnerException ?? ex).Message;
            }
            Out.WriteLine((name + " " + request).TrimEnd() + " -> " + answer);
            return answer;
        }

        /// <summary>
        /// Host side of GetConfig: the host.json entry named by the request's type ("settings": the entry for its tag).
        /// </summary>
        public string GetConfig(string request)
        {
            var answer = string.Empty;
            try
            {
                var req = JObject.Parse(request);
                var type = req.Value<string>("type");
                var entry = Settings["config"][type];
                if (type == "settings" && entry != null)
                    entry = entry[req.Value<string>("tag")];
                if (entry != null)
                    answer = entry.ToString(Formatting.None);
            }
            catch { }
            Out.WriteLine("host GetConfig " + request + " -> " + answer);
            return answer;
        }

        /// <summary>
        /// Host side of ExecuteAction.
        /// </summary>
        public string ExecuteAction(string request)
        {
            var answer = string.Empty;
            try
            {
                var req = JObject.Parse(request);
                var path = req.Value<string>("path");
                JObject result = null;
                switch (req.Value<string>("actType"))
                {
                    case "restApi":
                        result = RestApi(req);
                        break;
                    case "openForm":
                        result = Result(0, "form " + req.Value<string>("formId") + " opened, mode " + (req.Value<string>("mode") ?? "default") + ", ref id " + req.Value<string>("refId"));
                        break;
                    case "openLookUp":
                        result = Result(0, "lookup " + JObject.Parse(req.Value<string>("NetLookUp")).Value<string>("ViewName") + " opened");
                        break;
                    case "loadDynamicReport":
                        result = File.Exists(path) ? Result(0, "report loaded", null, path) : Result(1, "file not found", null, path);
                        break;
                    case "showPDFFile":
                        result = File.Exists(path) && File.ReadLines(path).FirstOrDefault()?.StartsWith("%PDF") == true ? Result(0, "PDF shown", null, path) : Result(1, "not a PDF file", null, path);
                        break;
                    case "uploadFile":
                        using (var dialog = new OpenFileDialog())
                            result = ShowFileDialog(dialog) == DialogResult.OK ? Result(0, "OK", null, dialog.FileName) : Result(1, "cancelled");
                        break;
                    case "downloadFile":
                        result = DownloadFile(path);
                        break;
                    case "importFromXML":
                        var record = JsonConvert.SerializeXNode(XElement.Parse(req.Value<string>("xml_content")), Formatting.None, true);
                        var added = Rest.Records("POST", req.Value<string>("rest_object"), null, record);
                        result = StatusResult(added.Item1, added.Item2?.Value<string>("error"), added.Item2);
                        break;
                    case "exportToXML":
                        var found = Rest.Records("GET", req.Value<string>("rest_object"), req.Value<string>("refId"), null);
                        result = found.Item1 == 200
                            ? Result(0, "OK", JsonConvert.DeserializeXNode(found.Item2.ToString(), req.Value<string>("rest_object")).ToString())
                            : Result(found.Item1, found.Item2.Value<string>("error"));
                        break;
                }
                if (result != null)
                    answer = result.ToString(Formatting.None);
            }
            catch (Exception ex)
            {
                answer = Result(1, ex.Message).ToString(Formatting.None);
            }
            Out.WriteLine("host ExecuteAction " + request + " -> " + answer);
            return answer;
        }

        /// <summary>
        /// restApi: logs in with the request's user, then sends its method and content to {restApiVer}{urlParam}.
        /// </summary>
        private JObject RestApi(JObject req)
        {
            var root = Rest.Address + req.Value<string>("restApiVer") + "/";
            var login = Send("POST", root + "token", "grant_type=password&username=" + Uri.EscapeDataString(req.Value<string>("username") ?? "")
                + "&firmno=" + Uri.EscapeDataString(req.Value<string>("firmId") ?? "") + "&password=" + Uri.EscapeDataString(req.Value<string>("password") ?? ""), null);
            if (login.Item1 >= 300)
                return StatusResult(login.Item1, login.Item2, login.Item3);
            var answer = Send(req.Value<string>("restMethod"), root + req.Value<string>("urlParam"), req.Value<string>("content"), login.Item3.Value<string>("access_token"));
            return StatusResult(answer.Item1, answer.Item2, answer.Item3);
        }

        private JObject DownloadFile(string path)
        {
            if (!File.Exists(path))
                return Result(1, "file not found", null, path);
            using (var dialog = new SaveFileDialog { FileName = Path.GetFileName(path) })
            {
                if (ShowFileDialog(dialog) != DialogResult.OK)
                    return Result(1, "cancelled", null, path);
                File.Copy(path, dialog.FileName, true);
                return Result(0, "OK", null, dialog.FileName);
            }
        }

        /// <summary>
        /// One HTTP call: its status, the status text and the body (parsed when it is JSON).
        /// </summary>
        private static Tuple<int, string, JToken> Send(string method, string url, string body, string token)
        {
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Accept = "application/json";
            if (token != null)
                request.Headers.Add("Authorization", "Bearer " + token);
            if (body != null && method != "GET" && method != "DELETE")
            {
                request.ContentType = token == null ? "application/x-www-form-urlencoded" : "application/json";
                var bytes = Encoding.UTF8.GetBytes(body);
                using (var stream = request.GetRequestStream())
                    stream.Write(bytes, 0, bytes.Length);
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                response = (HttpWebResponse)ex.Response;
            }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                var text = reader.ReadToEnd();
                JToken answer = null;
                try
                {
                    if (text.Length > 0)
                        answer = JToken.Parse(text);
                }
                catch
                {
                    answer = text;
                }
                return Tuple.Create((int)response.StatusCode, response.StatusDescription, answer);
            }
        }

        /// <summary>
        /// An HTTP-style answer as the plug-in reads it: result_code 0 on 2xx, else the status and what failed.
        /// </summary>
        private static JObject StatusResult(int status, string failure, JToken body)
        {
            var ok = status >= 200 && status < 300;
            return Result(ok ? 0 : status, ok ? "OK" : failure, body);
        }

        private static JObject Result(int code, string message, JToken result = null, string path = null)
        {
            return new JObject { ["result_code"] = code, ["result_message"] = message, ["result"] = result, ["path"] = path };
        }

        /// <summary>
        /// The host object the plug-in gets in SetHost: its LPlugin.LogoPluginHost calls come to this host.
        /// </summary>
        private class HostProxy : RealProxy
        {
            private readonly TigerHost _host;

            public HostProxy(Type hostType, TigerHost host) : base(hostType)
            {
                _host = host;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var request = (string)call.Args[0];
                var answer = call.MethodName == "GetConfig" ? _host.GetConfig(request) : _host.ExecuteAction(request);
                return new ReturnMessage(answer, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
