/*
 * Acts as the single link between the plugin and its host. Load stores the host object, the
 * program id and a resolved REST version. After that, the config getters send a serialized
 * WidgetConfigReq to the host's GetConfig and deserialize the JSON reply, and the action methods
 * send a HostExecutionReq to ExecuteAction. Messages from the host come in through ProcessEvent
 * and ProcessExecuteAction, which raise events; Load subscribes an internal handler that records
 * the maximize area or opens a popup form. Nearly every call swallows exceptions and returns null,
 * an empty string or LogLevel.Off instead, so callers must treat those values as failure. Load
 * must run before any host call, because _host and _progId are unset until then.
 */
using LanroVio.VeldaTia.Common;
using LanroVio.VeldaTia.Enums;
using LanroVio.VeldaTia.Models;
using ZENMETRA.Plugin.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanroVio.VeldaTia
{
    [ClassInterface(ClassInterfaceType.None)]
    public class AppHelper
    {
        /// <summary>
        /// The member names, not the numbers, go to the host: each request sets type through
        /// ToString, so renaming a member changes the value that is sent.
        /// </summary>
        public enum ConfigTypes
        {
            restapiversion = 0,
            settings = 1,
            user = 2,
            connection = 3,
            appInfo = 4,
            userRights = 5,
            appCounter = 6,
            appActiveUserCount = 7,
        }

        /// <summary>
        /// Sent as restMethod through ToString, so the member names are the verbs the host
        /// receives.
        /// </summary>
        public enum RestMethod
        {
            POST,
            GET,
            PUT,
            DELETE,
            PATCH
        }

        public enum ModeTypes
        {
            @new = 0,
            edit = 1,
            view = 2,
            locate = 3,
            check = 4,
        }

        /// <summary>
        /// Each member's name is written into actType. OpenLookUp sends its own literal instead of
        /// one of these members.
        /// </summary>
        public enum HostActionType
        {
            restApi,
            openForm,
            loadDynamicReport,
            uploadFile,
            downloadFile,
            showPDFFile,
            importFromXML,
            exportToXML,
        }

        /// <summary>
        /// Self_OnExecuteActionRaised compares these as integers against the type field of incoming
        /// JSON, so here the numbers matter rather than the names. Only MaximizeRect and proc are
        /// handled in this class.
        /// </summary>
        public enum ExecuteActionTypes
        {
            module = 1,
            leaf = 2,
            proc = 3,
            popupBrw = 4,
            popUp = 5,
            initApp = 6,
            MaximizeRect = 7,
        }

        public enum PluginCategory
        {
            prtERP = 0,
            prtVeldaTia = 1,
            prtWEB = 2,
        }

        //login user'daki tüm ayarlar için kullanılır
        public static string LogLevelWidgetSettingName = "Log Seviyesi (verbose-5/info-4/warn-3/error-2/fatal-1/kapalı-0)";

        public static string LogLevelWidgetSettingDescription = "Log Seviyesi (verbose-5/info-4/warn-3/error-2/fatal-1/kapalı-0)";

        /// <summary>
        /// GetSettingsLogLevel passes this tag to GetSettingsConfig when it looks up the log level
        /// setting.
        /// </summary>
        public static int WidgetSettingTagId = 1;

        /// <summary>
        /// Every value other than NetOpenXRestService maps to the Tiger version constant, so any
        /// new service type falls into that branch.
        /// </summary>
        public string GetRestServiceVersion(Enums.RestServiceType restServiceType)
        {
            return restServiceType == Enums.RestServiceType.NetOpenXRestService ? Enums.Constants.NetOpenXRestServiceFinalVersion  : Enums.Constants.TigerRestServiceFinalVersion;
        }

        /// <summary>
        /// Unlike GetConfigResponse, the three counter and rights builders add _progId to the
        /// request. On any exception they return an empty string, which the typed getters then hand
        /// to deserialization.
        /// </summary>
        private string GetUserRightConfigResponse()
        {
            try
            {
                var req = new WidgetConfigReq()
                {
                    type = ConfigTypes.userRights.ToString(),
                    progid = _progId,
                };
                return _host.GetConfig(req.Serialize());
            }
            catch { }
            return string.Empty;
        }

        private string GetUserCountConfigResponse()
        {
            try
            {
                var req = new WidgetConfigReq()
                {
                    type = ConfigTypes.appCounter.ToString(),
                    progid = _progId,
                };
                return _host.GetConfig(req.Serialize());
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Same request shape as the other two counter builders; only the type differs, here
        /// appActiveUserCount.
        /// </summary>
        private string GetConcurrentUserCountConfigResponse()
        {
            try
            {
                var req = new WidgetConfigReq()
                {
                    type = ConfigTypes.appActiveUserCount.ToString(),
                    progid = _progId,
                };
                return _host.GetConfig(req.Serialize());
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// The request carries only the config type, with no progid or tag.
        /// </summary>
        private string GetConfigResponse(ConfigTypes configType)
        {
            try
            {
                var req = new WidgetConfigReq()
                {
                    type = configType.ToString()
                };
                return _host.GetConfig(req.Serialize());
            }
            catch { }
            return string.Empty;
        }
        /// <summary>
        /// Returns null both when the host call failed and when deserialization throws, so the
        /// caller cannot tell these cases apart.
        /// </summary>
        public ConnectionConfig GetConnectionConfig()
        {
            try
            {
                return JsonSerializer<ConnectionConfig>.DeSerialize(GetConfigResponse(ConfigTypes.connection));
            }

            catch (Exception)
            {
            }
            return null;
        }

        public UserConfig GetUserConfig()
        {
            try
            {
                return JsonSerializer<UserConfig>.DeSerialize(GetConfigResponse(ConfigTypes.user));
            }

            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Builds the request inline rather than through GetConfigResponse because it also needs
        /// progid and the caller's tag.
        /// </summary>
        public Widget GetSettingsConfig(int tag)
        {
            try
            {
                return JsonSerializer<Widget>.DeSerialize(_host.GetConfig(new WidgetConfigReq()
                {
                    type = ConfigTypes.settings.ToString(),
                    progid = this._progId,
                    tag = tag
                }.Serialize()));
            }

            catch (Exception)
            {
            }
            return null;
        }

        public AppSetting GetAppSettingConfig()
        {
            try
            {
                return JsonSerializer<AppSetting>.DeSerialize(GetConfigResponse(ConfigTypes.appInfo));
            }

            catch (Exception)
            {
            }
            return null;
        }

        public System.Collections.Generic.List<UserRight> GetUserRights()
        {
            try
            {
                return JsonSerializer<System.Collections.Generic.List<UserRight>>.DeSerialize(GetUserRightConfigResponse());
            }

            catch (Exception)
            {
            }
            return null;
        }

        public UserCount GetUserCount()
        {
            try
            {
                return JsonSerializer<UserCount>.DeSerialize(GetUserCountConfigResponse());
            }

            catch (Exception)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Reads a UserCount just like GetUserCount, but through the active-user config type.
        /// </summary>
        public UserCount GetConcurrentUserCount()
        {
            try
            {
                return JsonSerializer<UserCount>.DeSerialize(GetConcurrentUserCountConfigResponse());
            }

            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Starts from Off and returns Off on every failure path: no settings, no setting named
        /// LogLevelWidgetSettingName, an unparsable value, or any exception.
        /// </summary>
        public LogLevel GetSettingsLogLevel()
        {
            LogLevel logLevel = LogLevel.Off;
            try
            {
                var settings = this.GetSettingsConfig(AppHelper.WidgetSettingTagId);
                if (settings != null && settings.settings != null && settings.settings.Any())
                {
                    // The match is on the exact full display string, so changing
                    // LogLevelWidgetSettingName stops settings stored under the old name from
                    // being found.
                    var logLevelSetting = settings.settings.FirstOrDefault(f => !string.IsNullOrEmpty(f.name) && f.name == AppHelper.LogLevelWidgetSettingName);
                    if (logLevelSetting != null)
                    {
                        // Enum.TryParse accepts member names or numeric text, so a value such as
                        // "3" parses to 3 even if no LogLevel member has that value. On failure
                        // TryParse writes the enum default, which is why Off is assigned again.
                        if (!Enum.TryParse(logLevelSetting.value, out logLevel))
                        {
                            logLevel = LogLevel.Off;
                        }
                    }
                }
            }

            catch (Exception)
            {
                logLevel = LogLevel.Off;
            }
            return logLevel;
        }


        /// <summary>
        /// The shared instance that Instance creates on first use. The implicit constructor is
        /// still public, so other instances, without Load state, can exist.
        /// </summary>
        private static AppHelper _instance;

        private static object _lockMe = new object();

        /// <summary>
        /// The version RestCall falls back to when the caller passes none; Load sets it from the
        /// service type.
        /// </summary>
        public string _restServiceVersion { get; set; }

        private LPlugin.ILogoPluginHost _host;
        private string _progId { get; set; }
        /// <summary>
        /// The window handle used as owner for every form shown by ShowNewForm and
        /// ShowNewFormAsDialog, including the popup opened for tag 21. It stays IntPtr.Zero until
        /// something assigns it.
        /// </summary>
        public static IntPtr MainERPFormHandleId;

        /// <summary>
        /// Must be called before any host request. Each call adds another subscription of
        /// Self_OnExecuteActionRaised, so calling Load twice handles every action twice, for
        /// example opening two popups for one tag 21 action.
        /// </summary>
        public void Load(LPlugin.ILogoPluginHost host, string progId, Enums.RestServiceType restServiceType)
        {
            try
            {
                this._host = host;
                this._progId = progId;
                _restServiceVersion = GetRestServiceVersion(restServiceType);

                this.OnExecuteActionRaised += Self_OnExecuteActionRaised;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Checks for null outside the lock so later calls skip locking. It checks again inside the
        /// lock so that two first callers that both pass the outer check create only one instance.
        /// </summary>
        public static AppHelper Instance()
        {
            if (_instance == null)
            {
                lock (_lockMe)
                {
                    if (_instance == null)
                        _instance = new AppHelper();
                }
            }
            return _instance;
        }

        public delegate void EventRaised(EventRequest data);
        public event EventRaised OnEventRaised;

        public delegate void ExecuteActionRaised(JObject data);
        public event ExecuteActionRaised OnExecuteActionRaised;

        /// <summary>
        /// Dispatches on the integer type field. MaximizeRect records the new maximize area, and
        /// proc with tag 21 opens FrmPopUp owned by MainERPFormHandleId. A missing type or tag
        /// field makes Value&lt;int&gt; throw, the catch swallows the exception, and the message is
        /// ignored.
        /// </summary>
        private void Self_OnExecuteActionRaised(JObject data)
        {
            try
            {
                if(data != null)
                {
                    if (data != null && (data["type"].Value<int>()) == (int)ExecuteActionTypes.MaximizeRect)
                    {
                        this.ProcessMaximizeChangedResult(data);
                    }

                    // These are two separate ifs, but one type value cannot satisfy both.
                    if (data != null && (data["type"].Value<int>()) == (int)ExecuteActionTypes.proc && (data["tag"].Value<int>()) == 21)
                    {
                        var popUpForm = new FrmPopUp();
                        AppHelper.ShowNewForm(popUpForm, MainERPFormHandleId);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reads width, height, left and top from the same object that carried the type field. All
        /// four are written to the static form limits only when height or width is positive.
        /// Example: width 0 and height 900 still pass, which sets FormMaxWidth to 0, while 0 and 0
        /// leave the previous values untouched.
        /// </summary>
        private void ProcessMaximizeChangedResult(JObject maximizeData)
        {
            try
            {
                var height = 0 ;
                var width = 0;
                var top = 0;
                var left = 0;

                if (maximizeData != null && maximizeData.Type != JTokenType.Null)
                {
                    width = maximizeData["width"].Value<int>();
                    height = maximizeData["height"].Value<int>();
                    left = maximizeData["left"].Value<int>();
                    top = maximizeData["top"].Value<int>();
                }


                if(height > 0  || width > 0)
                {
                    LogoBaseForm.FormMaxHeight = height;
                    LogoBaseForm.FormMaxWidth = width;
                    LogoBaseForm.FormTopPosition = top;
                    LogoBaseForm.FormLeftPosition = left;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Forwards host events to subscribers. If a subscriber throws, the exception is swallowed
        /// here, and the subscribers after it in the invocation list do not run for that event.
        /// </summary>
        public void ProcessEvent(EventRequest data)
        {
            try
            {
                if (this.OnEventRaised != null)
                    this.OnEventRaised.Invoke(data);
            }

            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Works like ProcessEvent but for execute-action messages; the handler that Load adds is
        /// one of the subscribers.
        /// </summary>
        public void ProcessExecuteAction(JObject data)
        {
            try
            {
                if (this.OnExecuteActionRaised != null)
                    this.OnExecuteActionRaised.Invoke(data);
            }

            catch (Exception)
            {

            }
        }

        /// <summary>
        /// A null modeParam leaves mode null. Otherwise the nullable's ToString gives the member
        /// name, so ModeTypes.edit sends "edit". Returns the host's raw reply, or an empty string
        /// on any exception.
        /// </summary>
        public string OpenForm(string formId, ModeTypes? modeParam = null, string refId = Constants.DefaultEmptyRefId)
        {
            try
            {
                var req = new HostExecutionReq()
                {
                    actType = HostActionType.openForm.ToString(),
                    mode = modeParam.HasValue ? modeParam.ToString() : null,
                    formId = formId,
                    refId = refId,
                };
                return _host.ExecuteAction(req.Serialize());
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Sends the REST object name and the XML text, and passes the host's reply string back
        /// without parsing it.
        /// </summary>
        public string ImportFromXML(string restObjName, string xmlStr)
        {
            try
            {
                var req = new HostExecutionReq()
                {
                    actType = HostActionType.importFromXML.ToString(),
                    rest_object = restObjName,
                    xml_content = xmlStr,
                };
                return _host.ExecuteAction(req.Serialize());
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Sends the REST object name with refId. Any failure yields an empty string rather than an
        /// exception.
        /// </summary>
        public string ExportToXML(string restObjName,string refId)
        {
            try
            {
                var req = new HostExecutionReq()
                {
                    actType = HostActionType.exportToXML.ToString(),
                    rest_object = restObjName,
                    refId = refId,
                };
                return _host.ExecuteAction(req.Serialize());
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Has no try/catch, so any exception while serializing or calling the host reaches the
        /// caller. actType is the literal openLookUp, which has no HostActionType member.
        /// </summary>
        public string OpenLookUp(NetsisNetLookUp data)
        {
            var req = new HostExecutionReq()
            {
                actType = "openLookUp",
                NetLookUp = data.Serialize()

            };
            return _host.ExecuteAction(req.Serialize());
        }

        /// <summary>
        /// An explicit restApiVersion takes priority; any non-empty value means _restServiceVersion
        /// is ignored. If both are empty, the thrown exception is caught at once, so the call
        /// returns an empty string just like a host failure.
        /// </summary>
        public string RestCall(RestMethod method, string urlPram, string content, string restApiVersion = "", string firmNo = Constants.DefaultEmptyFirmNo, string username = "", string password = "")
        {
            try
            {
                if (string.IsNullOrEmpty(restApiVersion) && string.IsNullOrEmpty(this._restServiceVersion))
                    throw new Exception("Rest versiyon bilgisi ya da AppInit rest servis tipi set edilmelidir");

                var version = !string.IsNullOrEmpty(restApiVersion) ? restApiVersion : this._restServiceVersion;

                var req = new HostExecutionReq()
                {
                    actType = HostActionType.restApi.ToString(),
                    restMethod = method.ToString(),
                    urlParam = urlPram,
                    content = content,
                    restApiVer = version,
                    firmId = firmNo,
                    progId = _progId,
                    username = username,
                    password = password
                };
                return _host.ExecuteAction(req.Serialize());
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// development
        /// </summary>
        public HostRestCallResult<T> RestCall<T>(RestMethod method, string urlPram, string content, string restApiVersion = "", string firmNo = Constants.DefaultEmptyFirmNo, string username = "", string password = "")
        {
            // Builds the same request as the string overload, but returns a parsed
            // HostRestCallResult<T>. Null covers a missing version, a host failure and an empty
            // reply. A non-null result still needs HasSucceeded checked.
            try
            {
                if (string.IsNullOrEmpty(restApiVersion) && string.IsNullOrEmpty(this._restServiceVersion))
                    throw new Exception("Rest versiyon bilgisi ya da AppInit rest servis tipi set edilmelidir");

                var version = !string.IsNullOrEmpty(restApiVersion) ? restApiVersion : this._restServiceVersion;

                var req = new HostExecutionReq()
                {
                    actType = HostActionType.restApi.ToString(),
                    restMethod = method.ToString(),
                    urlParam = urlPram,
                    content = content,
                    restApiVer = version,
                    firmId = firmNo,
                    progId = _progId,
                    username = username,
                    password = password
                };
                // Parsing happens inside the try, so a reply that is not valid JSON for
                // HostRestCallResult<T> also ends in null.
                var result = _host.ExecuteAction(req.Serialize());

                if (string.IsNullOrEmpty(result))
                    return null;
                else
                    return JsonConvert.DeserializeObject<HostRestCallResult<T>>(result);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Report çalıştırı.
        /// </summary>
        public HostRestCallResult<string> ExecuteReport(string path, string password, string author, string editPassword)
        {
            try
            {
                // The report's path, password, author and edit password travel in the shared
                // request type. An empty reply or any exception gives null.
                var req = new HostExecutionReq()
                {
                    actType = HostActionType.loadDynamicReport.ToString(),
                    password = password,
                    path = path,
                    author = author,
                    editPassword = editPassword
                };

                var result = _host.ExecuteAction(req.Serialize());

                if (string.IsNullOrEmpty(result))
                    return null;
                else
                    return JsonConvert.DeserializeObject<HostRestCallResult<string>>(result);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// File upload dialog açar.
        /// </summary>
        public HostRestCallResult<string> UploadFileDialog()
        {
            try
            {
                // Only actType is set; no path is sent, unlike the download and PDF calls.
                var req = new HostExecutionReq()
                {
                    actType = HostActionType.uploadFile.ToString(),
                };

                var result = _host.ExecuteAction(req.Serialize());

                if (string.IsNullOrEmpty(result))
                    return null;
                else
                    return JsonConvert.DeserializeObject<HostRestCallResult<string>>(result);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Download file dialog açar.
        /// </summary>
        public HostRestCallResult<string> DownloadFileDialog(string filePath)
        {
            try
            {
                // filePath goes into path, and the reply is parsed the same way as in the other
                // dialog calls.
                var req = new HostExecutionReq()
                {
                    actType = HostActionType.downloadFile.ToString(),
                    path = filePath,
                };

                var result = _host.ExecuteAction(req.Serialize());

                if (string.IsNullOrEmpty(result))
                    return null;
                else
                    return JsonConvert.DeserializeObject<HostRestCallResult<string>>(result);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Pdf file show.
        /// </summary>
        public HostRestCallResult<string> ShowPdfFileDialog(string filePath)
        {
            try
            {
                var req = new HostExecutionReq()
                {
                    actType = HostActionType.showPDFFile.ToString(),
                    path = filePath,
                };

                var result = _host.ExecuteAction(req.Serialize());

                if (string.IsNullOrEmpty(result))
                    return null;
                else
                    return JsonConvert.DeserializeObject<HostRestCallResult<string>>(result);
            }
            catch { }
            return null;
        }

        /// <summary>
        /// Does nothing when targetForm is not Assigned. Otherwise it clears the owner, then copies
        /// the main window's extended style masked with the AppInit constants, then sets the owner
        /// to MainERPFormHandleId rather than mainFormHandle, which only supplies the style.
        /// Returns right after the non-modal Show.
        /// </summary>
        public static void ShowNewForm(LogoBaseForm targetForm, IntPtr mainFormHandle, FormStartPosition position = FormStartPosition.CenterScreen)
        {
            if (targetForm.Assigned())
            {
                AppInit.SetWindowLong(targetForm.Handle, AppInit.GWL_HWNDPARENT, IntPtr.Zero);
                AppInit.SetWindowLong(targetForm.Handle, AppInit.GWL_EXSTYLE, AppInit.GetWindowLong(mainFormHandle, AppInit.GWL_EXSTYLE) & AppInit.WS_OVERLAPPED & AppInit.WS_EX_TOOLWINDOW);
                AppInit.SetWindowLong(targetForm.Handle, AppInit.GWL_HWNDPARENT, AppHelper.MainERPFormHandleId);
                targetForm.StartPosition = position;
                //burada true yapmak 3lü monitörde açarken ekranı ayıryor.
                targetForm.TopMost = false;
                targetForm.Show();
            }
        }

        /// <summary>
        /// Same owner and style steps as ShowNewForm, with the style taken from mainForm.Handle. It
        /// also hides the form from the taskbar and blocks in ShowDialog until the form closes.
        /// </summary>
        public static void ShowNewFormAsDialog(LogoBaseForm targetForm, LogoBaseForm mainForm, FormStartPosition position = FormStartPosition.CenterScreen)
        {
            if (targetForm.Assigned())
            {
                AppInit.SetWindowLong(targetForm.Handle, AppInit.GWL_HWNDPARENT, IntPtr.Zero);
                AppInit.SetWindowLong(targetForm.Handle, AppInit.GWL_EXSTYLE, AppInit.GetWindowLong(mainForm.Handle, AppInit.GWL_EXSTYLE) & AppInit.WS_OVERLAPPED & AppInit.WS_EX_TOOLWINDOW);
                AppInit.SetWindowLong(targetForm.Handle, AppInit.GWL_HWNDPARENT, AppHelper.MainERPFormHandleId);
                targetForm.ShowInTaskbar = false;
                targetForm.StartPosition = position;
                targetForm.ShowDialog();
            }
        }
    }
}
