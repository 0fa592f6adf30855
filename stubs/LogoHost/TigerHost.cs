// Stand-in for Logo Tiger, the host program that loads the LanroVio plug-in. Tiger itself is not
// here: this plain host creates the plug-in by its progid, hands it a host object through SetHost,
// makes the calls Tiger makes at start, shows a main window for the plug-in's widget, and answers
// the plug-in's GetConfig requests from host.json. It prints every call and answer.
using System;
using System.IO;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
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

        public TigerHost(string settingsPath)
        {
            Settings = JObject.Parse(File.ReadAllText(settingsPath));
        }

        /// <summary>
        /// What Tiger does at start: load the plug-in, ask it who it is, then show its widget in the main window.
        /// </summary>
        public void Start()
        {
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
            Out.WriteLine("host ExecuteAction " + request + " -> " + answer);
            return answer;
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
