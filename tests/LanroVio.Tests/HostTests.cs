/*
 * Drives the plug-in through the shared host: each test sends command lines or clicks FrmMain's
 * buttons, then checks the JSON answers, the forms the plug-in opens and the static state it
 * keeps. The fixture is shared and never reset, so tests compare against counts taken before they
 * act rather than fixed numbers. One test puts back the static maximum size it changes. The last
 * test compiles small assemblies into the plug-in's folders to check how dependencies are found.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanroVio.VeldaTia;
using LanroVio.VeldaTia.Models;
using LogoHost;
using Microsoft.CSharp;
using Newtonsoft.Json.Linq;
using Xunit;
using ZENMETRA.Plugin.LogoPlugins.Helpers;
using ZENMETRA.Plugin.UI;

namespace LanroVio.Tests
{
    /// <summary>
    /// The host calls, through LogoHost as it loads the plug-in.
    /// </summary>
    [Collection("host")]
    public class HostTests
    {
        private readonly HostFixture fx;

        public HostTests(HostFixture fixture)
        {
            fx = fixture;
        }

        /// <summary>
        /// Selects a token by JSON path under the host settings' config object; SelectToken returns
        /// null when nothing matches, so a wrong path makes the comparison fail rather than throw.
        /// </summary>
        private JToken Config(string path)
        {
            return fx.Host.Settings["config"].SelectToken(path);
        }

        [Fact]
        public void RightsComeBackAndEveryGetConfigAsksForTheUser()
        {
            // Printed only grows over the shared fixture's life, so this count is the baseline:
            // each of the two GetConfig calls below must add one request for the user config.
            var asked = Regex.Matches(fx.Printed.ToString(), "host GetConfig {\"type\":\"user\"}").Count;

            var rights = JObject.Parse(fx.Call("GetConfig {\"type\":\"apprights\"}"));
            Assert.Equal(new[] { 1, 2, 3 }, rights["rights"].Select(r => r.Value<int>("tag")));
            Assert.Equal(LanroVio.VeldaTia.Models.AppRights.PluginType.Right, rights.Value<int>("plugintype"));
            // An unknown config type gets an empty answer, yet it still asks for the user, as the
            // count below requires.
            Assert.Equal("", fx.Call("GetConfig {\"type\":\"other\"}"));

            Assert.Equal(asked + 2, Regex.Matches(fx.Printed.ToString(), "host GetConfig {\"type\":\"user\"}").Count);
            // The user config fetched by those calls is kept statically on AppInit.
            Assert.Equal("ADMIN", AppInit.ConfigurationInfo.Value<string>("Username"));
        }

        [Fact]
        public void ShowWidgetParentsAShownFrmMainThatLogsAtTheSettingsLevel()
        {
            var answer = fx.Call("ShowWidget");
            // The answer must be exactly {handle:N}; N is parsed as a long so a 64-bit window
            // handle fits, e.g. "{handle:262834}" gives an IntPtr of 262834.
            var handle = new IntPtr(long.Parse(Regex.Match(answer, @"^\{handle:(\d+)\}$").Groups[1].Value));

            // FromHandle finds the managed control behind the handle; the as cast gives null if it
            // is not an FrmMain, which the next check catches.
            var form = fx.Ui(() => Control.FromHandle(handle) as FrmMain);
            // The asserts run inside Ui because the form's properties and handles belong to the UI
            // thread; the lambda returns 0 only to fit Func<T>.
            fx.Ui(() =>
            {
                Assert.NotNull(form);
                Assert.True(form.Visible);
                Assert.Equal(fx.Host.Window.Handle, form.MainERPFormHandleId);
                // the user32 stand-in hands back the parent that ShowWidget set
                Assert.Equal(fx.Host.Window.Handle, AppInit.SetParent(form.Handle, fx.Host.Window.Handle));
                return 0;
            });
            // host.json's log level setting is 3: Log Test writes warnings and above
            fx.Click(form, "btnLogTest");
            var logs = LogTests.ReadLogs();
            Assert.Contains("LanroVio Warn Log Test", logs);
            Assert.Contains("LanroVio Fatal Log Test With Exception", logs);
            Assert.DoesNotContain("LanroVio Info Log Test", logs);
        }

        [Fact]
        public void OnEventShowsTheEventAndAnswersFormNewOnWorkOrder()
        {
            // eventType 0 on form 1 is answered with a result object; eventType 3 gets an empty
            // object.
            Assert.Equal("{\"result\" : 0}", fx.Call("OnEvent {\"eventType\":0,\"formId\":1}"));
            Assert.Equal("{}", fx.Call("OnEvent {\"eventType\":3,\"formId\":77}"));

            // txtEventHookResult shows the last event as JSON, so it holds the second call.
            var shown = JObject.Parse(fx.Ui(() => HostFixture.Find(fx.Main, "txtEventHookResult").Text));
            Assert.Equal(3, shown.Value<int>("eventType"));
            Assert.Equal(77, shown.Value<int>("formId"));
            // EventRequest.Serialize must write formId under the same key the host sends it with.
            Assert.Equal(77, JObject.Parse(new EventRequest { eventType = 3, formId = 77 }.Serialize()).Value<int>("formId"));
        }

        [Fact]
        public void ExecuteActionIsRecordedAndOpensFormsOrSetsMaximizeBounds()
        {
            // Counts of visible forms are taken first, since earlier tests may have left forms
            // open.
            var menuForms = fx.Open<FrmMenuForm>();
            var popUps = fx.Open<FrmPopUp>();

            fx.Call("ExecuteAction {\"type\":3,\"tag\":13}");
            // Requires only that at least one more FrmMenuForm is visible.
            Assert.True(fx.Open<FrmMenuForm>() > menuForms);
            fx.Call("ExecuteAction {\"type\":3,\"tag\":21}");
            Assert.Equal(popUps + 1, fx.Open<FrmPopUp>());
            Assert.Equal(21, JObject.Parse(fx.Ui(() => HostFixture.Find(fx.Main, "txtExecuteActionResult").Text)).Value<int>("tag"));

            // Type 7 carries a maximized size and position that the plug-in keeps statically for
            // forms created afterwards.
            fx.Call("ExecuteAction {\"type\":7,\"width\":800,\"height\":600,\"left\":10,\"top\":20}");
            var bounds = fx.Ui(() =>
            {
                // A new FrmPopUp picks up the stored values; MaximizedBounds is not public on
                // Form, so it is read by reflection.
                using (var form = new FrmPopUp())
                    return (Rectangle)typeof(Form).GetProperty("MaximizedBounds", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            });
            // left 10, top 20, width 800 and height 600 become Rectangle(10, 20, 800, 600).
            Assert.Equal(new Rectangle(10, 20, 800, 600), bounds);
            // The earlier request's JSON is kept verbatim in allExecuteActions.
            Assert.Contains("{\"type\":3,\"tag\":13}", AppInit.allExecuteActions);
            // Resets the static sizes to 0 so the bounds set here do not carry into forms that
            // other tests create.
            LogoBaseForm.FormMaxWidth = LogoBaseForm.FormMaxHeight = 0;
        }

        [Fact]
        public void ConfigurationButtonsShowTheHostsAnswers()
        {
            var main = fx.Main;
            // Each button asks the host and writes its answer into txtResult, which Click returns.
            Assert.Equal(Config("userRights"), JToken.Parse(fx.Click(main, "btnUserRights")));
            Assert.Equal(10, JObject.Parse(fx.Click(main, "btnConnectedUserCount")).Value<int>("value"));
            Assert.Equal(2, JObject.Parse(fx.Click(main, "btnConcurrentUserCount")).Value<int>("value"));
            Assert.Equal("LanroVio", JObject.Parse(fx.Click(main, "btnAppSettingsConfig")).Value<string>("name"));
            Assert.Equal("LOGO DEMO", JObject.Parse(fx.Click(main, "btnUserConfig")).Value<string>("Company"));
            Assert.Equal("TIGERDB", JObject.Parse(fx.Click(main, "btnConnectionConfig")).Value<string>("dbname"));

            // Tag id "1" is parsed as an integer; the second entry of its settings list holds "3".
            var settings = JObject.Parse(fx.Click(main, "btnSettingConfig", "txtSettingsTagId", "1"));
            Assert.Equal("3", settings["settings"][1].Value<string>("value"));
            // Text that is not an integer is refused with a message, and no request is made.
            Assert.Equal("Enter Settings Tag Id as Integer Value", fx.Click(main, "btnSettingConfig", "txtSettingsTagId", "bir"));
        }

        [Fact]
        public void PopUpsAndTheExecuteActionList()
        {
            var main = fx.Main;
            var popUps = fx.Open<FrmPopUp>();
            // A non-modal pop-up stays open after the click, so the count rises by one.
            fx.Click(main, "btnOpenPopUp");
            Assert.Equal(popUps + 1, fx.Open<FrmPopUp>());

            var dialogShown = false;
            // Queued before the click, because the click blocks inside ShowDialog until WhenModal
            // closes the dialog.
            fx.WhenModal<FrmPopUp>(dialog => dialogShown = true);
            fx.Click(main, "btnOpenDialogPopUp");
            Assert.True(dialogShown);

            fx.Call("ExecuteAction {\"type\":2,\"tag\":12}");
            object[] listed = null;
            // Reads the list box's items while the dialog is still open, before WhenModal closes
            // it.
            fx.WhenModal<FrmAllExecuteActions>(dialog => listed = ((ListBox)HostFixture.Find(dialog, "lstExecuteActions")).Items.Cast<object>().ToArray());
            fx.Click(main, "btnShowExecuteActions");
            Assert.Equal(AppInit.allExecuteActions, listed);
            Assert.Contains("{\"type\":2,\"tag\":12}", listed);
        }

        [Fact]
        public void AskShowsTheMainFormHandle()
        {
            var main = fx.Main;
            fx.Click(main, "btnGetMainFormHandle");
            // Both values are read on the UI thread; the text box must show the host window's
            // handle as its decimal string.
            Assert.Equal(fx.Ui(() => fx.Host.Window.Handle.ToString()), fx.Ui(() => HostFixture.Find(main, "txtMainFormHandle").Text));
        }

        [Fact]
        public void ThemeColoursFromTheHostShowOnThePluginsForms()
        {
            Assert.Equal("#3A6EA5", LogoBaseForm.DefaultThemeColor);
            Assert.Equal("#9DB4CF", LogoBaseForm.DefaultPassiveThemeColor);
            var colours = new[] { ColorTranslator.FromHtml("#3A6EA5").ToArgb(), ColorTranslator.FromHtml("#9DB4CF").ToArgb() };
            // Compared as ARGB because Color equality also compares names; either the active or
            // the passive colour passes.
            Assert.Contains(fx.Ui(() => fx.Main.BackColor.ToArgb()), colours);
        }

        [Fact]
        public void ResolverLoadsADependencyFromThePluginsFolders()
        {
            // Assemblies are compiled beside the plug-in's own DLL, into each folder the resolver
            // searches.
            var root = Path.GetDirectoryName(typeof(AppInit).Assembly.Location);
            foreach (var folder in new[] { "LanroVio", Path.Combine("Plugins.sxs", "LanroVio") })
            {
                // Distinct names, Probe8 and Probe20 (the folder names' lengths), so the second
                // load cannot be satisfied by the first.
                var name = "Probe" + folder.Length;
                Directory.CreateDirectory(Path.Combine(root, folder));
                var built = new CSharpCodeProvider().CompileAssemblyFromSource(
                    new CompilerParameters { OutputAssembly = Path.Combine(root, folder, name + ".dll") },
                    "namespace P { public class Marker { } }");
                Assert.Empty(built.Errors);

                // the plug-in as LogoHost creates it: its constructor starts the resolver
                Activator.CreateInstance(Type.GetType(TigerHost.ProgId + ", LanroVio", true));
                // Type.GetType without throwOnError returns null when the assembly is not found,
                // so NotNull is the check that it loaded.
                Assert.NotNull(Type.GetType("P.Marker, " + name));
            }

            // a referenced assembly beside the plug-in is read once, however often it is asked for
            var beside = root + "\\Newtonsoft.Json.dll"; // the path the resolver reads, with Windows' separator
            // Copies only when the file is absent and deletes only what it copied, leaving an
            // existing file in place.
            var copied = !File.Exists(beside);
            if (copied) File.Copy(Path.Combine(root, "Newtonsoft.Json.dll"), beside);
            try
            {
                var request = new ResolveEventArgs(typeof(JObject).Assembly.FullName);
                // Called directly with a null sender, as the AppDomain's AssemblyResolve event
                // would call it.
                var loaded = PluginHelper.LogoPluginAssemblyResolver(null, request);
                Assert.NotNull(loaded);
                // Assert.Same checks reference identity, which two separate loads of the file
                // would not give.
                Assert.Same(loaded, PluginHelper.LogoPluginAssemblyResolver(null, request));
            }
            finally
            {
                if (copied) File.Delete(beside);
            }
        }
    }
}
