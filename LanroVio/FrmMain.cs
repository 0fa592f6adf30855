/*
 * A test form that drives the AppHelper singleton from buttons and shows what comes back. Most
 * buttons read values from text boxes, call one AppHelper method, and show the result as indented
 * JSON in txtResult through SetResult. The constructor subscribes to two AppHelper events whose
 * payloads are written as JSON into the event and execute-action boxes. A separate path uses
 * HttpWebRequest directly: TOKEN posts the credentials to the URL in txtURL and puts the token
 * into txtExecuteActionResult, and GET then sends that box's text as the bearer token, so TOKEN
 * has to run first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZENMETRA.Plugin.UI;
using LanroVio.VeldaTia;
using System.Diagnostics;
using LanroVio.VeldaTia.Common;
using LanroVio.VeldaTia.Enums;
using LanroVio.VeldaTia.Log;
using System.Net;
using System.IO;


namespace LanroVio
{
    public partial class FrmMain : LogoBaseForm
    {

        #region Constructors

        /// <summary>
        /// FrmMain Constructor
        /// </summary>
        public FrmMain()
        {
            // Controls must exist before the handlers below are attached, because the handlers
            // write straight into text boxes.
            InitializeComponent();

            //Subscribe event for control execute action
            VeldaTia.AppHelper.Instance().OnEventRaised += Self_OnEventRaised;

            //Subscribe execute action raised
            VeldaTia.AppHelper.Instance().OnExecuteActionRaised += Self_OnExecuteActionRaised;

            // The handle is read once here; the Ask button later shows this stored value rather
            // than asking AppHelper again.
            MainERPFormHandleId = VeldaTia.AppHelper.MainERPFormHandleId;
        }

        #endregion Constructors

        #region ExecuteActionHandles

        /// <summary>
        /// Handles events raised through AppHelper.OnEventRaised and shows the request as indented
        /// JSON in the event box; a null payload is reported in the execute-action box instead.
        /// </summary>
        private void Self_OnEventRaised(VeldaTia.Models.EventRequest data)
        {
            if (data != null)
            {
                try
                {

                    txtEventHookResult.Text = JsonConvert.SerializeObject(data, Formatting.Indented);

                }
                catch (Exception ex)
                {

                    // A serialization failure is shown in txtResult, not in the event box, so the
                    // event box keeps its previous content.
                    SetResult("Event Hook Exception : " + ex.Message, false);
                }
            }
            else
            {
                txtExecuteActionResult.Text = "OnEvent -> EventRequest data object is null";
            }
        }

        /// <summary>
        /// Shows each execute action as indented JSON and, for one specific combination of type and
        /// tag, also opens FrmMenuForm.
        /// </summary>
        private void Self_OnExecuteActionRaised(JObject data)
        {
            if (data != null)
            {
                try
                {

                    // This overwrites txtExecuteActionResult, the same box that btnToken fills
                    // with the token and btnGet reads as the bearer token, so a token placed there
                    // is replaced once an action arrives.
                    txtExecuteActionResult.Text = JsonConvert.SerializeObject(data, Formatting.Indented);


                    // The menu form opens only when type equals ExecuteActionTypes.proc and tag
                    // equals 13; if reading either field throws, the catch below reports it in
                    // txtResult.
                    if (data != null && data["type"].Value<int>() == (int)AppHelper.ExecuteActionTypes.proc && data["tag"].Value<int>() == 13)
                    {

                        FrmMenuForm form = new FrmMenuForm();

                        // The menu form is shown relative to this form's window handle and
                        // centered on screen.
                        VeldaTia.AppHelper.ShowNewForm(form, this.Handle, FormStartPosition.CenterScreen);

                    }

                }
                catch (Exception ex)
                {

                    SetResult("Event Hook Exception : " + ex.Message, false);
                }
            }
            else
            {
                txtExecuteActionResult.Text = "OnExecuteActionRaised -> Requestdata object is null";
            }
        }

        #endregion ExecuteActionHandles

        #region EventBaseHandles

        /// <summary>
        /// Sends the request chosen in the Rest Calls group through AppHelper.RestCall and shows
        /// the JObject result, or the validation or exception message.
        /// </summary>
        private void btnRestCall_Click(object sender, EventArgs e)
        {
            try
            {
                ClearResult();

                // Validation runs before GetRestMethod, which reads SelectedItem and relies on a
                // method being selected.
                string validationError = ValidateParameters();

                if (string.IsNullOrEmpty(validationError))
                {

                    //REST CALL TEST
                    string userName = "";
                    string password = "";
                    // The firm id falls back to Constants.DefaultEmptyFirmNo when the FirmId box
                    // is empty, while user name and password fall back to empty strings.
                    string firmId = Constants.DefaultEmptyFirmNo;

                    if (!string.IsNullOrEmpty(txtUsername.Text))
                    {
                        userName = txtUsername.Text;
                    }

                    if (!string.IsNullOrEmpty(txtPassword.Text))
                    {
                        password = txtPassword.Text;
                    }

                    if (!string.IsNullOrEmpty(txtFirmNo.Text))
                    {
                        firmId = txtFirmNo.Text;
                    }


                    // The body is parsed and then serialized again, so text that is not JSON
                    // throws here and is reported as a Rest Call Exception before any request is
                    // sent.
                    dynamic restContent = JsonConvert.DeserializeObject(txtRestContent.Text);

                    // The body is passed even for GET and DELETE; the empty string argument is
                    // sent as given.
                    var restCallResult = AppHelper.Instance().RestCall<JObject>(GetRestMethod(), txtRestUrl.Text, JsonConvert.SerializeObject(restContent), "", firmId, userName, password);

                    SetResult(JsonConvert.SerializeObject(restCallResult, Formatting.Indented));

                }
                else
                {
                    SetResult(validationError, true);
                }

            }
            catch (Exception ex)
            {
                SetResult("Rest Call Exception : " + ex.Message, false);
            }
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Preselects the first item, GET, so ValidateParameters passes the method check unless
            // the selection is changed.
            cbRestMethod.SelectedIndex = 0;
        }

        #endregion EventBaseHandles

        #region CustomMethods

        /// <summary>
        /// Set event result
        /// </summary>
        /// <param name="resultText">Text of result</param>
        /// <param name="isError">Is Error</param>
        private void SetResult(string resultText, bool isError = false)
        {
            // Clearing first means each call replaces, never appends to, the result box.
            ClearResult();

            // Only the validation failure in btnRestCall passes true here; every other caller in
            // this form, exception messages included, shows black text.
            if (isError)
            {
                txtResult.ForeColor = Color.Red;
            }
            else
            {
                txtResult.ForeColor = Color.Black;
            }

            txtResult.Text = resultText;
        }

        /// <summary>
        /// Clear result textbox
        /// </summary>
        private void ClearResult()
        {
            txtResult.Text = "";
        }

        /// <summary>
        /// Get rest method from selected item
        /// </summary>
        /// <returns></returns>
        private AppHelper.RestMethod GetRestMethod()
        {
            // GET is the starting value, so an item not matched by the switch also yields GET.
            var restMethod = AppHelper.RestMethod.GET;
            // The match is on the exact item text; for example, selecting "PATCH" gives
            // RestMethod.PATCH.
            switch (cbRestMethod.SelectedItem.ToString())
            {
                case "GET":
                    restMethod = AppHelper.RestMethod.GET;
                    break;
                case "POST":
                    restMethod = AppHelper.RestMethod.POST;
                    break;
                case "PUT":
                    restMethod = AppHelper.RestMethod.PUT;
                    break;
                case "DELETE":
                    restMethod = AppHelper.RestMethod.DELETE;
                    break;
                case "PATCH":
                    restMethod = AppHelper.RestMethod.PATCH;
                    break;
                default:
                    break;
            }

            return restMethod;
        }

        /// <summary>
        /// Returns an empty string when the inputs are usable, otherwise the first problem found,
        /// checking the method before the URL.
        /// </summary>
        string ValidateParameters()
        {
            if (cbRestMethod.SelectedIndex < 0)
            {
                return "Select Rest Method";
            }
            else if (string.IsNullOrEmpty(txtRestUrl.Text))
            {
                return "Enter Rest Call URL";
            }

            return string.Empty;
        }

        #endregion CustomMethods

        private void btnUserRights_Click(object sender, EventArgs e)
        {
            // No try block here: an exception from GetUserRights or serialization leaves this
            // handler.
            SetResult(JsonConvert.SerializeObject(AppHelper.Instance().GetUserRights(),Formatting.Indented ));
        }

        private void btnConnectedUserCount_Click(object sender, EventArgs e)
        {
            SetResult(JsonConvert.SerializeObject(AppHelper.Instance().GetUserCount(), Formatting.Indented));
        }

        private void btnOpenFormId_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtOpenFormId.Text))
            {
                SetResult("Enter Form Id" , false);
            }
            else
            {
                // Null means no mode is passed to OpenForm when the Mode box is empty.
                AppHelper.ModeTypes? modeType = null;

                if (txtOpenFormMode.Text != null && txtOpenFormMode.Text.Length > 0)
                {
                    try
                    {
                        // Enum.Parse is case-sensitive and also accepts numeric text, so "1"
                        // converts even if no member has that value.
                        modeType = (AppHelper.ModeTypes)Enum.Parse(typeof(AppHelper.ModeTypes), txtOpenFormMode.Text);
                    }
                    catch (Exception ex)
                    {
                        SetResult("Open Form Exception : " + ex.Message, false);
                        // Returning here keeps OpenForm from running with a mode the user did not
                        // intend.
                        return;
                    }
                }

                // The reference record id text is passed as typed, without numeric checking.
                SetResult(JsonConvert.SerializeObject(AppHelper.Instance().OpenForm(txtOpenFormId.Text, modeType, txtOpenFormRefId.Text), Formatting.Indented));
            }
        }

        private void btnAppSettingsConfig_Click(object sender, EventArgs e)
        {
            SetResult(JsonConvert.SerializeObject(AppHelper.Instance().GetAppSettingConfig(), Formatting.Indented));
        }

        private void btnUserConfig_Click(object sender, EventArgs e)
        {
            SetResult(JsonConvert.SerializeObject(AppHelper.Instance().GetUserConfig(), Formatting.Indented));
        }

        private void btnConnectionConfig_Click(object sender, EventArgs e)
        {
            SetResult(JsonConvert.SerializeObject(AppHelper.Instance().GetConnectionConfig(), Formatting.Indented));
        }

        private void btnSettingConfig_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtSettingsTagId.Text))
            {
                SetResult("Enter Settings Tag Id", false);
            }
            else
            {
                int valueTagId = 0;

                // For example, "1" becomes tag 1, while "abc" or an empty string shows the integer
                // message instead.
                if (!Int32.TryParse(txtSettingsTagId.Text, out valueTagId))
                {
                    SetResult("Enter Settings Tag Id as Integer Value", false);
                }
                else
                {
                    SetResult(JsonConvert.SerializeObject(AppHelper.Instance().GetSettingsConfig(valueTagId), Formatting.Indented));
                }
            }
        }

       

        /// <summary>
        /// Runs a report through AppHelper.ExecuteReport using the file path, passwords and author
        /// from the report group.
        /// </summary>
        private void btnRunReport_Click(object sender, EventArgs e)
        {
            try
            {

                string filePath = "";
                string password = "";
                string author = "";
                string editPassword = "";

                // Each field stays an empty string unless its box has text, so ExecuteReport
                // receives empty strings rather than null.
                if (!string.IsNullOrEmpty(txtReportFilePath.Text))
                {
                    filePath = txtReportFilePath.Text;
                }

                if (!string.IsNullOrEmpty(txtReportPassword.Text))
                {
                    password = txtReportPassword.Text;
                }

                if (!string.IsNullOrEmpty(txtReportAuthor.Text))
                {
                    author = txtReportAuthor.Text;
                }
                if (!string.IsNullOrEmpty(txtReportEditPassword.Text))
                {
                    editPassword = txtReportEditPassword.Text;
                }

                var restCallResult = AppHelper.Instance().ExecuteReport(filePath, password,author, editPassword);

                SetResult(JsonConvert.SerializeObject(restCallResult, Formatting.Indented));

            }
            catch (Exception ex)
            {
                // The message prefix says Rest Call even though this path runs a report.
                SetResult("Rest Call Exception : " + ex.Message, false);
            }
        }

     

        private void btnUploadFileDialog_Click(object sender, EventArgs e)
        {
            try
            {

                // Opens AppHelper's upload dialog and shows its result; nothing here needs the
                // File Path box.
                var restCallResult = AppHelper.Instance().UploadFileDialog();

                SetResult(JsonConvert.SerializeObject(restCallResult, Formatting.Indented));
            }
            catch (Exception ex)
            {
                SetResult("Upload File Dialog Exception : " + ex.Message, false);
            }
        }

        private void btnDownloadFileDialog_Click(object sender, EventArgs e)
        {
            try
            {

                // The download and PDF buttons share txtDownloadFilePath and both stop with a
                // message when it is empty.
                if (string.IsNullOrEmpty(txtDownloadFilePath.Text))
                {
                    SetResult("Enter File Path", false);
                    return;
                }

                var result = AppHelper.Instance().DownloadFileDialog(txtDownloadFilePath.Text);

                SetResult(JsonConvert.SerializeObject(result, Formatting.Indented));
            }
            catch (Exception ex)
            {
                SetResult("Upload File Dialog Exception : " + ex.Message, false);
            }
        }

        private void btnShowPdfFile_Click(object sender, EventArgs e)
        {
            try
            {

                if (string.IsNullOrEmpty(txtDownloadFilePath.Text))
                {
                    SetResult("Enter File Path", false);
                    return;
                }

                // The path text is handed to ShowPdfFileDialog without checking that the file
                // exists.
                var result = AppHelper.Instance().ShowPdfFileDialog(txtDownloadFilePath.Text);

                SetResult(JsonConvert.SerializeObject(result, Formatting.Indented));

            }
            catch (Exception ex)
            {
                SetResult("Show Pdf File Dialog Exception : " + ex.Message, false);
            }
        }

        /// <summary>
        /// Writes one entry at each log level through the NTrace singleton, then logs two entries
        /// with an exception attached; nothing is shown in the result box.
        /// </summary>
        private void btnLogTest_Click(object sender, EventArgs e)
        {
            string val = null;
            try
            {

                Singleton<NTrace>.Instance().Verbose("LanroVio Verbose Log Test");
                Singleton<NTrace>.Instance().Info("LanroVio Info Log Test");
                Singleton<NTrace>.Instance().Warn("LanroVio Warn Log Test");
                Singleton<NTrace>.Instance().Error("LanroVio Warn Error Test");
                Singleton<NTrace>.Instance().Fatal("LanroVio Warn Fatal Test");

                // Calling ToLower on the null string throws NullReferenceException, which sends
                // control into the catch so that the exception overloads of Error and Fatal are
                // used.
                val.ToLower();
            }
            catch (Exception ex)
            {

                Singleton<NTrace>.Instance().Error("LanroVio Error Log Test With Exception", ex);
                Singleton<NTrace>.Instance().Fatal("LanroVio Fatal Log Test With Exception", ex);
            }


        }

        private void btnConcurrentUserCount_Click(object sender, EventArgs e)
        {

            SetResult(JsonConvert.SerializeObject(AppHelper.Instance().GetConcurrentUserCount(), Formatting.Indented));

        }

        private void btnOpenPopUp_Click(object sender, EventArgs e)
        {
            // The non-modal pop-up is registered with AppHelper against this form's handle and
            // then shown with Show.
            FrmPopUp frm = new FrmPopUp();

            AppHelper.ShowNewForm(frm, this.Handle, FormStartPosition.CenterScreen);

            frm.Show();
        }

        private void btnOpenDialogPopUp_Click(object sender, EventArgs e)
        {
            FrmPopUp frm = new FrmPopUp();

            // The dialog variant passes the form itself rather than its handle and does not call
            // Show here.
            AppHelper.ShowNewFormAsDialog(frm, this, FormStartPosition.CenterScreen);
        }

        private void btnShowExecuteActions_Click(object sender, EventArgs e)
        {
            FrmAllExecuteActions frm = new FrmAllExecuteActions();
            // ToList copies the actions into a new list, so the dialog gets its own list and not
            // the AppInit collection.
            frm.Data = AppInit.allExecuteActions.ToList();
            AppHelper.ShowNewFormAsDialog(frm, this, FormStartPosition.CenterScreen);
        }

        private void BtnGetMainFormHandle_Click(object sender, EventArgs e)
        {
            txtMainFormHandle.Text = MainERPFormHandleId.ToString();
        }
        /// <summary>
        /// Posts a JSON string with a bearer token and returns the response body; failures are
        /// returned as text, so callers cannot tell an error body from a success body by the return
        /// value alone.
        /// </summary>
        public static string HttpPost(string url, string param, string accessToken)
        {
            string strResult = null;
            try
            {
                HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                myRequest.Method = "POST";
                myRequest.ContentType = "application/json";
                myRequest.Accept = "application/json";
                myRequest.Headers.Add("Authorization", "Bearer  " + accessToken);

                // ContentLength is the UTF-8 byte count, not the character count; for example, "ü"
                // is one character but two bytes.
                byte[] bs = Encoding.UTF8.GetBytes(param.ToString());
                myRequest.ContentLength = bs.Length;
                using (Stream reqStream = myRequest.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }
                using (HttpWebResponse response = (HttpWebResponse)myRequest.GetResponse())
                {
                    StreamReader sr = new StreamReader(response.GetResponseStream());
                    strResult = sr.ReadToEnd();

                }
            }
            catch (WebException ex)
            {
                // A WebException with a response, such as an HTTP 4xx or 5xx reply, returns the
                // server's error body; without a response, such as when the host cannot be
                // reached, it returns the exception message.
                HttpWebResponse errorResponse = (HttpWebResponse)ex.Response;
                if (errorResponse == null)
                {
                    return ex.Message;
                }
                using (errorResponse)
                {
                    StreamReader reader = new StreamReader(errorResponse.GetResponseStream());
                    strResult = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {

                strResult = ex.Message;
            }

            return strResult;
        }
        /// <summary>
        /// Requests a token with the password grant and returns the access_token field, or an empty
        /// string if anything fails; the result is also stored in the static accessToken field.
        /// </summary>
        public static string getAccessToken(string url,string userName, string password,string firmNr)
        {
            string strResult = null;
            try
            {
                
                HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                myRequest.Method = "POST";
                myRequest.ContentType = "application/x-www-form-urlencoded";
                myRequest.Accept = "application/json";
                // Each value is escaped with Uri.EscapeDataString, so a password such as "a&b" is
                // sent as "a%26b" and cannot split into another form field.
                byte[] bs = Encoding.UTF8.GetBytes("grant_type=password&username=" + Uri.EscapeDataString(userName) + "&firmno=" + Uri.EscapeDataString(firmNr) + "&password=" + Uri.EscapeDataString(password));
                myRequest.ContentLength = bs.Length;
                using (Stream reqStream = myRequest.GetRequestStream())
                {
                    reqStream.Write(bs, 0, bs.Length);
                }
                
                using (HttpWebResponse response = (HttpWebResponse)myRequest.GetResponse())
                {
                    StreamReader sr = new StreamReader(response.GetResponseStream());
                    strResult = sr.ReadToEnd();
                
                }
                dynamic result = JsonConvert.DeserializeObject(strResult);
                // A response without access_token gives an empty string instead of null.
                accessToken = result.access_token ?? "";
            }
            catch (Exception ex)
            {
                (ex as WebException)?.Response?.Close();
                // Any failure, including a body that is not JSON, ends with an empty token.
                accessToken = "";
            }

            return accessToken;
        }
        private void btnToken_Click(object sender, EventArgs e)
        {  
                        
                        // The token endpoint is the URL box text with "/token" appended, using the
                        // credentials and firm id from the Rest Calls group.
                        string result = getAccessToken(txtURL.Text+"/token", txtUsername.Text, txtPassword.Text, txtFirmNo.Text);
                        MessageBox.Show(result);
                        // Only a non-empty token is written into txtExecuteActionResult, which
                        // btnGet later sends as the bearer token.
                        if (result != "")
                        {
                                txtExecuteActionResult.Text = result;

                        }


        }
        /// <summary>
        /// Holds the last value set by getAccessToken, which is empty after a failed request.
        /// </summary>
        public static String accessToken = "";
        /// <summary>
        /// Inside this method the accessToken parameter hides the static field of the same name, so
        /// the header uses the caller's argument.
        /// </summary>
        public static string HttpGet(string url, string accessToken)
        {
            String result = null;
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "GET";
                // Accepting octet-stream as well as JSON lets a file response come back; it is
                // still read as text.
                httpWebRequest.Accept = "application/json, application/octet-stream";
                httpWebRequest.Headers.Add("Authorization", "Bearer  " + accessToken );
                using (HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                {
                    StreamReader streamReader = new StreamReader(httpResponse.GetResponseStream());
                    result = streamReader.ReadToEnd();
                }
            }
            catch (WebException e)
            {
                // Error handling mirrors HttpPost: the server's error body if there is one,
                // otherwise the exception message.
                HttpWebResponse errorResponse = (HttpWebResponse)e.Response;
                if (errorResponse == null)
                {
                    return e.Message;
                }
                using (errorResponse)
                {
                    StreamReader reader = new StreamReader(errorResponse.GetResponseStream());
                    result = reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {

                result = e.Message;
            }

            return result;
        }
        /// <summary>
        /// Sends a GET to the URL box text joined with the Rest Url text, using
        /// txtExecuteActionResult as the bearer token, then shows the body and the elapsed
        /// milliseconds.
        /// </summary>
        private void btnGet_Click(object sender, EventArgs e)
        {
            // Timing starts before the request and stops after the result is displayed, so it
            // includes the first message box.
            Stopwatch watch = new Stopwatch();
            watch.Start();
            string result = HttpGet(txtURL.Text + "/" + txtRestUrl.Text, txtExecuteActionResult.Text);
          
            MessageBox.Show( txtURL.Text + "/" + txtRestUrl.Text);
            dynamic data;
            try
            {
                // A JSON body is shown formatted through the parsed object's ToString.
                data = JsonConvert.DeserializeObject(result);
            }
            catch (JsonReaderException)
            {
                // A body that is not JSON, such as an error message, is shown as raw text.
                data = result;
            }

            // An empty body deserializes to null, and the result box is then left unchanged.
            if (data != null)
            {
                txtResult.Text = data.ToString();
            }
            watch.Stop();

            

            MessageBox.Show(watch.ElapsedMilliseconds.ToString());

        }

        private void button4_Click(object sender, EventArgs e)
        {
            
        }

        private void txtRestContent_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnImportFromXML_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtOpenFormId.Text))
            {
                SetResult("Enter Form Id", false);
            }
            else {

                // Import takes the form id plus the text of the Rest Content box as its payload.
                SetResult(JsonConvert.SerializeObject(AppHelper.Instance().ImportFromXML(txtOpenFormId.Text, txtRestContent.Text), Formatting.Indented));
            }
        }

        private void btnExportToXML_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtOpenFormId.Text))
            {
                SetResult("Enter Form Id", false);
            }
            else
            {
                // Export takes the form id and the reference record id text and shows whatever
                // ExportToXML returns.
                SetResult(JsonConvert.SerializeObject(AppHelper.Instance().ExportToXML(txtOpenFormId.Text, txtOpenFormRefId.Text), Formatting.Indented));
            }
        }
    }
}
