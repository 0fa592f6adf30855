/*
 * Data shapes exchanged with the host as JSON. They include the config replies that AppHelper's
 * getters deserialize (user, connection, app info, rights and counters), the event payload passed
 * to ProcessEvent, and the single HostExecutionReq envelope that AppHelper fills for every host
 * action. HostRestCallResult<T> wraps the parsed replies. Most classes derive from BaseSerializer
 * for their own serialization, while AppHelper parses HostRestCallResult<T> with JsonConvert
 * directly.
 */
using LanroVio.VeldaTia.Common;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace LanroVio.VeldaTia.Models
{
    public class AppRight
    {
        public int tag { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// Carries only the numeric tag; GetUserRights returns a list of these.
    /// </summary>
    public class UserRight
    {
        public int tag { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AppRights : BaseSerializer<AppRights>
    {
        public class PluginType
        {
            public static int Right = 1;
        }

        public int plugintype { get; set; }
        public List<AppRight> rights { get; set; }
        /// <summary>
        /// Starts with plugintype 0 and an empty list, so a new object reports no rights.
        /// </summary>
        public AppRights()
        {
            plugintype = 0;
            rights = new List<AppRight>();
        }

        /// <summary>
        /// Returns false for both a null and an empty list, so callers need no separate null check;
        /// a single AppRight is enough to return true.
        /// </summary>
        public bool HasRights()
        {
            if (rights != null && rights.Any())
            {
                return true;
            }
            return false;
        }
    }
    public class AppMenu
    {
        public int type { get; set; }
        public int tag { get; set; }
        public string parentprogid { get; set; }
        public int parentid { get; set; }
        public string name { get; set; }
        public string image { get; set; }
    }

    /// <summary>
    /// AppHelper.GetUserConfig fills this from the host's user config reply. Username and UserName
    /// are separate properties, as are UserId and UserNr, and each is filled or left empty
    /// independently.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class UserConfig : BaseSerializer<UserConfig>
    {
        public string Username { get; set; }
        public int UserId { get; set; }
        public string UserPass { get; set; }
        public string Company { get; set; }
        public int Branch { get; set; }

        public string SSOToken { get; set; }
        public string UserName { get; set; }
        public int TermNr { get; set; }
        public int TermUserNr { get; set; }
        public int DBType { get; set; }
        public string FYStart { get; set; }
        public string FYEnd { get; set; }
        public int AppNr { get; set; }
        public int FirmNr { get; set; }
        public int LangNr { get; set; }
        public string AppVersion { get; set; }
        public string AppSerial { get; set; }
        public string UserNr { get; set; }
        public string CompanyNr { get; set; }
        public string CurrentPeriod { get; set; }
        public string WebTempPath { get; set; }
    }

    /// <summary>
    /// Holds each connection field twice under two spellings, for example dbtype as a long and
    /// DBType as an int. The two sets are independent properties, so code must read the one the
    /// host reply actually fills.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class ConnectionConfig : BaseSerializer<ConnectionConfig>
    {
        public string username { get; set; }
        public string password { get; set; }
        public long dbtype { get; set; }
        public string servername { get; set; }
        public string dbname { get; set; }
        public string userName { get; set; }
        public string passWord { get; set; }
        public int DBType { get; set; }
        public string serverName { get; set; }
        public string DBName { get; set; }
    }

    /// <summary>
    /// MainFormHandle is an int here, while AppHelper keeps the main window handle as an IntPtr.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AppSetting : BaseSerializer<AppSetting>
    {
        public string name { get; set; }
        public string group { get; set; }
        public int MainFormHandle { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class ShowWidgetReq : BaseSerializer<ShowWidgetReq>
    {
        public int Tag { get; set; }
        public long Parent { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class ShowWidgetRsp : BaseSerializer<ShowWidgetRsp>
    {
        public string handle { get; set; }
    }

    /// <summary>
    /// AppHelper.ProcessEvent hands this payload on to OnEventRaised subscribers. formData stays a
    /// raw JObject rather than a typed model.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class EventRequest : BaseSerializer<EventRequest>
    {
        public string formName { get; set; }
        public JObject formData { get; set; }

        public string controlName { get; set; }
        public int controlIndex { get; set; }

        public int formId { get; set; }

        public int eventType { get; set; }

        public int data { get; set; }

        public int openFormId { get; set; }

        public bool savedData { get; set; }
    }

    /// <summary>
    /// One envelope serves every host action. Each AppHelper method sets actType and only the
    /// fields its action uses, leaving the rest null; for example, OpenForm fills formId, refId and
    /// mode but no REST fields.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class HostExecutionReq : BaseSerializer<HostExecutionReq>
    {
        public string actType { get; set; }
        public string formId { get; set; }
        public string refId { get; set; }
        public string result_code { get; set; }
        public string result_message { get; set; }

        public string username { get; set; }
        public string password { get; set; }
        public string firmId { get; set; }
        public string restMethod { get; set; }
        public string urlParam { get; set; }
        public string content { get; set; }
        public string restApiVer { get; set; }
        public string progId { get; set; }

        public string NetLookUp { get; set; }

        public string mode { get; set; }

        public string xml_content { get; set; }
        public string rest_object { get; set; }
        
        public string path { get; set; }
        public string author { get; set; }
        public string editPassword { get; set; }
    }

    /// <summary>
    /// Does not derive from BaseSerializer; AppHelper parses it with JsonConvert.DeserializeObject.
    /// </summary>
    public class HostRestCallResult<T>
    {
        public int result_code { get; set; }
        public string result_message { get; set; }
        public T result { get; set; }
        public string path { get; set; }

        /// <summary>
        /// Only a result_code of 0 counts as success; 1 and -1 both return false, whatever result
        /// holds.
        /// </summary>
        public bool HasSucceeded()
        {
            return result_code == 0;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class NetsisLookUpFields
    {
        public int FieldType { get; set; }
        public string FieldName { get; set; }
        public string FieldCaption { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class NetsisNetLookUp : BaseSerializer<NetsisNetLookUp>
    {
        /// <summary>
        /// Creates the field list up front so callers can add lookup columns without a null check.
        /// </summary>
        public NetsisNetLookUp()
        {
            this.LookUpFields = new List<NetsisLookUpFields>();
        }
        public string ReturnControlName { get; set; }
        public string WhereClause { get; set; }
        public string ViewName { get; set; }
        public string LookUpCation { get; set; }
        public int ReturnIndex { get; set; }
        public List<NetsisLookUpFields> LookUpFields { get; set; }
    }

    public class PluginWidgetExtendedSettings : ZENMETRA.Plugin.LogoPlugins.Models.PluginWidgetSettings
    {
        public string description { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class RestapiUser : BaseSerializer<RestapiUser>
    {
        public string Username { get; set; }
        public string password { get; set; }
        public int NBranchcode { get; set; }
        public string NDbname { get; set; }
        public string NDbuser { get; set; }
        public string NDbpassword { get; set; }
        public int NDbtype { get; set; }
        public string SSOToken { get; set; }
        public string token { get; set; }
    }


    /// <summary>
    /// Shared by GetUserCount and GetConcurrentUserCount in AppHelper, which differ only in the
    /// config type they request.
    /// </summary>
    public class UserCount
    {
        public int type { get; set; }
        public int value { get; set; }
    }
}
