namespace DockMan
{
    partial class formMain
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
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCheckUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdvanced = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFirmwareMode = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNoUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdateWithPrompt = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlwaysUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSoundComplete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSoundFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStartMinimized = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHideWhenMinimized = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAutoStart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdateSite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCache = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurge = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblServer = new System.Windows.Forms.ToolStripStatusLabel();
            this.grpDevices = new System.Windows.Forms.GroupBox();
            this.lvDevices = new System.Windows.Forms.ListView();
            this.grpCache = new System.Windows.Forms.GroupBox();
            this.lvCache = new System.Windows.Forms.ListView();
            this.grpLog = new System.Windows.Forms.GroupBox();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.colSession = new System.Windows.Forms.ColumnHeader();
            this.colDock = new System.Windows.Forms.ColumnHeader();
            this.colDescription = new System.Windows.Forms.ColumnHeader();
            this.colDevice = new System.Windows.Forms.ColumnHeader();
            this.colState = new System.Windows.Forms.ColumnHeader();
            this.colModel = new System.Windows.Forms.ColumnHeader();
            this.colTag = new System.Windows.Forms.ColumnHeader();
            this.colVersion = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.grpDevices.SuspendLayout();
            this.grpCache.SuspendLayout();
            this.grpLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuSettings,
            this.mnuCache});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(684, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCheckUpdates,
            this.mnuExit});
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Text = "&File";
            // 
            // mnuCheckUpdates
            // 
            this.mnuCheckUpdates.Name = "mnuCheckUpdates";
            this.mnuCheckUpdates.Text = "&Check for Updates...";
            this.mnuCheckUpdates.Click += new System.EventHandler(this.mnuCheckUpdates_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuSettings
            // 
            this.mnuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdvanced,
            this.mnuFirmwareMode,
            this.mnuSoundComplete,
            this.mnuSoundFile,
            this.mnuStartMinimized,
            this.mnuHideWhenMinimized,
            this.mnuAutoStart,
            this.mnuUpdateSite});
            this.mnuSettings.Name = "mnuSettings";
            this.mnuSettings.Text = "&Settings";
            // 
            // mnuAdvanced
            // 
            this.mnuAdvanced.Name = "mnuAdvanced";
            this.mnuAdvanced.Text = "&Advanced Settings...";
            this.mnuAdvanced.Click += new System.EventHandler(this.mnuAdvanced_Click);
            // 
            // mnuFirmwareMode
            // 
            this.mnuFirmwareMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNoUpdate,
            this.mnuUpdateWithPrompt,
            this.mnuAlwaysUpdate});
            this.mnuFirmwareMode.Name = "mnuFirmwareMode";
            this.mnuFirmwareMode.Text = "&Firmware Upgrade Mode";
            // 
            // mnuNoUpdate
            // 
            this.mnuNoUpdate.Name = "mnuNoUpdate";
            this.mnuNoUpdate.Text = "Do not upgrade";
            this.mnuNoUpdate.Click += new System.EventHandler(this.mnuFirmwareMode_Click);
            // 
            // mnuUpdateWithPrompt
            // 
            this.mnuUpdateWithPrompt.Name = "mnuUpdateWithPrompt";
            this.mnuUpdateWithPrompt.Text = "Prompt before upgrading";
            this.mnuUpdateWithPrompt.Click += new System.EventHandler(this.mnuFirmwareMode_Click);
            // 
            // mnuAlwaysUpdate
            // 
            this.mnuAlwaysUpdate.Name = "mnuAlwaysUpdate";
            this.mnuAlwaysUpdate.Text = "Upgrade automatically";
            this.mnuAlwaysUpdate.Click += new System.EventHandler(this.mnuFirmwareMode_Click);
            // 
            // mnuSoundComplete
            // 
            this.mnuSoundComplete.Name = "mnuSoundComplete";
            this.mnuSoundComplete.Text = "&Sound When Complete";
            this.mnuSoundComplete.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // mnuSoundFile
            // 
            this.mnuSoundFile.Name = "mnuSoundFile";
            this.mnuSoundFile.Text = "Sound &File...";
            this.mnuSoundFile.Click += new System.EventHandler(this.mnuSoundFile_Click);
            // 
            // mnuStartMinimized
            // 
            this.mnuStartMinimized.Name = "mnuStartMinimized";
            this.mnuStartMinimized.Text = "Start &Minimized";
            this.mnuStartMinimized.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // mnuHideWhenMinimized
            // 
            this.mnuHideWhenMinimized.Name = "mnuHideWhenMinimized";
            this.mnuHideWhenMinimized.Text = "&Hide When Minimized";
            this.mnuHideWhenMinimized.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // mnuAutoStart
            // 
            this.mnuAutoStart.Name = "mnuAutoStart";
            this.mnuAutoStart.Text = "Start &Automatically";
            this.mnuAutoStart.Click += new System.EventHandler(this.mnuOption_Click);
            // 
            // mnuUpdateSite
            // 
            this.mnuUpdateSite.Name = "mnuUpdateSite";
            this.mnuUpdateSite.Text = "&Update Site...";
            this.mnuUpdateSite.Click += new System.EventHandler(this.mnuUpdateSite_Click);
            // 
            // mnuCache
            // 
            this.mnuCache.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurge});
            this.mnuCache.Name = "mnuCache";
            this.mnuCache.Text = "&Cache";
            // 
            // mnuPurge
            // 
            this.mnuPurge.Name = "mnuPurge";
            this.mnuPurge.Text = "&Purge Cache";
            this.mnuPurge.Click += new System.EventHandler(this.mnuPurge_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblServer});
            this.statusStrip.Location = new System.Drawing.Point(0, 489);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(684, 22);
            this.statusStrip.TabIndex = 4;
            // 
            // lblServer
            // 
            this.lblServer.Name = "lblServer";
            this.lblServer.Text = "Server";
            // 
            // grpDevices
            // 
            this.grpDevices.Controls.Add(this.lvDevices);
            this.grpDevices.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDevices.Location = new System.Drawing.Point(0, 24);
            this.grpDevices.Name = "grpDevices";
            this.grpDevices.Size = new System.Drawing.Size(684, 170);
            this.grpDevices.TabIndex = 1;
            this.grpDevices.TabStop = false;
            this.grpDevices.Text = "Docks and Devices";
            // 
            // lvDevices
            // 
            this.lvDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSession,
            this.colDock,
            this.colDescription,
            this.colDevice,
            this.colState});
            this.lvDevices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDevices.FullRowSelect = true;
            this.lvDevices.Name = "lvDevices";
            this.lvDevices.UseCompatibleStateImageBehavior = false;
            this.lvDevices.View = System.Windows.Forms.View.Details;
            // 
            // colSession
            // 
            this.colSession.Text = "Session";
            this.colSession.Width = 60;
            // 
            // colDock
            // 
            this.colDock.Text = "Dock";
            this.colDock.Width = 110;
            // 
            // colDescription
            // 
            this.colDescription.Text = "Description";
            this.colDescription.Width = 130;
            // 
            // colDevice
            // 
            this.colDevice.Text = "Device ESN";
            this.colDevice.Width = 130;
            // 
            // colState
            // 
            this.colState.Text = "State";
            this.colState.Width = 200;
            // 
            // grpCache
            // 
            this.grpCache.Controls.Add(this.lvCache);
            this.grpCache.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpCache.Location = new System.Drawing.Point(0, 194);
            this.grpCache.Name = "grpCache";
            this.grpCache.Size = new System.Drawing.Size(684, 140);
            this.grpCache.TabIndex = 2;
            this.grpCache.TabStop = false;
            this.grpCache.Text = "Firmware Cache";
            // 
            // lvCache
            // 
            this.lvCache.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colModel,
            this.colTag,
            this.colVersion,
            this.colStatus});
            this.lvCache.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCache.FullRowSelect = true;
            this.lvCache.Name = "lvCache";
            this.lvCache.UseCompatibleStateImageBehavior = false;
            this.lvCache.View = System.Windows.Forms.View.Details;
            // 
            // colModel
            // 
            this.colModel.Text = "Model";
            this.colModel.Width = 90;
            // 
            // colTag
            // 
            this.colTag.Text = "Image";
            this.colTag.Width = 90;
            // 
            // colVersion
            // 
            this.colVersion.Text = "Version";
            this.colVersion.Width = 120;
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 200;
            // 
            // grpLog
            // 
            this.grpLog.Controls.Add(this.txtLog);
            this.grpLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpLog.Location = new System.Drawing.Point(0, 334);
            this.grpLog.Name = "grpLog";
            this.grpLog.Size = new System.Drawing.Size(684, 155);
            this.grpLog.TabIndex = 3;
            this.grpLog.TabStop = false;
            this.grpLog.Text = "Messages";
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = System.Drawing.SystemIcons.Application;
            this.notifyIcon.Text = "M1503 Dock Manager";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // formMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 511);
            this.Controls.Add(this.grpLog);
            this.Controls.Add(this.grpCache);
            this.Controls.Add(this.grpDevices);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "formMain";
            this.Text = "M1503 Dock Manager";
            this.Shown += new System.EventHandler(this.formMain_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formMain_FormClosed);
            this.Resize += new System.EventHandler(this.formMain_Resize);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.grpDevices.ResumeLayout(false);
            this.grpCache.ResumeLayout(false);
            this.grpLog.ResumeLayout(false);
            this.grpLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckUpdates;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuAdvanced;
        private System.Windows.Forms.ToolStripMenuItem mnuFirmwareMode;
        private System.Windows.Forms.ToolStripMenuItem mnuNoUpdate;
        private System.Windows.Forms.ToolStripMenuItem mnuUpdateWithPrompt;
        private System.Windows.Forms.ToolStripMenuItem mnuAlwaysUpdate;
        private System.Windows.Forms.ToolStripMenuItem mnuSoundComplete;
        private System.Windows.Forms.ToolStripMenuItem mnuSoundFile;
        private System.Windows.Forms.ToolStripMenuItem mnuStartMinimized;
        private System.Windows.Forms.ToolStripMenuItem mnuHideWhenMinimized;
        private System.Windows.Forms.ToolStripMenuItem mnuAutoStart;
        private System.Windows.Forms.ToolStripMenuItem mnuUpdateSite;
        private System.Windows.Forms.ToolStripMenuItem mnuCache;
        private System.Windows.Forms.ToolStripMenuItem mnuPurge;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel lblServer;
        private System.Windows.Forms.GroupBox grpDevices;
        private System.Windows.Forms.ListView lvDevices;
        private System.Windows.Forms.GroupBox grpCache;
        private System.Windows.Forms.ListView lvCache;
        private System.Windows.Forms.GroupBox grpLog;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ColumnHeader colSession;
        private System.Windows.Forms.ColumnHeader colDock;
        private System.Windows.Forms.ColumnHeader colDescription;
        private System.Windows.Forms.ColumnHeader colDevice;
        private System.Windows.Forms.ColumnHeader colState;
        private System.Windows.Forms.ColumnHeader colModel;
        private System.Windows.Forms.ColumnHeader colTag;
        private System.Windows.Forms.ColumnHeader colVersion;
        private System.Windows.Forms.ColumnHeader colStatus;
    }
}
