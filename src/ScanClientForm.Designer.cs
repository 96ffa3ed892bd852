namespace ScanClient
{
    partial class ClientMainForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientMainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.encodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uTF8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uNICODEToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gBKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VersionAndFactorygroupBox = new System.Windows.Forms.GroupBox();
            this.GetVersionbutton = new System.Windows.Forms.Button();
            this.RestoreFactorybutton = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.ClientPanel = new System.Windows.Forms.Panel();
            this.FunctionalOperationgroupBox = new System.Windows.Forms.GroupBox();
            this.SelectParametergroupBox = new System.Windows.Forms.GroupBox();
            this.SelectParametercomboBox = new System.Windows.Forms.ComboBox();
            this.RangeradioButton = new System.Windows.Forms.RadioButton();
            this.Readbutton = new System.Windows.Forms.Button();
            this.DefaultradioButton = new System.Windows.Forms.RadioButton();
            this.SelectParameterlabel = new System.Windows.Forms.Label();
            this.CurrentradioButton = new System.Windows.Forms.RadioButton();
            this.AlterParametergroupBox = new System.Windows.Forms.GroupBox();
            this.AlterSystemParametercomboBox = new System.Windows.Forms.ComboBox();
            this.AlterParametercomboBox = new System.Windows.Forms.ComboBox();
            this.Writebutton = new System.Windows.Forms.Button();
            this.HexadecimalradioButton = new System.Windows.Forms.RadioButton();
            this.DecimalradioButton = new System.Windows.Forms.RadioButton();
            this.AlterParameterlabel = new System.Windows.Forms.Label();
            this.SerialTriggergroupBox = new System.Windows.Forms.GroupBox();
            this.Stopbutton = new System.Windows.Forms.Button();
            this.StartEncodbutton = new System.Windows.Forms.Button();
            this.ScanModelgroupBox = new System.Windows.Forms.GroupBox();
            this.Continuebutton = new System.Windows.Forms.Button();
            this.TriggerClickbutton = new System.Windows.Forms.Button();
            this.ResultShowgroupBox = new System.Windows.Forms.GroupBox();
            this.SuccessCodeRadioButton = new System.Windows.Forms.RadioButton();
            this.CurrentPicradioButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.Clearbutton = new System.Windows.Forms.Button();
            this.FileNametextBox = new System.Windows.Forms.TextBox();
            this.FileNamelabel = new System.Windows.Forms.Label();
            this.FilePathtextBox = new System.Windows.Forms.TextBox();
            this.FilePathbutton = new System.Windows.Forms.Button();
            this.CatchPictruebutton = new System.Windows.Forms.Button();
            this.CatchResultPanel = new System.Windows.Forms.Panel();
            this.AnalyseResulttextBox = new System.Windows.Forms.TextBox();
            this.SerialPortConnectiongroupBox = new System.Windows.Forms.GroupBox();
            this.SettingsButton = new System.Windows.Forms.Button();
            this.RefreshDeviceButton = new System.Windows.Forms.Button();
            this.DeviceInfoLabel = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.VersionAndFactorygroupBox.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.FunctionalOperationgroupBox.SuspendLayout();
            this.SelectParametergroupBox.SuspendLayout();
            this.AlterParametergroupBox.SuspendLayout();
            this.SerialTriggergroupBox.SuspendLayout();
            this.ScanModelgroupBox.SuspendLayout();
            this.ResultShowgroupBox.SuspendLayout();
            this.SerialPortConnectiongroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.encodeToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(960, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // encodeToolStripMenuItem
            // 
            this.encodeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uTF8ToolStripMenuItem,
            this.uNICODEToolStripMenuItem,
            this.gBKToolStripMenuItem});
            this.encodeToolStripMenuItem.Name = "encodeToolStripMenuItem";
            this.encodeToolStripMenuItem.Size = new System.Drawing.Size(63, 21);
            this.encodeToolStripMenuItem.Text = "Encode";
            // 
            // uTF8ToolStripMenuItem
            // 
            this.uTF8ToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("uTF8ToolStripMenuItem.Image")));
            this.uTF8ToolStripMenuItem.Name = "uTF8ToolStripMenuItem";
            this.uTF8ToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.uTF8ToolStripMenuItem.Text = "UTF8";
            this.uTF8ToolStripMenuItem.Click += new System.EventHandler(this.uTF8ToolStripMenuItem_Click);
            // 
            // uNICODEToolStripMenuItem
            // 
            this.uNICODEToolStripMenuItem.Name = "uNICODEToolStripMenuItem";
            this.uNICODEToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.uNICODEToolStripMenuItem.Text = "UNICODE";
            this.uNICODEToolStripMenuItem.Click += new System.EventHandler(this.uNICODEToolStripMenuItem_Click);
            // 
            // gBKToolStripMenuItem
            // 
            this.gBKToolStripMenuItem.Name = "gBKToolStripMenuItem";
            this.gBKToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
            this.gBKToolStripMenuItem.Text = "GB2312";
            this.gBKToolStripMenuItem.Click += new System.EventHandler(this.gBKToolStripMenuItem_Click);
            // 
            // VersionAndFactorygroupBox
            // 
            this.VersionAndFactorygroupBox.Controls.Add(this.GetVersionbutton);
            this.VersionAndFactorygroupBox.Controls.Add(this.RestoreFactorybutton);
            this.VersionAndFactorygroupBox.Location = new System.Drawing.Point(400, 27);
            this.VersionAndFactorygroupBox.Name = "VersionAndFactorygroupBox";
            this.VersionAndFactorygroupBox.Size = new System.Drawing.Size(555, 47);
            this.VersionAndFactorygroupBox.TabIndex = 2;
            this.VersionAndFactorygroupBox.TabStop = false;
            this.VersionAndFactorygroupBox.Text = "Version And Factory";
            // 
            // GetVersionbutton
            // 
            this.GetVersionbutton.Location = new System.Drawing.Point(377, 17);
            this.GetVersionbutton.Name = "GetVersionbutton";
            this.GetVersionbutton.Size = new System.Drawing.Size(105, 23);
            this.GetVersionbutton.TabIndex = 6;
            this.GetVersionbutton.Text = "Get Version";
            this.GetVersionbutton.UseVisualStyleBackColor = true;
            this.GetVersionbutton.Click += new System.EventHandler(this.GetVersionbutton_Click);
            // 
            // RestoreFactorybutton
            // 
            this.RestoreFactorybutton.Enabled = false;
            this.RestoreFactorybutton.Location = new System.Drawing.Point(85, 16);
            this.RestoreFactorybutton.Name = "RestoreFactorybutton";
            this.RestoreFactorybutton.Size = new System.Drawing.Size(108, 23);
            this.RestoreFactorybutton.TabIndex = 5;
            this.RestoreFactorybutton.Text = "Restore Factory";
            this.RestoreFactorybutton.UseVisualStyleBackColor = true;
            this.RestoreFactorybutton.Click += new System.EventHandler(this.RestoreFactorybutton_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(5, 773);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(950, 23);
            this.progressBar1.TabIndex = 4;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.FunctionalOperationgroupBox);
            this.ClientPanel.Controls.Add(this.ResultShowgroupBox);
            this.ClientPanel.Location = new System.Drawing.Point(5, 73);
            this.ClientPanel.Name = "ClientPanel";
            this.ClientPanel.Size = new System.Drawing.Size(950, 694);
            this.ClientPanel.TabIndex = 5;
            // 
            // FunctionalOperationgroupBox
            // 
            this.FunctionalOperationgroupBox.Controls.Add(this.SelectParametergroupBox);
            this.FunctionalOperationgroupBox.Controls.Add(this.AlterParametergroupBox);
            this.FunctionalOperationgroupBox.Controls.Add(this.SerialTriggergroupBox);
            this.FunctionalOperationgroupBox.Controls.Add(this.ScanModelgroupBox);
            this.FunctionalOperationgroupBox.Location = new System.Drawing.Point(0, 566);
            this.FunctionalOperationgroupBox.Name = "FunctionalOperationgroupBox";
            this.FunctionalOperationgroupBox.Size = new System.Drawing.Size(950, 127);
            this.FunctionalOperationgroupBox.TabIndex = 5;
            this.FunctionalOperationgroupBox.TabStop = false;
            this.FunctionalOperationgroupBox.Text = "Functional Operation";
            // 
            // SelectParametergroupBox
            // 
            this.SelectParametergroupBox.Controls.Add(this.SelectParametercomboBox);
            this.SelectParametergroupBox.Controls.Add(this.RangeradioButton);
            this.SelectParametergroupBox.Controls.Add(this.Readbutton);
            this.SelectParametergroupBox.Controls.Add(this.DefaultradioButton);
            this.SelectParametergroupBox.Controls.Add(this.SelectParameterlabel);
            this.SelectParametergroupBox.Controls.Add(this.CurrentradioButton);
            this.SelectParametergroupBox.Location = new System.Drawing.Point(326, 76);
            this.SelectParametergroupBox.Name = "SelectParametergroupBox";
            this.SelectParametergroupBox.Size = new System.Drawing.Size(618, 48);
            this.SelectParametergroupBox.TabIndex = 3;
            this.SelectParametergroupBox.TabStop = false;
            this.SelectParametergroupBox.Text = "Select Parameter";
            // 
            // SelectParametercomboBox
            // 
            this.SelectParametercomboBox.FormattingEnabled = true;
            this.SelectParametercomboBox.Location = new System.Drawing.Point(102, 23);
            this.SelectParametercomboBox.MaxLength = 4;
            this.SelectParametercomboBox.Name = "SelectParametercomboBox";
            this.SelectParametercomboBox.Size = new System.Drawing.Size(125, 20);
            this.SelectParametercomboBox.TabIndex = 15;
            // 
            // RangeradioButton
            // 
            this.RangeradioButton.AutoSize = true;
            this.RangeradioButton.Location = new System.Drawing.Point(380, 29);
            this.RangeradioButton.Name = "RangeradioButton";
            this.RangeradioButton.Size = new System.Drawing.Size(47, 16);
            this.RangeradioButton.TabIndex = 19;
            this.RangeradioButton.TabStop = true;
            this.RangeradioButton.Text = "Range";
            this.RangeradioButton.UseVisualStyleBackColor = true;
            // 
            // Readbutton
            // 
            this.Readbutton.Enabled = false;
            this.Readbutton.Location = new System.Drawing.Point(495, 12);
            this.Readbutton.Name = "Readbutton";
            this.Readbutton.Size = new System.Drawing.Size(105, 33);
            this.Readbutton.TabIndex = 18;
            this.Readbutton.Text = "Read";
            this.Readbutton.UseVisualStyleBackColor = true;
            this.Readbutton.Click += new System.EventHandler(this.Readbutton_Click);
            // 
            // DefaultradioButton
            // 
            this.DefaultradioButton.AutoSize = true;
            this.DefaultradioButton.Location = new System.Drawing.Point(250, 29);
            this.DefaultradioButton.Name = "DefaultradioButton";
            this.DefaultradioButton.Size = new System.Drawing.Size(59, 16);
            this.DefaultradioButton.TabIndex = 15;
            this.DefaultradioButton.TabStop = true;
            this.DefaultradioButton.Text = "Default";
            this.DefaultradioButton.UseVisualStyleBackColor = true;
            // 
            // SelectParameterlabel
            // 
            this.SelectParameterlabel.AutoSize = true;
            this.SelectParameterlabel.Location = new System.Drawing.Point(18, 26);
            this.SelectParameterlabel.Name = "SelectParameterlabel";
            this.SelectParameterlabel.Size = new System.Drawing.Size(77, 12);
            this.SelectParameterlabel.TabIndex = 13;
            this.SelectParameterlabel.Text = "Parameter:";
            // 
            // CurrentradioButton
            // 
            this.CurrentradioButton.AutoSize = true;
            this.CurrentradioButton.Checked = true;
            this.CurrentradioButton.Location = new System.Drawing.Point(315, 29);
            this.CurrentradioButton.Name = "CurrentradioButton";
            this.CurrentradioButton.Size = new System.Drawing.Size(59, 16);
            this.CurrentradioButton.TabIndex = 16;
            this.CurrentradioButton.TabStop = true;
            this.CurrentradioButton.Text = "Current";
            this.CurrentradioButton.UseVisualStyleBackColor = true;
            // 
            // AlterParametergroupBox
            // 
            this.AlterParametergroupBox.Controls.Add(this.AlterSystemParametercomboBox);
            this.AlterParametergroupBox.Controls.Add(this.AlterParametercomboBox);
            this.AlterParametergroupBox.Controls.Add(this.Writebutton);
            this.AlterParametergroupBox.Controls.Add(this.HexadecimalradioButton);
            this.AlterParametergroupBox.Controls.Add(this.DecimalradioButton);
            this.AlterParametergroupBox.Controls.Add(this.AlterParameterlabel);
            this.AlterParametergroupBox.Location = new System.Drawing.Point(325, 17);
            this.AlterParametergroupBox.Name = "AlterParametergroupBox";
            this.AlterParametergroupBox.Size = new System.Drawing.Size(618, 53);
            this.AlterParametergroupBox.TabIndex = 2;
            this.AlterParametergroupBox.TabStop = false;
            this.AlterParametergroupBox.Text = "Alter Parameter";
            // 
            // AlterSystemParametercomboBox
            // 
            this.AlterSystemParametercomboBox.FormattingEnabled = true;
            this.AlterSystemParametercomboBox.Location = new System.Drawing.Point(339, 23);
            this.AlterSystemParametercomboBox.MaxLength = 4;
            this.AlterSystemParametercomboBox.Name = "AlterSystemParametercomboBox";
            this.AlterSystemParametercomboBox.Size = new System.Drawing.Size(124, 20);
            this.AlterSystemParametercomboBox.TabIndex = 14;
            // 
            // AlterParametercomboBox
            // 
            this.AlterParametercomboBox.FormattingEnabled = true;
            this.AlterParametercomboBox.Location = new System.Drawing.Point(103, 22);
            this.AlterParametercomboBox.MaxLength = 4;
            this.AlterParametercomboBox.Name = "AlterParametercomboBox";
            this.AlterParametercomboBox.Size = new System.Drawing.Size(125, 20);
            this.AlterParametercomboBox.TabIndex = 13;
            // 
            // Writebutton
            // 
            this.Writebutton.Enabled = false;
            this.Writebutton.Location = new System.Drawing.Point(496, 14);
            this.Writebutton.Name = "Writebutton";
            this.Writebutton.Size = new System.Drawing.Size(105, 33);
            this.Writebutton.TabIndex = 12;
            this.Writebutton.Text = "Write";
            this.Writebutton.UseVisualStyleBackColor = true;
            this.Writebutton.Click += new System.EventHandler(this.Writebutton_Click);
            // 
            // HexadecimalradioButton
            // 
            this.HexadecimalradioButton.AutoSize = true;
            this.HexadecimalradioButton.Location = new System.Drawing.Point(251, 31);
            this.HexadecimalradioButton.Name = "HexadecimalradioButton";
            this.HexadecimalradioButton.Size = new System.Drawing.Size(71, 16);
            this.HexadecimalradioButton.TabIndex = 3;
            this.HexadecimalradioButton.TabStop = true;
            this.HexadecimalradioButton.Text = "Hexadecimal";
            this.HexadecimalradioButton.UseVisualStyleBackColor = true;
            // 
            // DecimalradioButton
            // 
            this.DecimalradioButton.AutoSize = true;
            this.DecimalradioButton.Checked = true;
            this.DecimalradioButton.Location = new System.Drawing.Point(251, 14);
            this.DecimalradioButton.Name = "DecimalradioButton";
            this.DecimalradioButton.Size = new System.Drawing.Size(59, 16);
            this.DecimalradioButton.TabIndex = 2;
            this.DecimalradioButton.TabStop = true;
            this.DecimalradioButton.Text = "Decimal";
            this.DecimalradioButton.UseVisualStyleBackColor = true;
            // 
            // AlterParameterlabel
            // 
            this.AlterParameterlabel.AutoSize = true;
            this.AlterParameterlabel.Location = new System.Drawing.Point(18, 26);
            this.AlterParameterlabel.Name = "AlterParameterlabel";
            this.AlterParameterlabel.Size = new System.Drawing.Size(77, 12);
            this.AlterParameterlabel.TabIndex = 0;
            this.AlterParameterlabel.Text = "Parameter:";
            // 
            // SerialTriggergroupBox
            // 
            this.SerialTriggergroupBox.Controls.Add(this.Stopbutton);
            this.SerialTriggergroupBox.Controls.Add(this.StartEncodbutton);
            this.SerialTriggergroupBox.Location = new System.Drawing.Point(171, 15);
            this.SerialTriggergroupBox.Name = "SerialTriggergroupBox";
            this.SerialTriggergroupBox.Size = new System.Drawing.Size(138, 109);
            this.SerialTriggergroupBox.TabIndex = 1;
            this.SerialTriggergroupBox.TabStop = false;
            this.SerialTriggergroupBox.Text = "Serial Trigger";
            // 
            // Stopbutton
            // 
            this.Stopbutton.Enabled = false;
            this.Stopbutton.Location = new System.Drawing.Point(14, 70);
            this.Stopbutton.Name = "Stopbutton";
            this.Stopbutton.Size = new System.Drawing.Size(105, 33);
            this.Stopbutton.TabIndex = 2;
            this.Stopbutton.Text = "Stop";
            this.Stopbutton.UseVisualStyleBackColor = true;
            this.Stopbutton.Click += new System.EventHandler(this.Stopbutton_Click);
            // 
            // StartEncodbutton
            // 
            this.StartEncodbutton.Enabled = false;
            this.StartEncodbutton.Location = new System.Drawing.Point(14, 21);
            this.StartEncodbutton.Name = "StartEncodbutton";
            this.StartEncodbutton.Size = new System.Drawing.Size(105, 35);
            this.StartEncodbutton.TabIndex = 2;
            this.StartEncodbutton.Text = "Start Decode";
            this.StartEncodbutton.UseVisualStyleBackColor = true;
            this.StartEncodbutton.Click += new System.EventHandler(this.StartEncodbutton_Click);
            // 
            // ScanModelgroupBox
            // 
            this.ScanModelgroupBox.Controls.Add(this.Continuebutton);
            this.ScanModelgroupBox.Controls.Add(this.TriggerClickbutton);
            this.ScanModelgroupBox.Location = new System.Drawing.Point(16, 15);
            this.ScanModelgroupBox.Name = "ScanModelgroupBox";
            this.ScanModelgroupBox.Size = new System.Drawing.Size(138, 109);
            this.ScanModelgroupBox.TabIndex = 0;
            this.ScanModelgroupBox.TabStop = false;
            this.ScanModelgroupBox.Text = "Scan Mode";
            // 
            // Continuebutton
            // 
            this.Continuebutton.Enabled = false;
            this.Continuebutton.Location = new System.Drawing.Point(19, 70);
            this.Continuebutton.Name = "Continuebutton";
            this.Continuebutton.Size = new System.Drawing.Size(105, 32);
            this.Continuebutton.TabIndex = 1;
            this.Continuebutton.Text = "Continuous";
            this.Continuebutton.UseVisualStyleBackColor = true;
            this.Continuebutton.Click += new System.EventHandler(this.Continuebutton_Click_1);
            // 
            // TriggerClickbutton
            // 
            this.TriggerClickbutton.Enabled = false;
            this.TriggerClickbutton.Location = new System.Drawing.Point(19, 21);
            this.TriggerClickbutton.Name = "TriggerClickbutton";
            this.TriggerClickbutton.Size = new System.Drawing.Size(105, 32);
            this.TriggerClickbutton.TabIndex = 0;
            this.TriggerClickbutton.Text = "Trigger";
            this.TriggerClickbutton.UseVisualStyleBackColor = true;
            this.TriggerClickbutton.Click += new System.EventHandler(this.TriggerClickbutton_Click);
            // 
            // ResultShowgroupBox
            // 
            this.ResultShowgroupBox.Controls.Add(this.SuccessCodeRadioButton);
            this.ResultShowgroupBox.Controls.Add(this.CurrentPicradioButton);
            this.ResultShowgroupBox.Controls.Add(this.label1);
            this.ResultShowgroupBox.Controls.Add(this.Clearbutton);
            this.ResultShowgroupBox.Controls.Add(this.FileNametextBox);
            this.ResultShowgroupBox.Controls.Add(this.FileNamelabel);
            this.ResultShowgroupBox.Controls.Add(this.FilePathtextBox);
            this.ResultShowgroupBox.Controls.Add(this.FilePathbutton);
            this.ResultShowgroupBox.Controls.Add(this.CatchPictruebutton);
            this.ResultShowgroupBox.Controls.Add(this.CatchResultPanel);
            this.ResultShowgroupBox.Controls.Add(this.AnalyseResulttextBox);
            this.ResultShowgroupBox.Location = new System.Drawing.Point(0, 1);
            this.ResultShowgroupBox.Name = "ResultShowgroupBox";
            this.ResultShowgroupBox.Size = new System.Drawing.Size(950, 559);
            this.ResultShowgroupBox.TabIndex = 4;
            this.ResultShowgroupBox.TabStop = false;
            this.ResultShowgroupBox.Text = "Result";
            // 
            // SuccessCodeRadioButton
            // 
            this.SuccessCodeRadioButton.AutoSize = true;
            this.SuccessCodeRadioButton.Location = new System.Drawing.Point(371, 535);
            this.SuccessCodeRadioButton.Name = "SuccessCodeRadioButton";
            this.SuccessCodeRadioButton.Size = new System.Drawing.Size(71, 16);
            this.SuccessCodeRadioButton.TabIndex = 15;
            this.SuccessCodeRadioButton.Text = "Success Code";
            this.SuccessCodeRadioButton.UseVisualStyleBackColor = true;
            // 
            // CurrentPicradioButton
            // 
            this.CurrentPicradioButton.AutoSize = true;
            this.CurrentPicradioButton.Checked = true;
            this.CurrentPicradioButton.Location = new System.Drawing.Point(641, 535);
            this.CurrentPicradioButton.Name = "CurrentPicradioButton";
            this.CurrentPicradioButton.Size = new System.Drawing.Size(71, 16);
            this.CurrentPicradioButton.TabIndex = 13;
            this.CurrentPicradioButton.TabStop = true;
            this.CurrentPicradioButton.Text = "Current Picture";
            this.CurrentPicradioButton.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.label1.Location = new System.Drawing.Point(830, 504);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 21);
            this.label1.TabIndex = 12;
            this.label1.Text = ".bmp";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Clearbutton
            // 
            this.Clearbutton.Location = new System.Drawing.Point(74, 533);
            this.Clearbutton.Name = "Clearbutton";
            this.Clearbutton.Size = new System.Drawing.Size(149, 20);
            this.Clearbutton.TabIndex = 11;
            this.Clearbutton.Text = "Clear";
            this.Clearbutton.UseVisualStyleBackColor = true;
            this.Clearbutton.Click += new System.EventHandler(this.Clearbutton_Click);
            // 
            // FileNametextBox
            // 
            this.FileNametextBox.Location = new System.Drawing.Point(706, 504);
            this.FileNametextBox.Name = "FileNametextBox";
            this.FileNametextBox.Size = new System.Drawing.Size(119, 21);
            this.FileNametextBox.TabIndex = 10;
            this.FileNametextBox.Text = "image";
            // 
            // FileNamelabel
            // 
            this.FileNamelabel.AutoSize = true;
            this.FileNamelabel.Location = new System.Drawing.Point(651, 508);
            this.FileNamelabel.Name = "FileNamelabel";
            this.FileNamelabel.Size = new System.Drawing.Size(59, 12);
            this.FileNamelabel.TabIndex = 9;
            this.FileNamelabel.Text = "File Name:";
            // 
            // FilePathtextBox
            // 
            this.FilePathtextBox.Location = new System.Drawing.Point(381, 504);
            this.FilePathtextBox.Name = "FilePathtextBox";
            this.FilePathtextBox.ReadOnly = true;
            this.FilePathtextBox.Size = new System.Drawing.Size(266, 21);
            this.FilePathtextBox.TabIndex = 8;
            this.FilePathtextBox.Text = "";
            // 
            // FilePathbutton
            // 
            this.FilePathbutton.Location = new System.Drawing.Point(301, 504);
            this.FilePathbutton.Name = "FilePathbutton";
            this.FilePathbutton.Size = new System.Drawing.Size(73, 21);
            this.FilePathbutton.TabIndex = 7;
            this.FilePathbutton.Text = "Path";
            this.FilePathbutton.UseVisualStyleBackColor = true;
            this.FilePathbutton.Click += new System.EventHandler(this.FilePathbutton_Click);
            // 
            // CatchPictruebutton
            // 
            this.CatchPictruebutton.Enabled = false;
            this.CatchPictruebutton.Location = new System.Drawing.Point(839, 533);
            this.CatchPictruebutton.Name = "CatchPictruebutton";
            this.CatchPictruebutton.Size = new System.Drawing.Size(83, 24);
            this.CatchPictruebutton.TabIndex = 6;
            this.CatchPictruebutton.Text = "Capture";
            this.CatchPictruebutton.UseVisualStyleBackColor = true;
            this.CatchPictruebutton.Click += new System.EventHandler(this.CatchPictruebutton_Click);
            // 
            // CatchResultPanel
            // 
            this.CatchResultPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CatchResultPanel.BackgroundImage")));
            this.CatchResultPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CatchResultPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CatchResultPanel.Location = new System.Drawing.Point(301, 15);
            this.CatchResultPanel.Name = "CatchResultPanel";
            this.CatchResultPanel.Size = new System.Drawing.Size(640, 480);
            this.CatchResultPanel.TabIndex = 1;
            // 
            // AnalyseResulttextBox
            // 
            this.AnalyseResulttextBox.Location = new System.Drawing.Point(6, 20);
            this.AnalyseResulttextBox.Multiline = true;
            this.AnalyseResulttextBox.Name = "AnalyseResulttextBox";
            this.AnalyseResulttextBox.ReadOnly = true;
            this.AnalyseResulttextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.AnalyseResulttextBox.Size = new System.Drawing.Size(284, 507);
            this.AnalyseResulttextBox.TabIndex = 0;
            // 
            // SerialPortConnectiongroupBox
            // 
            this.SerialPortConnectiongroupBox.Controls.Add(this.SettingsButton);
            this.SerialPortConnectiongroupBox.Controls.Add(this.RefreshDeviceButton);
            this.SerialPortConnectiongroupBox.Controls.Add(this.DeviceInfoLabel);
            this.SerialPortConnectiongroupBox.Location = new System.Drawing.Point(5, 26);
            this.SerialPortConnectiongroupBox.Name = "SerialPortConnectiongroupBox";
            this.SerialPortConnectiongroupBox.Size = new System.Drawing.Size(389, 47);
            this.SerialPortConnectiongroupBox.TabIndex = 1;
            this.SerialPortConnectiongroupBox.TabStop = false;
            this.SerialPortConnectiongroupBox.Text = "Device";
            // 
            // SettingsButton
            // 
            this.SettingsButton.Location = new System.Drawing.Point(7, 17);
            this.SettingsButton.Name = "SettingsButton";
            this.SettingsButton.Size = new System.Drawing.Size(88, 23);
            this.SettingsButton.TabIndex = 8;
            this.SettingsButton.Text = "Settings";
            this.SettingsButton.UseVisualStyleBackColor = true;
            this.SettingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
            // 
            // RefreshDeviceButton
            // 
            this.RefreshDeviceButton.Location = new System.Drawing.Point(258, 17);
            this.RefreshDeviceButton.Name = "RefreshDeviceButton";
            this.RefreshDeviceButton.Size = new System.Drawing.Size(88, 23);
            this.RefreshDeviceButton.TabIndex = 7;
            this.RefreshDeviceButton.Text = "Refresh";
            this.RefreshDeviceButton.UseVisualStyleBackColor = true;
            this.RefreshDeviceButton.Click += new System.EventHandler(this.RefreshDeviceButton_Click);
            // 
            // DeviceInfoLabel
            // 
            this.DeviceInfoLabel.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DeviceInfoLabel.ForeColor = System.Drawing.Color.Blue;
            this.DeviceInfoLabel.Location = new System.Drawing.Point(91, 18);
            this.DeviceInfoLabel.Name = "DeviceInfoLabel";
            this.DeviceInfoLabel.Size = new System.Drawing.Size(132, 22);
            this.DeviceInfoLabel.TabIndex = 6;
            this.DeviceInfoLabel.Text = "";
            this.DeviceInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ClientMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(960, 798);
            this.Controls.Add(this.ClientPanel);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.VersionAndFactorygroupBox);
            this.Controls.Add(this.SerialPortConnectiongroupBox);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ClientMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Scan Client";
            this.Activated += new System.EventHandler(this.ClientMainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClientMainForm_FormClosing);
            this.Load += new System.EventHandler(this.ClientMainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.VersionAndFactorygroupBox.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.FunctionalOperationgroupBox.ResumeLayout(false);
            this.SelectParametergroupBox.ResumeLayout(false);
            this.SelectParametergroupBox.PerformLayout();
            this.AlterParametergroupBox.ResumeLayout(false);
            this.AlterParametergroupBox.PerformLayout();
            this.SerialTriggergroupBox.ResumeLayout(false);
            this.ScanModelgroupBox.ResumeLayout(false);
            this.ResultShowgroupBox.ResumeLayout(false);
            this.ResultShowgroupBox.PerformLayout();
            this.SerialPortConnectiongroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem encodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uTF8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uNICODEToolStripMenuItem;
        private System.Windows.Forms.GroupBox VersionAndFactorygroupBox;
        private System.Windows.Forms.Button GetVersionbutton;
        private System.Windows.Forms.Button RestoreFactorybutton;
        private System.Windows.Forms.ToolStripMenuItem gBKToolStripMenuItem;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel ClientPanel;
        private System.Windows.Forms.GroupBox FunctionalOperationgroupBox;
        private System.Windows.Forms.GroupBox SelectParametergroupBox;
        private System.Windows.Forms.ComboBox SelectParametercomboBox;
        private System.Windows.Forms.RadioButton RangeradioButton;
        private System.Windows.Forms.Button Readbutton;
        private System.Windows.Forms.RadioButton DefaultradioButton;
        private System.Windows.Forms.Label SelectParameterlabel;
        private System.Windows.Forms.RadioButton CurrentradioButton;
        private System.Windows.Forms.GroupBox AlterParametergroupBox;
        private System.Windows.Forms.ComboBox AlterSystemParametercomboBox;
        private System.Windows.Forms.ComboBox AlterParametercomboBox;
        private System.Windows.Forms.Button Writebutton;
        private System.Windows.Forms.RadioButton HexadecimalradioButton;
        private System.Windows.Forms.RadioButton DecimalradioButton;
        private System.Windows.Forms.Label AlterParameterlabel;
        private System.Windows.Forms.GroupBox SerialTriggergroupBox;
        private System.Windows.Forms.Button Stopbutton;
        private System.Windows.Forms.Button StartEncodbutton;
        private System.Windows.Forms.GroupBox ScanModelgroupBox;
        private System.Windows.Forms.Button Continuebutton;
        private System.Windows.Forms.Button TriggerClickbutton;
        private System.Windows.Forms.GroupBox ResultShowgroupBox;
        private System.Windows.Forms.RadioButton SuccessCodeRadioButton;
        private System.Windows.Forms.RadioButton CurrentPicradioButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button Clearbutton;
        private System.Windows.Forms.TextBox FileNametextBox;
        private System.Windows.Forms.Label FileNamelabel;
        private System.Windows.Forms.TextBox FilePathtextBox;
        private System.Windows.Forms.Button FilePathbutton;
        private System.Windows.Forms.Button CatchPictruebutton;
        private System.Windows.Forms.Panel CatchResultPanel;
        private System.Windows.Forms.TextBox AnalyseResulttextBox;
        private System.Windows.Forms.GroupBox SerialPortConnectiongroupBox;
        private System.Windows.Forms.Label DeviceInfoLabel;
        private System.Windows.Forms.Button RefreshDeviceButton;
        private System.Windows.Forms.Button SettingsButton;
    }
}
