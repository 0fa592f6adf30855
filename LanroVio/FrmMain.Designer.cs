using System.Windows.Forms;

namespace LanroVio
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtEventHookResult = new System.Windows.Forms.RichTextBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.txtResult = new System.Windows.Forms.RichTextBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtExecuteActionResult = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button4 = new System.Windows.Forms.Button();
            this.lblrest = new System.Windows.Forms.Label();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.btnShowExecuteActions = new System.Windows.Forms.Button();
            this.btnLogTest = new System.Windows.Forms.Button();
            this.btnShowPdfFile = new System.Windows.Forms.Button();
            this.btnDownloadFileDialog = new System.Windows.Forms.Button();
            this.txtDownloadFilePath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnUploadFileDialog = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGet = new System.Windows.Forms.Button();
            this.txtReportFilePath = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.txtReportEditPassword = new System.Windows.Forms.TextBox();
            this.btnRunReport = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.txtReportAuthor = new System.Windows.Forms.TextBox();
            this.txtReportPassword = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnToken = new System.Windows.Forms.Button();
            this.btnConcurrentUserCount = new System.Windows.Forms.Button();
            this.btnAppSettingsConfig = new System.Windows.Forms.Button();
            this.btnConnectionConfig = new System.Windows.Forms.Button();
            this.btnUserConfig = new System.Windows.Forms.Button();
            this.txtSettingsTagId = new System.Windows.Forms.TextBox();
            this.btnConnectedUserCount = new System.Windows.Forms.Button();
            this.btnUserRights = new System.Windows.Forms.Button();
            this.btnSettingConfig = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnExportToXML = new System.Windows.Forms.Button();
            this.btnImportFromXML = new System.Windows.Forms.Button();
            this.txtOpenFormMode = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOpenDialogPopUp = new System.Windows.Forms.Button();
            this.btnOpenPopUp = new System.Windows.Forms.Button();
            this.btnOpenFormId = new System.Windows.Forms.Button();
            this.txtOpenFormId = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOpenFormRefId = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnGetMainFormHandle = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.txtMainFormHandle = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbRestMethod = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtFirmNo = new System.Windows.Forms.TextBox();
            this.txtRestUrl = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnRestCall = new System.Windows.Forms.Button();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtRestContent = new System.Windows.Forms.RichTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox7);
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(5, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(939, 772);
            this.panel1.TabIndex = 1;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtEventHookResult);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(330, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(409, 571);
            this.groupBox5.TabIndex = 16;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Event Trigger Result";
            // 
            // txtEventHookResult
            // 
            this.txtEventHookResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEventHookResult.Location = new System.Drawing.Point(3, 16);
            this.txtEventHookResult.Name = "txtEventHookResult";
            this.txtEventHookResult.Size = new System.Drawing.Size(403, 552);
            this.txtEventHookResult.TabIndex = 13;
            this.txtEventHookResult.Text = "";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.txtResult);
            this.groupBox7.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox7.Location = new System.Drawing.Point(739, 0);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(200, 571);
            this.groupBox7.TabIndex = 18;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Result";
            // 
            // txtResult
            // 
            this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtResult.Location = new System.Drawing.Point(3, 16);
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(194, 552);
            this.txtResult.TabIndex = 1;
            this.txtResult.Text = "";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtExecuteActionResult);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox6.Location = new System.Drawing.Point(330, 571);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(609, 201);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Execute Action Result";
            // 
            // txtExecuteActionResult
            // 
            this.txtExecuteActionResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExecuteActionResult.Location = new System.Drawing.Point(3, 16);
            this.txtExecuteActionResult.Name = "txtExecuteActionResult";
            this.txtExecuteActionResult.Size = new System.Drawing.Size(603, 182);
            this.txtExecuteActionResult.TabIndex = 15;
            this.txtExecuteActionResult.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.lblrest);
            this.panel2.Controls.Add(this.txtURL);
            this.panel2.Controls.Add(this.groupBox8);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.groupBox4);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(330, 772);
            this.panel2.TabIndex = 7;
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(215, 718);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 46;
            this.button4.Text = "icerik";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // lblrest
            // 
            this.lblrest.AutoSize = true;
            this.lblrest.Location = new System.Drawing.Point(12, 721);
            this.lblrest.Name = "lblrest";
            this.lblrest.Size = new System.Drawing.Size(29, 13);
            this.lblrest.TabIndex = 45;
            this.lblrest.Text = "URL";
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(49, 718);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(129, 20);
            this.txtURL.TabIndex = 44;
            this.txtURL.Text = "http://localhost:32001/api/v1/";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.btnShowExecuteActions);
            this.groupBox8.Controls.Add(this.btnLogTest);
            this.groupBox8.Controls.Add(this.btnShowPdfFile);
            this.groupBox8.Controls.Add(this.btnDownloadFileDialog);
            this.groupBox8.Controls.Add(this.txtDownloadFilePath);
            this.groupBox8.Controls.Add(this.label5);
            this.groupBox8.Controls.Add(this.btnUploadFileDialog);
            this.groupBox8.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox8.Location = new System.Drawing.Point(0, 577);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(330, 131);
            this.groupBox8.TabIndex = 43;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Dialog Samples";
            // 
            // btnShowExecuteActions
            // 
            this.btnShowExecuteActions.ForeColor = System.Drawing.Color.Black;
            this.btnShowExecuteActions.Location = new System.Drawing.Point(109, 20);
            this.btnShowExecuteActions.Name = "btnShowExecuteActions";
            this.btnShowExecuteActions.Size = new System.Drawing.Size(140, 23);
            this.btnShowExecuteActions.TabIndex = 37;
            this.btnShowExecuteActions.Text = "Show Execute Actions";
            this.btnShowExecuteActions.UseVisualStyleBackColor = true;
            this.btnShowExecuteActions.Click += new System.EventHandler(this.btnShowExecuteActions_Click);
            // 
            // btnLogTest
            // 
            this.btnLogTest.ForeColor = System.Drawing.Color.Black;
            this.btnLogTest.Location = new System.Drawing.Point(62, 101);
            this.btnLogTest.Name = "btnLogTest";
            this.btnLogTest.Size = new System.Drawing.Size(101, 23);
            this.btnLogTest.TabIndex = 35;
            this.btnLogTest.Text = "Log Test";
            this.btnLogTest.UseVisualStyleBackColor = true;
            this.btnLogTest.Click += new System.EventHandler(this.btnLogTest_Click);
            // 
            // btnShowPdfFile
            // 
            this.btnShowPdfFile.ForeColor = System.Drawing.Color.Black;
            this.btnShowPdfFile.Location = new System.Drawing.Point(169, 75);
            this.btnShowPdfFile.Name = "btnShowPdfFile";
            this.btnShowPdfFile.Size = new System.Drawing.Size(101, 23);
            this.btnShowPdfFile.TabIndex = 34;
            this.btnShowPdfFile.Text = "ShowPDFFile";
            this.btnShowPdfFile.UseVisualStyleBackColor = true;
            this.btnShowPdfFile.Click += new System.EventHandler(this.btnShowPdfFile_Click);
            // 
            // btnDownloadFileDialog
            // 
            this.btnDownloadFileDialog.ForeColor = System.Drawing.Color.Black;
            this.btnDownloadFileDialog.Location = new System.Drawing.Point(62, 75);
            this.btnDownloadFileDialog.Name = "btnDownloadFileDialog";
            this.btnDownloadFileDialog.Size = new System.Drawing.Size(101, 23);
            this.btnDownloadFileDialog.TabIndex = 33;
            this.btnDownloadFileDialog.Text = "DownloadFileDialog";
            this.btnDownloadFileDialog.UseVisualStyleBackColor = true;
            this.btnDownloadFileDialog.Click += new System.EventHandler(this.btnDownloadFileDialog_Click);
            // 
            // txtDownloadFilePath
            // 
            this.txtDownloadFilePath.Location = new System.Drawing.Point(62, 49);
            this.txtDownloadFilePath.Name = "txtDownloadFilePath";
            this.txtDownloadFilePath.Size = new System.Drawing.Size(216, 20);
            this.txtDownloadFilePath.TabIndex = 30;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 31;
            this.label5.Text = "File Path";
            // 
            // btnUploadFileDialog
            // 
            this.btnUploadFileDialog.ForeColor = System.Drawing.Color.Black;
            this.btnUploadFileDialog.Location = new System.Drawing.Point(2, 20);
            this.btnUploadFileDialog.Name = "btnUploadFileDialog";
            this.btnUploadFileDialog.Size = new System.Drawing.Size(101, 23);
            this.btnUploadFileDialog.TabIndex = 32;
            this.btnUploadFileDialog.Text = "UploadFileDialog";
            this.btnUploadFileDialog.UseVisualStyleBackColor = true;
            this.btnUploadFileDialog.Click += new System.EventHandler(this.btnUploadFileDialog_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGet);
            this.groupBox1.Controls.Add(this.txtReportFilePath);
            this.groupBox1.Controls.Add(this.label16);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.txtReportEditPassword);
            this.groupBox1.Controls.Add(this.btnRunReport);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtReportAuthor);
            this.groupBox1.Controls.Add(this.txtReportPassword);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 453);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 124);
            this.groupBox1.TabIndex = 39;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "LRG Report Sample";
            // 
            // btnGet
            // 
            this.btnGet.Location = new System.Drawing.Point(28, 95);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(75, 23);
            this.btnGet.TabIndex = 39;
            this.btnGet.Text = "GET";
            this.btnGet.UseVisualStyleBackColor = true;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // txtReportFilePath
            // 
            this.txtReportFilePath.Location = new System.Drawing.Point(79, 19);
            this.txtReportFilePath.Name = "txtReportFilePath";
            this.txtReportFilePath.Size = new System.Drawing.Size(199, 20);
            this.txtReportFilePath.TabIndex = 30;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(132, 72);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(74, 13);
            this.label16.TabIndex = 38;
            this.label16.Text = "Edit Password";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(5, 22);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(73, 13);
            this.label13.TabIndex = 31;
            this.label13.Text = "LRG File Path";
            // 
            // txtReportEditPassword
            // 
            this.txtReportEditPassword.Location = new System.Drawing.Point(215, 69);
            this.txtReportEditPassword.Name = "txtReportEditPassword";
            this.txtReportEditPassword.Size = new System.Drawing.Size(63, 20);
            this.txtReportEditPassword.TabIndex = 37;
            // 
            // btnRunReport
            // 
            this.btnRunReport.ForeColor = System.Drawing.Color.Black;
            this.btnRunReport.Location = new System.Drawing.Point(177, 95);
            this.btnRunReport.Name = "btnRunReport";
            this.btnRunReport.Size = new System.Drawing.Size(101, 23);
            this.btnRunReport.TabIndex = 32;
            this.btnRunReport.Text = "RunReport";
            this.btnRunReport.UseVisualStyleBackColor = true;
            this.btnRunReport.Click += new System.EventHandler(this.btnRunReport_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(6, 72);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 13);
            this.label15.TabIndex = 36;
            this.label15.Text = "Password";
            // 
            // txtReportAuthor
            // 
            this.txtReportAuthor.Location = new System.Drawing.Point(49, 45);
            this.txtReportAuthor.Name = "txtReportAuthor";
            this.txtReportAuthor.Size = new System.Drawing.Size(229, 20);
            this.txtReportAuthor.TabIndex = 33;
            // 
            // txtReportPassword
            // 
            this.txtReportPassword.Location = new System.Drawing.Point(65, 69);
            this.txtReportPassword.Name = "txtReportPassword";
            this.txtReportPassword.Size = new System.Drawing.Size(61, 20);
            this.txtReportPassword.TabIndex = 35;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(4, 48);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(38, 13);
            this.label14.TabIndex = 34;
            this.label14.Text = "Author";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnToken);
            this.groupBox4.Controls.Add(this.btnConcurrentUserCount);
            this.groupBox4.Controls.Add(this.btnAppSettingsConfig);
            this.groupBox4.Controls.Add(this.btnConnectionConfig);
            this.groupBox4.Controls.Add(this.btnUserConfig);
            this.groupBox4.Controls.Add(this.txtSettingsTagId);
            this.groupBox4.Controls.Add(this.btnConnectedUserCount);
            this.groupBox4.Controls.Add(this.btnUserRights);
            this.groupBox4.Controls.Add(this.btnSettingConfig);
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(0, 325);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(330, 128);
            this.groupBox4.TabIndex = 42;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Configuration Samples";
            // 
            // btnToken
            // 
            this.btnToken.Location = new System.Drawing.Point(221, 16);
            this.btnToken.Name = "btnToken";
            this.btnToken.Size = new System.Drawing.Size(84, 23);
            this.btnToken.TabIndex = 25;
            this.btnToken.Text = "TOKEN";
            this.btnToken.UseVisualStyleBackColor = true;
            this.btnToken.Click += new System.EventHandler(this.btnToken_Click);
            // 
            // btnConcurrentUserCount
            // 
            this.btnConcurrentUserCount.ForeColor = System.Drawing.Color.Black;
            this.btnConcurrentUserCount.Location = new System.Drawing.Point(234, 68);
            this.btnConcurrentUserCount.Name = "btnConcurrentUserCount";
            this.btnConcurrentUserCount.Size = new System.Drawing.Size(90, 52);
            this.btnConcurrentUserCount.TabIndex = 24;
            this.btnConcurrentUserCount.Text = "Concurrent User Count";
            this.btnConcurrentUserCount.UseVisualStyleBackColor = true;
            this.btnConcurrentUserCount.Click += new System.EventHandler(this.btnConcurrentUserCount_Click);
            // 
            // btnAppSettingsConfig
            // 
            this.btnAppSettingsConfig.ForeColor = System.Drawing.Color.Black;
            this.btnAppSettingsConfig.Location = new System.Drawing.Point(6, 16);
            this.btnAppSettingsConfig.Name = "btnAppSettingsConfig";
            this.btnAppSettingsConfig.Size = new System.Drawing.Size(116, 23);
            this.btnAppSettingsConfig.TabIndex = 18;
            this.btnAppSettingsConfig.Text = "AppSettingsConfig";
            this.btnAppSettingsConfig.UseVisualStyleBackColor = true;
            this.btnAppSettingsConfig.Click += new System.EventHandler(this.btnAppSettingsConfig_Click);
            // 
            // btnConnectionConfig
            // 
            this.btnConnectionConfig.ForeColor = System.Drawing.Color.Black;
            this.btnConnectionConfig.Location = new System.Drawing.Point(6, 41);
            this.btnConnectionConfig.Name = "btnConnectionConfig";
            this.btnConnectionConfig.Size = new System.Drawing.Size(116, 23);
            this.btnConnectionConfig.TabIndex = 19;
            this.btnConnectionConfig.Text = "ConnectionConfig";
            this.btnConnectionConfig.UseVisualStyleBackColor = true;
            this.btnConnectionConfig.Click += new System.EventHandler(this.btnConnectionConfig_Click);
            // 
            // btnUserConfig
            // 
            this.btnUserConfig.ForeColor = System.Drawing.Color.Black;
            this.btnUserConfig.Location = new System.Drawing.Point(128, 16);
            this.btnUserConfig.Name = "btnUserConfig";
            this.btnUserConfig.Size = new System.Drawing.Size(84, 23);
            this.btnUserConfig.TabIndex = 20;
            this.btnUserConfig.Text = "UserConfig";
            this.btnUserConfig.UseVisualStyleBackColor = true;
            this.btnUserConfig.Click += new System.EventHandler(this.btnUserConfig_Click);
            // 
            // txtSettingsTagId
            // 
            this.txtSettingsTagId.Location = new System.Drawing.Point(100, 70);
            this.txtSettingsTagId.Name = "txtSettingsTagId";
            this.txtSettingsTagId.Size = new System.Drawing.Size(39, 20);
            this.txtSettingsTagId.TabIndex = 21;
            this.txtSettingsTagId.Text = "1";
            // 
            // btnConnectedUserCount
            // 
            this.btnConnectedUserCount.ForeColor = System.Drawing.Color.Black;
            this.btnConnectedUserCount.Location = new System.Drawing.Point(93, 97);
            this.btnConnectedUserCount.Name = "btnConnectedUserCount";
            this.btnConnectedUserCount.Size = new System.Drawing.Size(138, 23);
            this.btnConnectedUserCount.TabIndex = 12;
            this.btnConnectedUserCount.Text = "License UserCount";
            this.btnConnectedUserCount.UseVisualStyleBackColor = true;
            this.btnConnectedUserCount.Click += new System.EventHandler(this.btnConnectedUserCount_Click);
            // 
            // btnUserRights
            // 
            this.btnUserRights.ForeColor = System.Drawing.Color.Black;
            this.btnUserRights.Location = new System.Drawing.Point(3, 97);
            this.btnUserRights.Name = "btnUserRights";
            this.btnUserRights.Size = new System.Drawing.Size(84, 23);
            this.btnUserRights.TabIndex = 11;
            this.btnUserRights.Text = "UserRights";
            this.btnUserRights.UseVisualStyleBackColor = true;
            this.btnUserRights.Click += new System.EventHandler(this.btnUserRights_Click);
            // 
            // btnSettingConfig
            // 
            this.btnSettingConfig.ForeColor = System.Drawing.Color.Black;
            this.btnSettingConfig.Location = new System.Drawing.Point(145, 68);
            this.btnSettingConfig.Name = "btnSettingConfig";
            this.btnSettingConfig.Size = new System.Drawing.Size(86, 23);
            this.btnSettingConfig.TabIndex = 23;
            this.btnSettingConfig.Text = "SettingsConfig";
            this.btnSettingConfig.UseVisualStyleBackColor = true;
            this.btnSettingConfig.Click += new System.EventHandler(this.btnSettingConfig_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 73);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "Settings Tag Id";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnExportToXML);
            this.groupBox3.Controls.Add(this.btnImportFromXML);
            this.groupBox3.Controls.Add(this.txtOpenFormMode);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.btnOpenDialogPopUp);
            this.groupBox3.Controls.Add(this.btnOpenPopUp);
            this.groupBox3.Controls.Add(this.btnOpenFormId);
            this.groupBox3.Controls.Add(this.txtOpenFormId);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.txtOpenFormRefId);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 203);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(330, 122);
            this.groupBox3.TabIndex = 41;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Open Form Sample";
            // 
            // btnExportToXML
            // 
            this.btnExportToXML.ForeColor = System.Drawing.Color.Black;
            this.btnExportToXML.Location = new System.Drawing.Point(107, 93);
            this.btnExportToXML.Name = "btnExportToXML";
            this.btnExportToXML.Size = new System.Drawing.Size(101, 23);
            this.btnExportToXML.TabIndex = 36;
            this.btnExportToXML.Text = "ExportToXML";
            this.btnExportToXML.UseVisualStyleBackColor = true;
            this.btnExportToXML.Click += new System.EventHandler(this.btnExportToXML_Click);
            // 
            // btnImportFromXML
            // 
            this.btnImportFromXML.ForeColor = System.Drawing.Color.Black;
            this.btnImportFromXML.Location = new System.Drawing.Point(6, 93);
            this.btnImportFromXML.Name = "btnImportFromXML";
            this.btnImportFromXML.Size = new System.Drawing.Size(101, 23);
            this.btnImportFromXML.TabIndex = 35;
            this.btnImportFromXML.Text = "ImportFromXML";
            this.btnImportFromXML.UseVisualStyleBackColor = true;
            this.btnImportFromXML.Click += new System.EventHandler(this.btnImportFromXML_Click);
            // 
            // txtOpenFormMode
            // 
            this.txtOpenFormMode.Location = new System.Drawing.Point(84, 44);
            this.txtOpenFormMode.Name = "txtOpenFormMode";
            this.txtOpenFormMode.Size = new System.Drawing.Size(88, 20);
            this.txtOpenFormMode.TabIndex = 34;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 27;
            this.label1.Text = "Mode";
            // 
            // btnOpenDialogPopUp
            // 
            this.btnOpenDialogPopUp.ForeColor = System.Drawing.Color.Black;
            this.btnOpenDialogPopUp.Location = new System.Drawing.Point(197, 67);
            this.btnOpenDialogPopUp.Name = "btnOpenDialogPopUp";
            this.btnOpenDialogPopUp.Size = new System.Drawing.Size(127, 23);
            this.btnOpenDialogPopUp.TabIndex = 26;
            this.btnOpenDialogPopUp.Text = "Open Diaglog Pop Up";
            this.btnOpenDialogPopUp.UseVisualStyleBackColor = true;
            this.btnOpenDialogPopUp.Click += new System.EventHandler(this.btnOpenDialogPopUp_Click);
            // 
            // btnOpenPopUp
            // 
            this.btnOpenPopUp.ForeColor = System.Drawing.Color.Black;
            this.btnOpenPopUp.Location = new System.Drawing.Point(107, 67);
            this.btnOpenPopUp.Name = "btnOpenPopUp";
            this.btnOpenPopUp.Size = new System.Drawing.Size(84, 23);
            this.btnOpenPopUp.TabIndex = 25;
            this.btnOpenPopUp.Text = "OpenPopUp";
            this.btnOpenPopUp.UseVisualStyleBackColor = true;
            this.btnOpenPopUp.Click += new System.EventHandler(this.btnOpenPopUp_Click);
            // 
            // btnOpenFormId
            // 
            this.btnOpenFormId.ForeColor = System.Drawing.Color.Black;
            this.btnOpenFormId.Location = new System.Drawing.Point(6, 67);
            this.btnOpenFormId.Name = "btnOpenFormId";
            this.btnOpenFormId.Size = new System.Drawing.Size(101, 23);
            this.btnOpenFormId.TabIndex = 13;
            this.btnOpenFormId.Text = "OpenERPForm";
            this.btnOpenFormId.UseVisualStyleBackColor = true;
            this.btnOpenFormId.Click += new System.EventHandler(this.btnOpenFormId_Click);
            // 
            // txtOpenFormId
            // 
            this.txtOpenFormId.Location = new System.Drawing.Point(84, 20);
            this.txtOpenFormId.Name = "txtOpenFormId";
            this.txtOpenFormId.Size = new System.Drawing.Size(77, 20);
            this.txtOpenFormId.TabIndex = 14;
            this.txtOpenFormId.Text = "531";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(7, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 13);
            this.label6.TabIndex = 15;
            this.label6.Text = "Open Form Id";
            // 
            // txtOpenFormRefId
            // 
            this.txtOpenFormRefId.Location = new System.Drawing.Point(234, 20);
            this.txtOpenFormRefId.Name = "txtOpenFormRefId";
            this.txtOpenFormRefId.Size = new System.Drawing.Size(54, 20);
            this.txtOpenFormRefId.TabIndex = 16;
            this.txtOpenFormRefId.Text = "0";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(166, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(62, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Ref Rec. Id";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnGetMainFormHandle);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txtMainFormHandle);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.cbRestMethod);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.txtFirmNo);
            this.groupBox2.Controls.Add(this.txtRestUrl);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.btnRestCall);
            this.groupBox2.Controls.Add(this.txtPassword);
            this.groupBox2.Controls.Add(this.txtRestContent);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.txtUsername);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(330, 203);
            this.groupBox2.TabIndex = 40;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Rest Calls";
            // 
            // btnGetMainFormHandle
            // 
            this.btnGetMainFormHandle.ForeColor = System.Drawing.Color.Black;
            this.btnGetMainFormHandle.Location = new System.Drawing.Point(271, 108);
            this.btnGetMainFormHandle.Name = "btnGetMainFormHandle";
            this.btnGetMainFormHandle.Size = new System.Drawing.Size(59, 23);
            this.btnGetMainFormHandle.TabIndex = 37;
            this.btnGetMainFormHandle.Text = "Ask";
            this.btnGetMainFormHandle.UseVisualStyleBackColor = true;
            this.btnGetMainFormHandle.Click += new System.EventHandler(this.BtnGetMainFormHandle_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(188, 91);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(87, 13);
            this.label9.TabIndex = 36;
            this.label9.Text = "MainFormHandle";
            // 
            // txtMainFormHandle
            // 
            this.txtMainFormHandle.Location = new System.Drawing.Point(196, 110);
            this.txtMainFormHandle.Name = "txtMainFormHandle";
            this.txtMainFormHandle.Size = new System.Drawing.Size(74, 20);
            this.txtMainFormHandle.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Rest Url";
            // 
            // cbRestMethod
            // 
            this.cbRestMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRestMethod.FormattingEnabled = true;
            this.cbRestMethod.Items.AddRange(new object[] {
            "GET",
            "POST",
            "PUT",
            "PATCH",
            "DELETE"});
            this.cbRestMethod.Location = new System.Drawing.Point(88, 41);
            this.cbRestMethod.Name = "cbRestMethod";
            this.cbRestMethod.Size = new System.Drawing.Size(143, 21);
            this.cbRestMethod.TabIndex = 4;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(171, 71);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(35, 13);
            this.label12.TabIndex = 29;
            this.label12.Text = "FirmId";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Rest Method";
            // 
            // txtFirmNo
            // 
            this.txtFirmNo.Location = new System.Drawing.Point(237, 68);
            this.txtFirmNo.Name = "txtFirmNo";
            this.txtFirmNo.Size = new System.Drawing.Size(55, 20);
            this.txtFirmNo.TabIndex = 28;
            this.txtFirmNo.Text = "214";
            // 
            // txtRestUrl
            // 
            this.txtRestUrl.Location = new System.Drawing.Point(88, 15);
            this.txtRestUrl.Name = "txtRestUrl";
            this.txtRestUrl.Size = new System.Drawing.Size(143, 20);
            this.txtRestUrl.TabIndex = 3;
            this.txtRestUrl.Text = "/glaccounts";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 27;
            this.label11.Text = "Password";
            // 
            // btnRestCall
            // 
            this.btnRestCall.ForeColor = System.Drawing.Color.Black;
            this.btnRestCall.Location = new System.Drawing.Point(237, 40);
            this.btnRestCall.Name = "btnRestCall";
            this.btnRestCall.Size = new System.Drawing.Size(59, 23);
            this.btnRestCall.TabIndex = 8;
            this.btnRestCall.Text = "Run";
            this.btnRestCall.UseVisualStyleBackColor = true;
            this.btnRestCall.Click += new System.EventHandler(this.btnRestCall_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(88, 90);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(77, 20);
            this.txtPassword.TabIndex = 26;
            // 
            // txtRestContent
            // 
            this.txtRestContent.Location = new System.Drawing.Point(14, 135);
            this.txtRestContent.Name = "txtRestContent";
            this.txtRestContent.Size = new System.Drawing.Size(278, 62);
            this.txtRestContent.TabIndex = 9;
            this.txtRestContent.Text = "";
            this.txtRestContent.TextChanged += new System.EventHandler(this.txtRestContent_TextChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(11, 71);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 25;
            this.label10.Text = "Username";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 113);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(174, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Rest Content (PUT, POST,PATCH)";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(88, 68);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(77, 20);
            this.txtUsername.TabIndex = 24;
            this.txtUsername.Text = "ADMIN";
            // 
            // FrmMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(949, 803);
            this.Controls.Add(this.panel1);
            this.Name = "FrmMain";
            this.Text = "FmMain";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox txtResult;
        private Panel panel2;
        private Button btnRestCall;
        private TextBox txtRestUrl;
        private Label label3;
        private ComboBox cbRestMethod;
        private Label label2;
        private Label label4;
        private RichTextBox txtRestContent;
        private Button btnConnectedUserCount;
        private Button btnUserRights;
        private Label label6;
        private TextBox txtOpenFormId;
        private Button btnOpenFormId;
        private Label label7;
        private TextBox txtOpenFormRefId;
        private Button btnUserConfig;
        private Button btnConnectionConfig;
        private Button btnAppSettingsConfig;
        private Button btnSettingConfig;
        private Label label8;
        private TextBox txtSettingsTagId;
        private Label label12;
        private TextBox txtFirmNo;
        private Label label11;
        private TextBox txtPassword;
        private Label label10;
        private TextBox txtUsername;
        private Button btnRunReport;
        private Label label13;
        private TextBox txtReportFilePath;
        private GroupBox groupBox1;
        private Label label16;
        private TextBox txtReportEditPassword;
        private Label label15;
        private TextBox txtReportAuthor;
        private TextBox txtReportPassword;
        private Label label14;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private RichTextBox txtEventHookResult;
        private GroupBox groupBox7;
        private RichTextBox txtExecuteActionResult;
        private GroupBox groupBox6;
        private GroupBox groupBox5;
        private GroupBox groupBox8;
        private TextBox txtDownloadFilePath;
        private Label label5;
        private Button btnUploadFileDialog;
        private Button btnDownloadFileDialog;
        private Button btnShowPdfFile;
        private Button btnLogTest;
        private Button btnConcurrentUserCount;
        private Button btnOpenPopUp;
        private Button btnOpenDialogPopUp;
        private Button btnCloseApp;
        private Button btnShowExecuteActions;
        private TextBox txtOpenFormMode;
        private Label label1;
        private Label label9;
        private TextBox txtMainFormHandle;
        private Button btnGetMainFormHandle;
        private Button btnToken;
        private Button btnGet;
        private Label lblrest;
        private TextBox txtURL;
        private Button button4;
        private Button btnExportToXML;
        private Button btnImportFromXML;
    }
}
