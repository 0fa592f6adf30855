/*
 * xUnit tests that drive FrmMain's controls through a shared host fixture and check the JSON
 * answers from the host for forms, XML import and export, reports, PDFs, file dialogs, lookups and
 * REST calls. Each test instance writes into its own temporary folder. Dispose restores the
 * default file dialog and the text box values the tests change, so later tests in the collection
 * start from the same state.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using LanroVio.VeldaTia;
using LanroVio.VeldaTia.Models;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LanroVio.Tests
{
    /// <summary>
    /// FrmMain's buttons that ask Tiger (here LogoHost) for forms, XML, reports, files and lookups.
    /// </summary>
    [Collection("host")]
    public class ActionTests : IDisposable
    {
        private readonly HostFixture fx;
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh folder name.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lanrovio-" + Guid.NewGuid().ToString("N"));

        public ActionTests(HostFixture fixture)
        {
            fx = fixture;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // Puts back the real dialog that the download and upload test replaces with canned
            // answers.
            fx.Host.ShowFileDialog = dialog => dialog.ShowDialog(fx.Host.Window);
            fx.Click(fx.Main, "btnAppSettingsConfig", "txtOpenFormId", "531", "txtOpenFormMode", "", "txtOpenFormRefId", "0",
                "txtRestContent", "", "txtReportFilePath", "", "txtDownloadFilePath", "");
            // The recursive delete also removes every file the tests wrote with File.
            Directory.Delete(folder, true);
        }

        /// <summary>The host's answer, as the Result box shows it (a JSON string or the answer itself).</summary>
        private static JObject Answer(string shown)
        {
            // The shown text is either a JSON string holding the answer, which is parsed a second
            // time, or the answer object itself.
            var token = JToken.Parse(shown);
            return token.Type == JTokenType.String ? JObject.Parse(token.Value<string>()) : (JObject)token;
        }

        /// <summary>
        /// Writes the content to a file of that name in this test's folder and returns the full
        /// path. System.IO.File is written out in full because this method's name hides the class.
        /// </summary>
        private string File(string name, string content)
        {
            var path = Path.Combine(folder, name);
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void OpenErpFormSendsFormIdModeAndRefId()
        {
            // The host puts the form id, mode and ref id into its message, so the expected text
            // checks that all three arrived.
            var opened = Answer(fx.Click(fx.Main, "btnOpenFormId", "txtOpenFormId", "531", "txtOpenFormMode", "edit", "txtOpenFormRefId", "7"));
            Assert.Equal(0, opened.Value<int>("result_code"));
            Assert.Equal("form 531 opened, mode edit, ref id 7", opened.Value<string>("result_message"));
            // Text boxes keep their values between clicks. Only the mode changes here, so form id
            // 531 from the call above still goes out.
            Assert.Equal("Open Form Exception : Requested value 'xyz' was not found.", fx.Click(fx.Main, "btnOpenFormId", "txtOpenFormMode", "xyz"));
            Assert.Equal("Enter Form Id", fx.Click(fx.Main, "btnOpenFormId", "txtOpenFormId", ""));
        }

        [Fact]
        public void ImportThenExportGivesTheRecordBack()
        {
            // For import, the form id box carries the collection name. The host turns the XML into
            // a JSON record and posts it, and the collection gives it the next INTERNAL_REFERENCE,
            // which is read back to export the same record.
            var imported = Answer(fx.Click(fx.Main, "btnImportFromXML", "txtOpenFormId", "glaccounts",
                "txtRestContent", "<GLACCOUNT><CODE>600</CODE><DESCRIPTION>YURTICI SATISLAR</DESCRIPTION></GLACCOUNT>"));
            Assert.Equal(0, imported.Value<int>("result_code"));
            var reference = imported["result"].Value<string>("INTERNAL_REFERENCE");

            var exported = Answer(fx.Click(fx.Main, "btnExportToXML", "txtOpenFormRefId", reference));
            // The host names the exported root after rest_object, so it is glaccounts, not
            // GLACCOUNT.
            var xml = XElement.Parse(exported.Value<string>("result"));
            Assert.Equal("glaccounts", xml.Name.LocalName);
            Assert.Equal("600", xml.Element("CODE").Value);
            Assert.Equal("YURTICI SATISLAR", xml.Element("DESCRIPTION").Value);

            // No record has this reference, so the host passes the 404 status through as the
            // result code.
            Assert.NotEqual(0, Answer(fx.Click(fx.Main, "btnExportToXML", "txtOpenFormRefId", "999999")).Value<int>("result_code"));
        }

        [Fact]
        public void RunReportFindsTheLrgFile()
        {
            // The host only checks that the path exists; the content LRG is never read.
            var report = File("sales.lrg", "LRG");
            var ran = Answer(fx.Click(fx.Main, "btnRunReport", "txtReportFilePath", report, "txtReportPassword", "p", "txtReportAuthor", "ADMIN"));
            Assert.Equal(0, ran.Value<int>("result_code"));
            Assert.Equal(report, ran.Value<string>("path"));

            var missing = Answer(fx.Click(fx.Main, "btnRunReport", "txtReportFilePath", Path.Combine(folder, "none.lrg")));
            Assert.NotEqual(0, missing.Value<int>("result_code"));
            Assert.Equal("file not found", missing.Value<string>("result_message"));
        }

        [Fact]
        public void ShowPdfFileShowsOnlyAPdf()
        {
            // The host requires the file's first line to start with %PDF, so this file passes and
            // the text file below fails.
            var pdf = File("invoice.pdf", "%PDF-1.4\n%%EOF\n");
            Assert.Equal(pdf, Answer(fx.Click(fx.Main, "btnShowPdfFile", "txtDownloadFilePath", pdf)).Value<string>("path"));
            Assert.NotEqual(0, Answer(fx.Click(fx.Main, "btnShowPdfFile", "txtDownloadFilePath", File("notes.txt", "text"))).Value<int>("result_code"));
            Assert.Equal("Enter File Path", fx.Click(fx.Main, "btnShowPdfFile", "txtDownloadFilePath", ""));
        }

        [Fact]
        public void DownloadCopiesTheFileAndUploadGivesTheChosenPath()
        {
            var source = File("invoice.pdf", "%PDF-1.4");
            var target = Path.Combine(folder, "saved.pdf");
            // The dialog is replaced so that it picks target and reports OK without showing a
            // window; Dispose puts the real one back.
            fx.Host.ShowFileDialog = dialog => { dialog.FileName = target; return DialogResult.OK; };

            var downloaded = Answer(fx.Click(fx.Main, "btnDownloadFileDialog", "txtDownloadFilePath", source));
            Assert.Equal(target, downloaded.Value<string>("path"));
            Assert.Equal("%PDF-1.4", System.IO.File.ReadAllText(target));
            // A missing source fails before any dialog is shown.
            Assert.NotEqual(0, Answer(fx.Click(fx.Main, "btnDownloadFileDialog", "txtDownloadFilePath", Path.Combine(folder, "none.pdf"))).Value<int>("result_code"));

            // Upload answers with the path the dialog picked, which here is the same target.
            Assert.Equal(target, Answer(fx.Click(fx.Main, "btnUploadFileDialog")).Value<string>("path"));
            fx.Host.ShowFileDialog = dialog => DialogResult.Cancel;
            // A cancelled dialog gives result code 1 with the message cancelled.
            Assert.NotEqual(0, Answer(fx.Click(fx.Main, "btnUploadFileDialog")).Value<int>("result_code"));
        }

        [Fact]
        public void OpenLookUpAndTheNonGenericRestCallReachTheHost()
        {
            var lookUp = JObject.Parse(fx.Ui(() => AppHelper.Instance().OpenLookUp(new NetsisNetLookUp { ViewName = "LG_214_CLCARD" })));
            Assert.Equal("lookup LG_214_CLCARD opened", lookUp.Value<string>("result_message"));

            var list = JObject.Parse(fx.Ui(() => AppHelper.Instance().RestCall(AppHelper.RestMethod.GET, "/items", null, "", "214", "ADMIN", "")));
            Assert.Equal("M001", list["result"]["items"][0].Value<string>("CODE"));
        }
    }
}
