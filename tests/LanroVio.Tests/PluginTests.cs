/*
 * Checks the plug-in's answers that need no host: its identity, the menus and widget it declares,
 * property mapping, the widget icon round trip and the tracer's file logging. PluginTests and
 * HelperTests build fresh objects and read only what those objects return. LogTests changes the
 * process-wide logger level and the current directory. Parallel runs are off for the assembly, so
 * these changes do not race the host tests, which also use ReadLogs to read the same log files.
 */
using System;
using System.IO;
using System.Linq;
using LanroVio.VeldaTia;
using LanroVio.VeldaTia.Common;
using LanroVio.VeldaTia.Enums;
using LanroVio.VeldaTia.Log;
using LanroVio.VeldaTia.Log.Tracing;
using LanroVio.VeldaTia.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LanroVio.Tests
{
    /// <summary>
    /// The plug-in's own answers, with no host behind it.
    /// </summary>
    public class PluginTests
    {
        [Fact]
        public void Identity()
        {
            var plugin = new AppInit();
            Assert.Equal("LanroVio", plugin.GetDescription());
            Assert.Equal(1, plugin.GetVersion());
            Assert.Equal("YOUR_API_KEY", JObject.Parse(plugin.GetApiKey("")).Value<string>("key"));
        }

        [Fact]
        public void ExtensionListsModulesLinksAndRightClickMenus()
        {
            // Keyed by tag; ToDictionary throws on a repeated tag, so the declared tags must be
            // unique.
            var menus = JArray.Parse(new AppInit().GetExtension("")).ToDictionary(m => m.Value<int>("tag"));

            Assert.Equal(MenuTypes.Module, menus[11].Value<int>("type"));
            Assert.Equal(MenuTypes.SubLink, menus[12].Value<int>("type"));
            // Link 12 hangs under module 11, and link 13 under link 12.
            Assert.Equal(11, menus[12].Value<int>("parentid"));
            Assert.Equal("LanroVio.AppInit", menus[12].Value<string>("parentprogid"));
            Assert.Equal(MenuTypes.ExecutableLink, menus[13].Value<int>("type"));
            Assert.Equal(12, menus[13].Value<int>("parentid"));
            Assert.Equal(MenuTypes.BrowserFormRightClickMenu, menus[21].Value<int>("type"));
            Assert.Equal((int)FormIDs.ProjectGantt, menus[21].Value<int>("parentid"));
            Assert.Equal(MenuTypes.ItemFormRightClickMenu, menus[16].Value<int>("type"));
            Assert.Equal(130, menus[10].Value<int>("parentid"));
        }

        [Fact]
        public void WidgetCarriesFirmAndLogLevelSettings()
        {
            // Single requires exactly one declared widget.
            var widget = JArray.Parse(new AppInit().GetWidgets()).Single();
            Assert.Equal(AppHelper.WidgetSettingTagId, widget.Value<int>("tag"));

            // Keyed by setting name; ToDictionary throws on duplicate names.
            var settings = widget["settings"].ToDictionary(s => s.Value<string>("name"));
            Assert.Equal("Logo", settings["Firma"].Value<string>("value"));
            var logLevel = settings[AppHelper.LogLevelWidgetSettingName];
            Assert.Equal("0", logLevel.Value<string>("value"));
            Assert.Equal(AppHelper.LogLevelWidgetSettingDescription, logLevel.Value<string>("description"));
        }

        [Fact]
        public void MapToCopiesOnlySharedProperties()
        {
            // Each property gets a distinct value so it can be told apart after mapping.
            var user = new UserConfig { Username = "ADMIN", SSOToken = "sso", UserPass = "secret", FirmNr = 214 };

            // Copies matching properties into a new RestapiUser; UserPass does not carry over into
            // password.
            var mapped = user.CreateMapped<UserConfig, RestapiUser>();
            Assert.Equal("ADMIN", mapped.Username);
            Assert.Equal("sso", mapped.SSOToken);
            Assert.Null(mapped.password);

            var target = new RestapiUser { NDbname = "TIGERDB", Username = "old" };
            // MapTo fills the given object and returns that same object; NDbname, which the source
            // does not set, keeps its value.
            Assert.Same(target, user.MapTo(target));
            Assert.Equal("ADMIN", target.Username);
            Assert.Equal("TIGERDB", target.NDbname);

            // The classes below share an internal Code, and it is copied as well as the public
            // Name.
            var copy = new Account { Code = "100", Name = "KASA" }.CreateMapped<Account, AccountCopy>();
            Assert.Equal("100", copy.Code);
            Assert.Equal("KASA", copy.Name);
        }

        private class Account
        {
            internal string Code { get; set; }
            public string Name { get; set; }
        }

        private class AccountCopy
        {
            internal string Code { get; set; }
            public string Name { get; set; }
        }
    }

    public class HelperTests
    {
        [Fact]
        public void WidgetImageComesBackAsTheIconBytes()
        {
            // An arbitrary 8-byte sample; only the round trip matters.
            var bytes = new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 };
            var widget = new Widget();
            // LoadImage stores the bytes as text in image, and PluginInfo turns that text back
            // into bytes.
            widget.LoadImage(bytes);

            Assert.Equal(bytes, new ZENMETRA.Plugin.LogoPlugins.Models.PluginInfo { PluginIconBase64String = widget.image }.GetIconBinaryData());
            // Text that is not valid base64 gives null rather than an exception.
            Assert.Null(new ZENMETRA.Plugin.LogoPlugins.Models.PluginInfo { PluginIconBase64String = "not base64!" }.GetIconBinaryData());
        }
    }

    public class LogTests
    {
        internal static string[] LogFiles()
        {
            var root = Path.GetDirectoryName(typeof(AppInit).Assembly.Location);
            // Every file matching *log_*.txt under the plug-in's folder, subfolders included.
            return Directory.GetFiles(root, "*log_*.txt", SearchOption.AllDirectories);
        }

        internal static string ReadLogs()
        {
            return string.Concat(LogFiles().Select(f =>
            {
                // FileShare.ReadWrite lets the file be read while the logger still holds it open
                // for writing.
                using (var reader = new StreamReader(new FileStream(f, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    return reader.ReadToEnd();
            }));
        }

        [Fact]
        public void NTraceWritesAtAndAboveItsLevelAndNothingWhenOff()
        {
            // At Warning level, Info is dropped while Warn and Error are written, the entries
            // tagged [Warning] among them.
            AppInit.ConfigureLogger(LogLevel.Warning);
            NTrace.Instance().Info("below-the-level");
            NTrace.Instance().Warn("warn-entry");
            NTrace.Instance().Error("error-entry");
            var logs = ReadLogs();
            Assert.Contains("[Warning]", logs);
            Assert.Contains("warn-entry", logs);
            Assert.Contains("error-entry", logs);
            Assert.DoesNotContain("below-the-level", logs);

            AppInit.ConfigureLogger(LogLevel.Off);
            // With logging off, no new file may appear and nothing is written.
            var files = LogFiles().Length;
            NTrace.Instance().Fatal("fatal-while-off");
            Assert.Equal(files, LogFiles().Length);
            Assert.DoesNotContain("fatal-while-off", ReadLogs());

            // a tracer of its own, with no root path set, logs under the application's folder, wherever the process started
            var folder = "OtherLogs" + Guid.NewGuid().ToString("N");
            var started = Directory.GetCurrentDirectory();
            OtherTrace.TraceSettings = new NTraceSettings { EnableFileLog = true, FileLogPath = Path.Combine(folder, "log.txt") };
            try
            {
                // With the current directory moved to the temp folder, a path resolved against it
                // would land there instead, so the check below tells the two roots apart.
                Directory.SetCurrentDirectory(Path.GetTempPath());
                OtherTrace.Instance().Configure(true);
                OtherTrace.Instance().Error("other-entry");
                Assert.True(Directory.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder)));
            }
            finally
            {
                // Disposed first so the log file is released before its folder is deleted; both
                // possible roots are cleaned.
                OtherTrace.Instance().Dispose();
                foreach (var root in new[] { AppDomain.CurrentDomain.BaseDirectory, Path.GetTempPath() })
                    if (Directory.Exists(Path.Combine(root, folder))) Directory.Delete(Path.Combine(root, folder), true);
                Directory.SetCurrentDirectory(started);
            }
        }

        public class OtherPack : NTraceMsgPack { }

        /// <summary>
        /// Names itself as the base's second type argument, giving a tracer type whose settings and
        /// instance the test sets through OtherTrace alone.
        /// </summary>
        public class OtherTrace : NTraceBase<OtherPack, OtherTrace> { }
    }
}
