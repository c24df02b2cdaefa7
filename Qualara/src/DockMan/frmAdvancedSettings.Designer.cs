namespace DockMan
{
    partial class frmAdvancedSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAdvancedSettings));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpBoxSettings = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtSettingsFile = new System.Windows.Forms.TextBox();
            this.chkProgSettingsToo = new System.Windows.Forms.CheckBox();
            this.rdoNoProg = new System.Windows.Forms.RadioButton();
            this.rdoIfNotProg = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkSendNVLog = new System.Windows.Forms.CheckBox();
            this.chkCheckSNBeforeWrite = new System.Windows.Forms.CheckBox();
            this.chkSendUpdate = new System.Windows.Forms.CheckBox();
            this.chkSendNewSN = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmboMode = new System.Windows.Forms.ComboBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtServerPort = new System.Windows.Forms.TextBox();
            this.txtServerUrl = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.openSettingsFile = new System.Windows.Forms.OpenFileDialog();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cmboFWVersion = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.grpBoxSettings.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grpBoxSettings);
            this.groupBox1.Controls.Add(this.rdoNoProg);
            this.groupBox1.Controls.Add(this.rdoIfNotProg);
            this.groupBox1.Location = new System.Drawing.Point(3, 58);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(377, 131);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Default Parameters";
            // 
            // grpBoxSettings
            // 
            this.grpBoxSettings.Controls.Add(this.btnBrowse);
            this.grpBoxSettings.Controls.Add(this.txtSettingsFile);
            this.grpBoxSettings.Controls.Add(this.chkProgSettingsToo);
            this.grpBoxSettings.Location = new System.Drawing.Point(11, 57);
            this.grpBoxSettings.Name = "grpBoxSettings";
            this.grpBoxSettings.Size = new System.Drawing.Size(353, 64);
            this.grpBoxSettings.TabIndex = 5;
            this.grpBoxSettings.TabStop = false;
            this.grpBoxSettings.Visible = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(279, 31);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(64, 23);
            this.btnBrowse.TabIndex = 24;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.Visible = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtSettingsFile
            // 
            this.txtSettingsFile.Location = new System.Drawing.Point(29, 33);
            this.txtSettingsFile.Name = "txtSettingsFile";
            this.txtSettingsFile.Size = new System.Drawing.Size(237, 20);
            this.txtSettingsFile.TabIndex = 23;
            this.txtSettingsFile.Visible = false;
            // 
            // chkProgSettingsToo
            // 
            this.chkProgSettingsToo.AutoSize = true;
            this.chkProgSettingsToo.Location = new System.Drawing.Point(6, 12);
            this.chkProgSettingsToo.Name = "chkProgSettingsToo";
            this.chkProgSettingsToo.Size = new System.Drawing.Size(220, 17);
            this.chkProgSettingsToo.TabIndex = 0;
            this.chkProgSettingsToo.Text = "Update Settings with Default Parameters ";
            this.chkProgSettingsToo.UseVisualStyleBackColor = true;
            this.chkProgSettingsToo.Visible = false;
            this.chkProgSettingsToo.CheckedChanged += new System.EventHandler(this.chkProgSettingsToo_CheckedChanged);
            // 
            // rdoNoProg
            // 
            this.rdoNoProg.AutoSize = true;
            this.rdoNoProg.Checked = true;
            this.rdoNoProg.Location = new System.Drawing.Point(9, 19);
            this.rdoNoProg.Name = "rdoNoProg";
            this.rdoNoProg.Size = new System.Drawing.Size(181, 17);
            this.rdoNoProg.TabIndex = 4;
            this.rdoNoProg.TabStop = true;
            this.rdoNoProg.Text = "Don't program default parameters";
            this.rdoNoProg.UseVisualStyleBackColor = true;
            // 
            // rdoIfNotProg
            // 
            this.rdoIfNotProg.AutoSize = true;
            this.rdoIfNotProg.Location = new System.Drawing.Point(9, 42);
            this.rdoIfNotProg.Name = "rdoIfNotProg";
            this.rdoIfNotProg.Size = new System.Drawing.Size(314, 17);
            this.rdoIfNotProg.TabIndex = 3;
            this.rdoIfNotProg.Text = "Update M1503 Default Parameters if not already Programmed";
            this.rdoIfNotProg.UseVisualStyleBackColor = true;
            this.rdoIfNotProg.CheckedChanged += new System.EventHandler(this.rdoIfNotProg_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(293, 451);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(205, 451);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "&Ok";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chkSendNVLog);
            this.groupBox2.Controls.Add(this.chkCheckSNBeforeWrite);
            this.groupBox2.Controls.Add(this.chkSendUpdate);
            this.groupBox2.Controls.Add(this.chkSendNewSN);
            this.groupBox2.Location = new System.Drawing.Point(3, 195);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(377, 114);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Server Information";
            // 
            // chkSendNVLog
            // 
            this.chkSendNVLog.AutoSize = true;
            this.chkSendNVLog.Checked = true;
            this.chkSendNVLog.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendNVLog.Location = new System.Drawing.Point(6, 87);
            this.chkSendNVLog.Name = "chkSendNVLog";
            this.chkSendNVLog.Size = new System.Drawing.Size(203, 17);
            this.chkSendNVLog.TabIndex = 3;
            this.chkSendNVLog.Text = "Send Device Error Logs to the Server";
            this.chkSendNVLog.UseVisualStyleBackColor = true;
            // 
            // chkCheckSNBeforeWrite
            // 
            this.chkCheckSNBeforeWrite.AutoSize = true;
            this.chkCheckSNBeforeWrite.Checked = true;
            this.chkCheckSNBeforeWrite.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCheckSNBeforeWrite.Location = new System.Drawing.Point(6, 19);
            this.chkCheckSNBeforeWrite.Name = "chkCheckSNBeforeWrite";
            this.chkCheckSNBeforeWrite.Size = new System.Drawing.Size(271, 17);
            this.chkCheckSNBeforeWrite.TabIndex = 2;
            this.chkCheckSNBeforeWrite.Text = "Check if Serial Number already exists prior to writting";
            this.chkCheckSNBeforeWrite.UseVisualStyleBackColor = true;
            // 
            // chkSendUpdate
            // 
            this.chkSendUpdate.AutoSize = true;
            this.chkSendUpdate.Checked = true;
            this.chkSendUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendUpdate.Location = new System.Drawing.Point(6, 64);
            this.chkSendUpdate.Name = "chkSendUpdate";
            this.chkSendUpdate.Size = new System.Drawing.Size(195, 17);
            this.chkSendUpdate.TabIndex = 1;
            this.chkSendUpdate.Text = "Send Updated information to Server";
            this.chkSendUpdate.UseVisualStyleBackColor = true;
            // 
            // chkSendNewSN
            // 
            this.chkSendNewSN.AutoSize = true;
            this.chkSendNewSN.Checked = true;
            this.chkSendNewSN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendNewSN.Location = new System.Drawing.Point(6, 41);
            this.chkSendNewSN.Name = "chkSendNewSN";
            this.chkSendNewSN.Size = new System.Drawing.Size(210, 17);
            this.chkSendNewSN.TabIndex = 0;
            this.chkSendNewSN.Text = "Send new Serial Number Info to Server";
            this.chkSendNewSN.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmboMode);
            this.groupBox3.Location = new System.Drawing.Point(3, 315);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(377, 51);
            this.groupBox3.TabIndex = 13;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Bootloader Upgrade Mode";
            // 
            // cmboMode
            // 
            this.cmboMode.FormattingEnabled = true;
            this.cmboMode.Items.AddRange(new object[] {
            "Disable Upgrades",
            "Prompt when Upgrade is available",
            "Upgrade automatically"});
            this.cmboMode.Location = new System.Drawing.Point(158, 19);
            this.cmboMode.Name = "cmboMode";
            this.cmboMode.Size = new System.Drawing.Size(207, 21);
            this.cmboMode.TabIndex = 21;
            this.cmboMode.Text = "Upgrade automatically";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtServerPort);
            this.groupBox4.Controls.Add(this.txtServerUrl);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Location = new System.Drawing.Point(3, 369);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(377, 76);
            this.groupBox4.TabIndex = 14;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Server Info";
            // 
            // txtServerPort
            // 
            this.txtServerPort.Location = new System.Drawing.Point(290, 47);
            this.txtServerPort.Name = "txtServerPort";
            this.txtServerPort.Size = new System.Drawing.Size(67, 20);
            this.txtServerPort.TabIndex = 3;
            // 
            // txtServerUrl
            // 
            this.txtServerUrl.Location = new System.Drawing.Point(132, 21);
            this.txtServerUrl.Name = "txtServerUrl";
            this.txtServerUrl.Size = new System.Drawing.Size(225, 20);
            this.txtServerUrl.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Server Port";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server URL";
            // 
            // openSettingsFile
            // 
            this.openSettingsFile.DefaultExt = "m1503";
            this.openSettingsFile.Filter = "Settings Files|*.m1503|All Files|*.*";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cmboFWVersion);
            this.groupBox5.Location = new System.Drawing.Point(4, 4);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(376, 48);
            this.groupBox5.TabIndex = 15;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Firmware Version";
            // 
            // cmboFWVersion
            // 
            this.cmboFWVersion.FormattingEnabled = true;
            this.cmboFWVersion.Items.AddRange(new object[] {
            "Release",
            "Beta",
            "Alpha"});
            this.cmboFWVersion.Location = new System.Drawing.Point(157, 16);
            this.cmboFWVersion.Name = "cmboFWVersion";
            this.cmboFWVersion.Size = new System.Drawing.Size(207, 21);
            this.cmboFWVersion.TabIndex = 22;
            this.cmboFWVersion.Text = "Release";
            // 
            // frmAdvancedSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 483);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmAdvancedSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Settings";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpBoxSettings.ResumeLayout(false);
            this.grpBoxSettings.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.RadioButton rdoIfNotProg;
        private System.Windows.Forms.RadioButton rdoNoProg;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox chkSendNewSN;
        private System.Windows.Forms.CheckBox chkSendUpdate;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cmboMode;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox chkCheckSNBeforeWrite;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtServerPort;
        private System.Windows.Forms.TextBox txtServerUrl;
        private System.Windows.Forms.GroupBox grpBoxSettings;
        private System.Windows.Forms.CheckBox chkProgSettingsToo;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtSettingsFile;
        private System.Windows.Forms.OpenFileDialog openSettingsFile;
        private System.Windows.Forms.CheckBox chkSendNVLog;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox cmboFWVersion;
    }
}
