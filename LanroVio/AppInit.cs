/*
 * Implements the host's ILogoPlugin contract as a COM-visible class. The constructor fills the
 * static PluginInfo (widget list, menu JSON, default replies) and PluginAppRights, and most
 * interface methods hand back those prebuilt strings. SetHost should run before GetConfig or
 * ShowWidget, because both query the host held in the static _Host; before that, they fall back to
 * empty or default values. Events and execute actions go to the AppHelper singleton and are
 * answered with fixed JSON. ShowWidget sets culture, theme colors and logging, then creates
 * FrmMain and reparents it into the host window whose handle arrives in the request.
 */
using LPlugin;
using LanroVio.VeldaTia;
using LanroVio.VeldaTia.Common;
using LanroVio.VeldaTia.Enums;
using LanroVio.VeldaTia.Models;
using ZENMETRA.Plugin.LogoPlugins.Helpers;
using ZENMETRA.Plugin.LogoPlugins.Models;
using ZENMETRA.Plugin.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using EventType = LanroVio.VeldaTia.Enums.EventType;

namespace LanroVio
{
    /// <summary>
    /// COM-visible with a fixed GUID so the host can create it through COM; COM activation uses the
    /// public parameterless constructor below.
    /// </summary>
    [ComVisible(true)]
    [Guid("e75f0893-35b1-42dc-bb9b-5d144c6bf233")]
    public class AppInit : ILogoPlugin
    {
        /// <summary>
        /// Shared by every instance: each construction replaces it, and the interface methods read
        /// their replies from it.
        /// </summary>
        public static PluginInfo PluginInfo;
        public static AppRights PluginAppRights = null;
        /// <summary>
        /// Each request string passed to ExecuteAction is appended here before it is handled.
        /// </summary>
        public static List<string> allExecuteActions = new List<string>();
        /// <summary>
        /// Refreshed from the host on each PluginGetConfig call, but only when the host returns a
        /// non-empty string; an empty answer keeps the previous value.
        /// </summary>
        public static JObject ConfigurationInfo;
        /// <summary>
        /// Theme JSON most recently returned by the host in SetThemeInfo.
        /// </summary>
        public static JObject ThemeInfo;

        public const Int32 GWL_HWNDPARENT = -8; //GetWindowLong & SetWindowLong Nindex parameter.
        public const Int32 GWL_EXSTYLE = -20;      //Retrieves the extended window styles.
        public const Int32 WS_OVERLAPPED = 0x0; //A default tool window with an overlapping title bar. Equivalent to the OVERLAPPED style.
        public const Int32 WS_EX_TOOLWINDOW = 0x00000080; //SetWindowLong parameter.

        /// <summary>
        /// Used in ShowWidget to make the plugin form a child of the host window.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        //SetWindowLong functıon prototype
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        //GetWindowLong functıon prototype
        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        //SetWindowLong functıon prototype
        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, uint dwNewLong);

        /// <summary>
        /// Static and set only in SetHost; PluginGetConfig and SetThemeInfo dereference it inside
        /// try blocks, so before SetHost runs they give an empty reply and default colors.
        /// </summary>
        private static ILogoPluginHost _Host;
        /// <summary>
        /// Equals the full type name, which .NET COM registration uses as the ProgID when no ProgId
        /// attribute is given; also the parentprogid of menu entries placed under the plugin's own
        /// module.
        /// </summary>
        private string _progId = "LanroVio.AppInit";
        /// <summary>
        /// Chooses the default theme colors in SetThemeInfo and is passed to AppHelper.Load.
        /// </summary>
        private RestServiceType _pluginServiceType = RestServiceType.LogoObjectsRestService;

        public AppInit()
        {
            // Runs first in the constructor, before PluginInfo is built, with the folder name the
            // plugin lives in.
            PluginHelper.InitializeLogoPluginAssemblyResolver(callingPluginFolderName: "LanroVio");

            // OnEvent and ExecuteAction hold the replies used when no special case applies, while
            // GetConfig is the query sent to the host in PluginGetConfig rather than a reply.
            // GetExtension holds the menu JSON, built once here.
            PluginInfo = new PluginInfo()
            {
                PluginName = "LanroVio"
                    ,
                PluginApiKey = "{\"key\":\"YOUR_API_KEY\"}",
                PluginDescription = "LanroVio",
                PluginVersion = 1,
                OnEvent = "{}",
                ExecuteAction = "{}",
                GetConfig = "{\"type\":\"user\"}",
                PluginIconBase64String = ""
                ,
                GetExtension = SetMenuExtension()
            };
            // Assigned after PluginInfo exists so description and image can be copied from it. The
            // log level setting defaults to LogLevel.Off, stored as its integer in string form;
            // PluginWidgetExtendedSettings must derive from PluginWidgetSettings to sit in this
            // list.
            PluginInfo.Widgets = new List<PluginWidgetInfo>
            {
                new PluginWidgetInfo
                {
                    tag = AppHelper.WidgetSettingTagId
                    ,
                    name = "Logo Plugin Template"
                    ,
                    header = ".NET Logo Plugin"
                    ,
                    description = PluginInfo.PluginDescription
                    ,
                    image = PluginInfo.PluginIconBase64String
                    ,
                    settings = new List<PluginWidgetSettings>
                    {
                        new PluginWidgetSettings
                        {
                            name = "Firma", type = "string", value = "Logo"
                        }
                        ,
                        new PluginWidgetExtendedSettings
                        {
                            name = AppHelper.LogLevelWidgetSettingName
                            , type = "integer", value = ((int) LogLevel.Off).ToString()
                            , description = AppHelper.LogLevelWidgetSettingDescription
                        }
                    }
                }
            };

            // Built in the constructor so PluginAppRights is ready before any GetConfig call asks
            // for it.
            SetAppRights();
        }

        /// <summary>
        /// Fills the static PluginAppRights with three rights tagged 1 to 3; PluginGetConfig
        /// serializes it when asked for app rights.
        /// </summary>
        private void SetAppRights()
        {
            PluginAppRights = new AppRights()
            {
                plugintype = AppRights.PluginType.Right,
                rights = new List<AppRight>()
                {
                    new AppRight
                    {
                        tag = 1, description = "Demo App Yetki 1"
                    }
                    ,
                    new AppRight
                    {
                        tag = 2, description = "Demo App Yetki 2"
                    }
                    ,
                    new AppRight
                    {
                        tag = 3, description = "Demo App Yetki 3"
                    }
                }
            };
        }

        /// <summary>
        /// Builds the menu entries once and returns them as a JSON array. Children point at parents
        /// through parentid, and parentprogid says whose menu the parent belongs to: empty for the
        /// host's own entries, _progId for this plugin's.
        /// </summary>
        private string SetMenuExtension()
        {
            List<AppMenu> menulist = new List<AppMenu>();
            var menuImage =
                "iVBORw0KGgoAAAANSUhEUgAAADAAAAAwCAYAAABXAvmHAAAABGdBTUEAALGPC/xhBQAAAAlwSFlzAAAOwgAADsIBFShKgAAAABh0RVh0U29mdHdhcmUAcGFpbnQubmV0IDQuMC45bDN+TgAAAxtJREFUaEPtmH1PE0EQxvkAkkgiNk1FhCIigoiIFbEigtg0TdNURESsiIggIiLgCyrfx2/Atxv5bZzm2tS9vtz1qLk/nuzd7Evm2Zmdmd22gx9H8f3DX79PWmkl/NU53taKyivQHQtU7GwVhASCRkggaIQEgkZIIGhYCbx4tSqJicmKfacFVgLPlgsydH2kRLb67r2kszlZ3/po/ve+/5Qni0uSymSNHNnmzmfJ5PLy8vVayVw/UBOB54UV6R+4KvmFRem+1CNrmx9kamZWZuZSxlJjtxOyvfdFui52mzHMhYhzTa9RE4HRW+NSeLNuvh+nM2bXUVotMD07J9n8vGkZA8FyC3qNmgiwy5wLvlGS3aUfK/C/c/DNkElOPzRjIDtyc6w43w+4HuKzHR1GyTuTSeP3uM54YkL6+q/I7tdDo2Bv32UZvjEq96YemDNBH2OQr7zdqLi2V7AS+Bfwc/2ORKOGCIhd6Ko4xk/URcAJXAYrsOPNiDrlaJhA0AgJBI2qCHBQc/MLFfuChisBcoGGSpURXgmPkCJsqoxDzKFWWTPgSoD4TkYl/m/t7hsZFiHmU0KQnZGdaW83yYx8cTd5v2QNP2ElQGyPxmImgaGwlgjUOjqGfqeM3Xf2+w0rAVwE12FHgSpLi6IQxBrItMVKPb3x4hp+w0pgYPCacR/91wr0fCRi+lBUS2hciJKDMZwDneM3XM9AJeAi7D7Fm1PGP3LnWL9RFwGtNt1kzUBdBE4TQgJB4/8mwJWQmM8Ni8t8EPW+G6wEnHfije1Pcq6zs3jT4oWCC7yGUv4hzGsESY4kyBOMrkUfd2jWUZkXqJoAoO5BQV4kKC1osQx9ZGJCKePJCSQ4rAdhfWKhJQnybqRrNoqaCPCEghIoiByQgenT+oc5WszRTx2lLbJHqbSxHN9eoGoCuAW7jMtQLjizMLARoKLV1wms9HRpuTivUVgJ6LPK4NCwKerYfeTUOpDgnUgzsI0Ah5/xXPxxOS/vC1YCNlDz1OrLep/wEnUTOC0ICQSNkEDQgMBxubCFcAyBOB8OYavgROej+B+/CDhivKxPXAAAAABJRU5ErkJggg==";
            // Tag 10 goes under the host entry with id 130.
            AppMenu generalSubMenu1 = new AppMenu();
            generalSubMenu1.type = MenuTypes.SubLink;
            generalSubMenu1.tag = 10;
            generalSubMenu1.parentprogid = "";
            generalSubMenu1.parentid = 130;
            generalSubMenu1.name = "LanroVio Alt Menu+";
            generalSubMenu1.image = menuImage;
            menulist.Add(generalSubMenu1);

            // Tag 11 is a module of its own; tag 12 hangs under it, and tag 13 under 12.
            AppMenu generalSecondLevelSubMenu1 = new AppMenu();
            generalSecondLevelSubMenu1.type = MenuTypes.Module;
            generalSecondLevelSubMenu1.tag = 11;
            generalSecondLevelSubMenu1.name = "LanroVio Module+";
            generalSecondLevelSubMenu1.image = menuImage;
            menulist.Add(generalSecondLevelSubMenu1);
            AppMenu SubMenu = new AppMenu();
            SubMenu.type = MenuTypes.SubLink;
            SubMenu.tag = 12;
            SubMenu.parentprogid = _progId;
            // Copying the parent's tag keeps the link intact if tag 11 is renumbered.
            SubMenu.parentid = generalSecondLevelSubMenu1.tag;
            SubMenu.name = "LanroVio Alt Menu+";
            SubMenu.image = menuImage;
            menulist.Add(SubMenu);
            AppMenu execLink = new AppMenu();
            execLink.type = MenuTypes.ExecutableLink;
            execLink.tag = 13;
            execLink.parentprogid = _progId;
            execLink.parentid = SubMenu.tag;
            execLink.name = "LanroVio Run Link-";
            execLink.image = menuImage;
            menulist.Add(execLink);

            // Right-click entries attach to forms: tags 21 and 16 to FormIDs.ProjectGantt (browser
            // and item form menus), and tag 20 to the browser form with id 3001.
            AppMenu formMenu = new AppMenu();
            formMenu.type = MenuTypes.BrowserFormRightClickMenu;
            formMenu.tag = 21;
            formMenu.parentprogid = "";
            formMenu.parentid = (int) FormIDs.ProjectGantt;
            formMenu.name = "Logo Demo Popup Menu - Browser+";
            formMenu.image = menuImage;
            menulist.Add(formMenu);

            AppMenu formMenu1 = new AppMenu();
            formMenu1.type = MenuTypes.ItemFormRightClickMenu;
            formMenu1.tag = 16;
            formMenu1.parentprogid = "";
            formMenu1.parentid = (int) FormIDs.ProjectGantt;
            formMenu1.name = "Logo Demo Popup Operation Menu+";
            formMenu1.image = menuImage;
            menulist.Add(formMenu1);

            AppMenu formMenu2 = new AppMenu();
            formMenu2.type = MenuTypes.BrowserFormRightClickMenu;
            formMenu2.tag = 20;
            formMenu2.parentprogid = "";
            formMenu2.parentid = 3001;
            formMenu2.name = "Logo Demo Popup Menu - Browser+++";
            formMenu2.image = menuImage;
            menulist.Add(formMenu2);
            
            return JsonConvert.SerializeObject(menulist);
        }

        /// <summary>
        /// Any failure in parsing or in AppHelper.ProcessEvent is caught, so PluginOnEvent still
        /// runs and builds the reply; it parses the request a second time.
        /// </summary>
        public string OnEvent(string request)
        {
            try
            {


                AppHelper appHelper = AppHelper.Instance();
                appHelper.ProcessEvent(JsonSerializer<EventRequest>.DeSerialize(request));
            }
            catch (Exception e)
            {
            }

            return PluginOnEvent(request);
        }

        /// <summary>
        /// Returns {"result" : 0} only for a FormNew event on the WorkOrder form. Every other
        /// event, and any request that fails to parse, gets PluginInfo.OnEvent, which is "{}".
        /// </summary>
        private string PluginOnEvent(string request)
        {
            try
            {
                EventRequest parsedRequest = JsonSerializer<EventRequest>.DeSerialize(request);
                if (parsedRequest.eventType == (int) EventType.FormNew && parsedRequest.formId == (int) FormIDs.WorkOrder)
                {
                    return @"{""result"" : 0}";
                }
            }
            catch (Exception e)
            {
            }

            return AppInit.PluginInfo.OnEvent;
        }

        /// <summary>
        /// The reply is always PluginInfo.ExecuteAction, whatever ProcessExecuteAction does and
        /// whether or not it throws.
        /// </summary>
        public string PluginExecuteAction(string request)
        {
            try
            {
                AppHelper appHelper = AppHelper.Instance();
                appHelper.ProcessExecuteAction(JsonSerializer<JObject>.DeSerialize(request));
            }
            catch (Exception e)
            {
            }

            return AppInit.PluginInfo.ExecuteAction;
        }

        /// <summary>
        /// Has two duties: refresh ConfigurationInfo by sending the user config query to the host,
        /// then answer the request itself.
        /// </summary>
        public string PluginGetConfig(string request)
        {
            try
            {
                var configurationValue = string.Empty;
                if (PluginInfo != null && !string.IsNullOrEmpty(PluginInfo.GetConfig))
                {
                    configurationValue = _Host.GetConfig(PluginInfo.GetConfig);
                    if (!string.IsNullOrEmpty(configurationValue))
                    {
                        ConfigurationInfo = JsonConvert.DeserializeObject<JObject>(configurationValue);
                    }
                }

                // Exact string comparison: {"type":"apprights"} returns the serialized rights, but
                // {"type": "apprights"} with a space returns an empty string.
                if (request == @"{""type"":""apprights""}" && PluginAppRights != null)
                {
                    return PluginAppRights.Serialize();
                }

                return string.Empty;
            }
            catch (Exception e)
            {
                // Any failure, such as a host not yet set through SetHost, gives an empty reply.
                return string.Empty;
            }
        }

        public string PluginGetExtension(string request)
        {
            return PluginInfo.GetExtension;
        }

        /// <summary>
        /// Maps the level to file-trace settings. Off disables the file log and sets TraceLevel to
        /// Fatal, while any other level, for example Fatal, enables the file log at that level.
        /// RootPath is the folder of this assembly.
        /// </summary>
        public static void ConfigureLogger(LogLevel logLevel)
        {
            // A failure here is caught and does not stop ShowWidget.
            try
            {
                VeldaTia.Log.NTrace.RootPath =
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                VeldaTia.Log.NTrace.TraceSettings = new VeldaTia.Log.Tracing.NTraceSettings
                {
                    AutoFlush = true
                    , EnableFileLog = logLevel != LogLevel.Off
                    , FileLogPath = "LanroVioLogs\\log.txt"
                    , FileMaxCount = 10
                    , FileMaxSize = 10
                    , TraceLevel = logLevel == LogLevel.Off ? LogLevel.Fatal : logLevel
                };
                VeldaTia.Log.NTrace.Instance().Configure(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the property named by PluginHelper.GetRequestParentTag as a long, stores it in the
        /// shared AppHelper.MainERPFormHandleId and returns it. JObject.Parse throws on input that
        /// is not JSON, and nothing here catches it.
        /// </summary>
        private static IntPtr ParseFormHandle(string request)
        {
            var requestObject = JObject.Parse(request);
            AppHelper.MainERPFormHandleId =
                new IntPtr(requestObject[PluginHelper.GetRequestParentTag()].Value<long>());
            return AppHelper.MainERPFormHandleId;
        }

        #region ILogoPlugin implementation

        /// <summary>
        /// Records the request, then handles it.
        /// </summary>
        public string ExecuteAction(string request)
        {
            AppInit.allExecuteActions.Add(request);
            return PluginExecuteAction(request);
        }

        public string GetApiKey(string request)
        {
            return PluginInfo.PluginApiKey;
        }

        public string GetConfig(string request)
        {
            return PluginGetConfig(request);
        }

        public string GetDescription()
        {
            return PluginInfo.PluginDescription;
        }

        public string GetExtension(string request)
        {
            return PluginGetExtension(request);
        }

        public int GetVersion()
        {
            return PluginInfo.PluginVersion;
        }

        public string GetWidgets()
        {
            return JsonConvert.SerializeObject(PluginInfo.Widgets);
        }

        /// <summary>
        /// Stores the host before calling AppHelper.Load, so GetConfig and SetThemeInfo can use it
        /// even if Load throws; that failure is caught.
        /// </summary>
        public void SetHost(LogoPluginHost host)
        {
            try
            {
                _Host = host;
                AppHelper.Instance().Load(host, _progId, _pluginServiceType);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Culture, theme colors and logger are set before FrmMain is created, so the form starts
        /// with them. The form is then reparented into the host window, and its handle is returned
        /// in the format PluginHelper.GetPluginHandle builds.
        /// </summary>
        public string ShowWidget(string request)
        {
            // Sets UI culture "tr" and formatting culture "tr-TR" on the calling thread only.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("tr");
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            SetThemeInfo();
           
            //Konfigure Logger
            ConfigureLogger(AppHelper.Instance().GetSettingsLogLevel());

            var frm = new FrmMain();
            // ParseFormHandle also stores the handle in AppHelper.MainERPFormHandleId, which the
            // next line copies to the form.
            SetParent(frm.Handle, ParseFormHandle(request));
            frm.MainERPFormHandleId = AppHelper.MainERPFormHandleId;
            frm.Show();

            return PluginHelper.GetPluginHandle(frm.Handle.ToString());
        }

        /// <summary>
        /// Picks default colors by service type, then overrides them with the host's theme values
        /// when present. An exception keeps whatever colors were set up to that point.
        /// </summary>
        private void SetThemeInfo()
        {
            try
            {
                if (_pluginServiceType == RestServiceType.LogoObjectsRestService)
                {
                    LogoBaseForm.DefaultThemeColor = "#9EC0CC";
                    LogoBaseForm.DefaultPassiveThemeColor = "#B1D7E6";
                }
                else
                {
                    LogoBaseForm.DefaultThemeColor = "#793635";
                    LogoBaseForm.DefaultPassiveThemeColor = "#BB9797";
                }
                // The theme is requested from the host on every ShowWidget call.
                var configurationValue = _Host.GetConfig("{\"type\":\"theme\"}");
                if (!string.IsNullOrEmpty(configurationValue))
                {
                    ThemeInfo = JsonConvert.DeserializeObject<JObject>(configurationValue);
                    if (ThemeInfo != null && ThemeInfo.GetValue("ActiveBorderColor") != null)
                    {
                        // Drops the first two characters and prefixes '#': "FF9EC0CC" becomes
                        // "#9EC0CC".
                        var borderColor = ThemeInfo["ActiveBorderColor"].ToString();
                        if (!string.IsNullOrEmpty(borderColor) && borderColor.Length > 0)
                        {
                            LogoBaseForm.DefaultThemeColor = $"#{borderColor.Substring(2, borderColor.Length - 2)}";
                        }
                    }
                    
                    if (ThemeInfo != null && ThemeInfo.GetValue("PassiveBorderColor") != null)
                    {
                        var borderColor = ThemeInfo["PassiveBorderColor"].ToString();
                        if (!string.IsNullOrEmpty(borderColor) && borderColor.Length > 0)
                        {
                            LogoBaseForm.DefaultPassiveThemeColor = $"#{borderColor.Substring(2, borderColor.Length - 2)}";
                        }
                    }
                }
                

            }
            catch (Exception e)
            {
            }
        }

        #endregion
    }
}
