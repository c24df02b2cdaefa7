/*
 * Runs a Windows Forms front end for a dock service: the form builds a DockService from saved
 * settings, starts it once the window is shown, and stops and disposes it on close or when the
 * server address changes. The service calls back through three monitor interfaces on its own
 * thread, and every callback first goes through Marshal, which re-queues the same call onto the UI
 * thread, so list views, the log and dialogs are only touched there. Each device request that
 * needs the dock server gets a fresh ServerRequest, whose reply comes back through ServerAnswer
 * and is routed to the handler and session that asked. Menu commands change clsSettings, save them
 * at once and redraw the check marks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Qualara;
using Qualara.DockServer;

namespace DockMan
{
    /// <summary>
    /// DockMan's main window. It runs the DockService, shows the docks and devices, the dock server
    /// connection and the cached images, and answers each device handler's requests as the
    /// settings say. Every callback comes on the service's thread and is handled on the form's.
    /// </summary>
    public partial class formMain : Form, IQualaraDevHandlerMonAdv, IDockClientMonitor, IQualaraCliCacheMonitor
    {
        /// <summary>
        /// One server request for one device. Replies carry no ESN or session, so each request has
        /// its own client object that ties the reply to the device that asked.
        /// </summary>
        internal class ServerRequest : ICliPullClient
        {
            /// <summary>
            /// Only CheckEsn, ProgInfo and NVLog replies act on a device in ServerAnswer; the other
            /// types are only logged there, which is why Updated and Programmed requests are built
            /// with a null Handler.
            /// </summary>
            public enum RequestType { CheckEsn, CreateEsn, ProgInfo, Programmed, Updated, NVLog }

            private formMain m_Form;
            public readonly RequestType Type;
            public readonly IQualaraDevHandlerAdv Handler;
            public readonly uint Session;
            public readonly string Esn;

            public ServerRequest(formMain Form, RequestType Type, IQualaraDevHandlerAdv Handler, uint Session, string Esn)
            {
                m_Form = Form;
                this.Type = Type;
                this.Handler = Handler;
                this.Session = Session;
                this.Esn = Esn;
            }

            /// <summary>
            /// Only replies carrying programming info or a bare result reach the form; file and
            /// version replies are ignored for these requests.
            /// </summary>
            void ICliPullClient.Response(cliFile File) { }
            void ICliPullClient.Response(uint Model, cliFile.ImageTagType ImageTag, uint Version) { }
            /// <summary>
            /// A programming-info reply counts as Success; a bare result passes default programming
            /// info, which ServerAnswer reads only for a ProgInfo request whose result is Success.
            /// </summary>
            void ICliPullClient.Response(DevProgrammingInfo ProgInfo) { m_Form.ServerAnswer(this, PacketResult.Success, ProgInfo); }
            void ICliPullClient.Response(PacketResult Result) { m_Form.ServerAnswer(this, Result, default(DevProgrammingInfo)); }
        }

        /// <summary>
        /// Loaded in the constructor; every menu change saves the whole set at once.
        /// </summary>
        private clsSettings m_Settings = new clsSettings();
        private DockService m_Service;
        private bool m_Silent;
        /// <summary>
        /// Device rows keyed by dock session, so later status and removal callbacks, which carry
        /// only the session, find their row.
        /// </summary>
        private Dictionary<uint, ListViewItem> m_Devices = new Dictionary<uint, ListViewItem>();
        /// <summary>
        /// Cache rows keyed by model and tag joined with a space, e.g. model 3 with tag Boot gives
        /// "3 Boot"; Added, Removed and Update must build the key the same way.
        /// </summary>
        private Dictionary<string, ListViewItem> m_Images = new Dictionary<string, ListViewItem>();

        public formMain(bool silent)
        {
            InitializeComponent();
            m_Silent = silent;
            // Settings are loaded before the service is built, since NewService reads the firmware
            // label and server address from them.
            m_Settings.LoadSettings();
            ShowSettings();
            // The service is only created here; it is started in formMain_Shown, after the window
            // exists.
            m_Service = NewService();
        }

        /// <summary>
        /// A silent start (-s) runs only when the settings ask to start with the system.
        /// </summary>
        public bool ShouldRun()
        {
            return !m_Silent || m_Settings.AutoStart;
        }

        private DockService NewService()
        {
            // The label shows the address alone until UpdateConnection appends the connection
            // state.
            lblServer.Text = "Server " + m_Settings.ServerUrl + ":" + m_Settings.ServerPort;
            // The form is passed as all three monitors, so device, connection and cache callbacks
            // all land on this class.
            return new DockService(this, this, this, m_Settings.FirmwareVersionName, m_Settings.ServerUrl, m_Settings.ServerPort);
        }

        /// <summary>
        /// Runs Action on the form's thread: at once when already there, else queued to it.
        /// </summary>
        private bool Marshal(Action Action)
        {
            // Returns false on the UI thread so the caller carries on with its own body; that is
            // how each callback ends up running inline there.
            if (!InvokeRequired)
                return false;
            // From another thread the same call is queued with BeginInvoke and true tells the
            // caller to return at once; once the form is disposed the call is dropped, yet true is
            // still returned so the caller touches no controls.
            if (!IsDisposed)
                BeginInvoke(Action);
            return true;
        }

        private void Log(string Text)
        {
            // Each line is stamped with the local time, e.g. "14:05:09 " then the text; it touches
            // txtLog, so it is only called on the UI thread.
            txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss ") + Text + Environment.NewLine);
        }

        protected override void WndProc(ref Message m)
        {
            // A second copy broadcasts WM_SHOWME to bring this one forward.
            if (m.Msg == NativeMethods.WM_SHOWME)
                ShowMe();
            // The message still goes on to the base handler after ShowMe.
            base.WndProc(ref m);
        }

        private void ShowMe()
        {
            Show();
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            // The tray icon is shown only while the window is hidden, so restoring hides it again.
            notifyIcon.Visible = false;
            Activate();
        }

        private void formMain_Shown(object sender, EventArgs e)
        {
            m_Service.Start();
            // Minimizing here raises formMain_Resize, which with HideWhenMinimized also sends the
            // window to the tray.
            if (m_Settings.StartMinimized)
                WindowState = FormWindowState.Minimized;
        }

        private void formMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The service is stopped and then disposed, the same order used when the server
            // address changes.
            m_Service.Stop();
            m_Service.Dispose();
        }

        private void formMain_Resize(object sender, EventArgs e)
        {
            // Only minimizing hides the form, and only with the setting on; the tray icon is then
            // the way back through notifyIcon_DoubleClick.
            if (WindowState == FormWindowState.Minimized && m_Settings.HideWhenMinimized)
            {
                notifyIcon.Visible = true;
                Hide();
            }
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowMe();
        }

        #region Settings and commands

        private void ShowSettings()
        {
            // At most one of the three mode items ends up checked, since the mode equals at most
            // one of them.
            mnuNoUpdate.Checked = m_Settings.FirmwareUpdateMode == clsSettings.UpdateModeType.NoUpdate;
            mnuUpdateWithPrompt.Checked = m_Settings.FirmwareUpdateMode == clsSettings.UpdateModeType.UpdateWithPrompt;
            mnuAlwaysUpdate.Checked = m_Settings.FirmwareUpdateMode == clsSettings.UpdateModeType.AlwaysUpdate;
            mnuSoundComplete.Checked = m_Settings.SoundComplete;
            mnuStartMinimized.Checked = m_Settings.StartMinimized;
            mnuHideWhenMinimized.Checked = m_Settings.HideWhenMinimized;
            mnuAutoStart.Checked = m_Settings.AutoStart;
        }

        private void mnuFirmwareMode_Click(object sender, EventArgs e)
        {
            // Any sender other than the first two items maps to AlwaysUpdate, so this handler must
            // only be wired to the three mode items.
            m_Settings.FirmwareUpdateMode = sender == mnuNoUpdate ? clsSettings.UpdateModeType.NoUpdate :
                                            sender == mnuUpdateWithPrompt ? clsSettings.UpdateModeType.UpdateWithPrompt :
                                            clsSettings.UpdateModeType.AlwaysUpdate;
            m_Settings.SaveSettings();
            ShowSettings();
        }

        private void mnuOption_Click(object sender, EventArgs e)
        {
            // Each item flips only its own setting; the one matching the sender changes.
            if (sender == mnuSoundComplete) m_Settings.SoundComplete = !m_Settings.SoundComplete;
            if (sender == mnuStartMinimized) m_Settings.StartMinimized = !m_Settings.StartMinimized;
            if (sender == mnuHideWhenMinimized) m_Settings.HideWhenMinimized = !m_Settings.HideWhenMinimized;
            if (sender == mnuAutoStart) m_Settings.AutoStart = !m_Settings.AutoStart;
            m_Settings.SaveSettings();
            ShowSettings();
        }

        private void mnuSoundFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog Dlg = new OpenFileDialog())
            {
                Dlg.Filter = "Sound files (*.wav)|*.wav|All files (*.*)|*.*";
                // The dialog opens on the current sound file; cancelling keeps it.
                Dlg.FileName = m_Settings.SoundFile;
                if (Dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_Settings.SoundFile = Dlg.FileName;
                    m_Settings.SaveSettings();
                }
            }
        }

        private void mnuUpdateSite_Click(object sender, EventArgs e)
        {
            string Url = Prompt(this, "Update Site", "Address checked for new versions of DockMan:", m_Settings.UrlForUpdates);
            // Null means cancelled or blank, so the old address is kept.
            if (Url != null)
            {
                m_Settings.UrlForUpdates = Url;
                m_Settings.SaveSettings();
            }
        }

        private void mnuAdvanced_Click(object sender, EventArgs e)
        {
            clsSettings s = m_Settings;
            using (frmAdvancedSettings Dlg = new frmAdvancedSettings(s.FirmwareVersionName, s.DeviceParameters, s.CheckSNExists, s.SendNewSerialNum,
                s.SendUpdateInfo, s.BootloaderUpdateMode, s.ServerUrl, s.ServerPort, s.UpdateDefaultSettings, s.SendNVLog, s.DefaultSettingsFilePath))
            {
                if (Dlg.ShowDialog(this) != DialogResult.OK)
                    return;

                // Both comparisons are taken before the settings are overwritten, since afterwards
                // old and new values would match.
                bool NewServer = Dlg.ServerUrl != s.ServerUrl || Dlg.ServerPort != s.ServerPort;
                bool NewLabel = Dlg.FirmwareVersionName != s.FirmwareVersionName;
                s.FirmwareVersionName = Dlg.FirmwareVersionName;
                s.DeviceParameters = Dlg.DeviceParameters;
                s.CheckSNExists = Dlg.CheckSerialNumberExists;
                s.SendNewSerialNum = Dlg.SendNewSerialNumberToServer;
                s.SendUpdateInfo = Dlg.SendUpdateInfoToServer;
                s.SendNVLog = Dlg.SendNonVolitleLogsToServer;
                s.BootloaderUpdateMode = Dlg.UpdateBootloader;
                s.ServerUrl = Dlg.ServerUrl;
                s.ServerPort = Dlg.ServerPort;
                s.UpdateDefaultSettings = Dlg.UpdateSettingsWithParameters;
                s.DefaultSettingsFilePath = Dlg.SettingsPath;
                s.SaveSettings();

                if (NewServer)
                {
                    // A running service keeps its server, so a new one takes its place; the new
                    // cache starts with the new label.
                    m_Service.Stop();
                    m_Service.Dispose();
                    // Rows of the old sessions are cleared, since those sessions belonged to the
                    // disposed service.
                    lvDevices.Items.Clear();
                    m_Devices.Clear();
                    m_Service = NewService();
                    m_Service.Start();
                }
                else if (NewLabel)
                {
                    // Only a label change with the same server reaches here; a new service already
                    // gets the new label through NewService.
                    m_Service.ChangeCliCacheLabel(s.FirmwareVersionName);
                }
            }
        }

        private void mnuPurge_Click(object sender, EventArgs e)
        {
            m_Service.Purge();
        }

        private void mnuCheckUpdates_Click(object sender, EventArgs e)
        {
            AppUpgrader Upgrader = new AppUpgrader("M1503DockManager/");
            Upgrader.UrlForUpdates = m_Settings.UrlForUpdates;
            // Each step asks before going on; a No at any point, or a false from the upgrader,
            // leaves DockMan running.
            if (!Upgrader.CheckForUpgrade(false))
            {
                MessageBox.Show(this, "No newer version of DockMan was found.", "Check for Updates");
                return;
            }
            if (MessageBox.Show(this, "A newer version of DockMan is available. Download it now?", "Check for Updates", MessageBoxButtons.YesNo) == DialogResult.Yes &&
                Upgrader.DownloadNewUpgrade(false))
            {
                Log("New version downloaded to " + Upgrader.PathToSaveFiles);
                if (MessageBox.Show(this, "The new version was downloaded. Run its setup now?", "Check for Updates", MessageBoxButtons.YesNo) == DialogResult.Yes &&
                    Upgrader.ExecuteUpgrade())
                {
                    // The form closes only after the setup has started, which also stops the
                    // service through formMain_FormClosed.
                    Close();
                }
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Asks the operator for one line of text; null when cancelled.
        /// </summary>
        private static string Prompt(IWin32Window Owner, string Title, string Text, string Value)
        {
            using (Form Dlg = new Form())
            {
                Label Lbl = new Label { Text = Text, Left = 9, Top = 9, Width = 330 };
                TextBox Box = new TextBox { Text = Value, Left = 9, Top = 32, Width = 330 };
                Button Ok = new Button { Text = "&Ok", Left = 183, Top = 62, DialogResult = DialogResult.OK };
                Button Cancel = new Button { Text = "&Cancel", Left = 264, Top = 62, DialogResult = DialogResult.Cancel };
                Dlg.Text = Title;
                Dlg.ClientSize = new Size(348, 94);
                Dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                Dlg.StartPosition = FormStartPosition.CenterParent;
                Dlg.MaximizeBox = Dlg.MinimizeBox = false;
                Dlg.Controls.AddRange(new Control[] { Lbl, Box, Ok, Cancel });
                Dlg.AcceptButton = Ok;
                Dlg.CancelButton = Cancel;
                // Text is trimmed, and blank or whitespace-only input returns null just like
                // Cancel, e.g. "  " gives null while " A1 " gives "A1".
                return Dlg.ShowDialog(Owner) == DialogResult.OK && Box.Text.Trim().Length > 0 ? Box.Text.Trim() : null;
            }
        }

        #endregion

        #region IQualaraDevHandlerMonAdv

        public void DeviceAttached(uint dciSession, string dockEsn, string dockDescription)
        {
            if (Marshal(() => DeviceAttached(dciSession, dockEsn, dockDescription)))
                return;
            // Columns are session, dock ESN, dock description, device ESN (blank until
            // StatusUpdate) and state.
            ListViewItem Item = new ListViewItem(new string[] { dciSession.ToString(), dockEsn, dockDescription, "", "Attached" });
            m_Devices[dciSession] = Item;
            lvDevices.Items.Add(Item);
        }

        public void DeviceRemoved(uint dciSession)
        {
            if (Marshal(() => DeviceRemoved(dciSession)))
                return;
            ListViewItem Item;
            // A removal for an unknown session is ignored.
            if (m_Devices.TryGetValue(dciSession, out Item))
            {
                lvDevices.Items.Remove(Item);
                m_Devices.Remove(dciSession);
            }
        }

        public void StatusUpdate(uint dciSession, string devEsn, string devFakeEsn, string StateInfo)
        {
            if (Marshal(() => StatusUpdate(dciSession, devEsn, devFakeEsn, StateInfo)))
                return;
            ListViewItem Item;
            if (m_Devices.TryGetValue(dciSession, out Item))
            {
                // The real ESN is shown when present, else devFakeEsn.
                Item.SubItems[3].Text = String.IsNullOrEmpty(devEsn) ? devFakeEsn : devEsn;
                Item.SubItems[4].Text = StateInfo;
            }
        }

        public void UpdateAvailable(IQualaraDevHandlerAdv Handler, uint dciSession, string devEsn, cliFile.ImageTagType Type, uint NewVersion, uint OldVersion)
        {
            if (Marshal(() => UpdateAvailable(Handler, dciSession, devEsn, Type, NewVersion, OldVersion)))
                return;
            // The bootloader follows BootloaderUpdateMode, every other tag FirmwareUpdateMode.
            clsSettings.UpdateModeType Mode = Type == cliFile.ImageTagType.Boot ? m_Settings.BootloaderUpdateMode : m_Settings.FirmwareUpdateMode;
            string What = cliFile.ImageTagText(Type) + " of " + devEsn + " from " + new cliVersion(OldVersion).GetText() + " to " + new cliVersion(NewVersion).GetText();
            if (Mode == clsSettings.UpdateModeType.UpdateWithPrompt)
            {
                // The handler is signalled before the blocking question, and the answer is folded
                // into AlwaysUpdate or NoUpdate so the code below settles it.
                Handler.UpdateDeviceSignal(dciSession);
                Mode = MessageBox.Show(this, "Update " + What + "?", "Update Available", MessageBoxButtons.YesNo) == DialogResult.Yes ?
                       clsSettings.UpdateModeType.AlwaysUpdate : clsSettings.UpdateModeType.NoUpdate;
            }
            // Anything but AlwaysUpdate, NoUpdate included, cancels the update for that tag.
            if (Mode == clsSettings.UpdateModeType.AlwaysUpdate)
            {
                Log("Updating " + What);
                Handler.UpdateDevice(dciSession, Type);
            }
            else
            {
                Log("Not updating " + What);
                Handler.UpdateCancel(dciSession, Type);
            }
        }

        public void Updated(uint dciSession, string devEsn, cliFile.ImageTagType Type, uint Version)
        {
            if (Marshal(() => Updated(dciSession, devEsn, Type, Version)))
                return;
            Log(devEsn + " " + cliFile.ImageTagText(Type) + " updated to " + new cliVersion(Version).GetText());
            // The report uses a request with no handler, since its reply is only logged in
            // ServerAnswer.
            if (m_Settings.SendUpdateInfo)
                m_Service.MarkDeviceAsUpdated(new ServerRequest(this, ServerRequest.RequestType.Updated, null, dciSession, devEsn), devEsn, Type, Version);
        }

        public void GetEsn(IQualaraDevHandlerAdv Handler, uint dciSession)
        {
            if (Marshal(() => GetEsn(Handler, dciSession)))
                return;
            // The handler is signalled before the blocking prompt.
            Handler.NewEsnSignal(dciSession);
            string Esn = Prompt(this, "New Serial Number", "Serial number for the device in session " + dciSession + ":", "");
            // Cancel or blank input cancels; with CheckSNExists the number reaches the device only
            // after the server reply in ServerAnswer, otherwise it goes at once.
            if (Esn == null)
                Handler.NewEsnCancel(dciSession);
            else if (m_Settings.CheckSNExists)
                m_Service.CheckSerialNumber(new ServerRequest(this, ServerRequest.RequestType.CheckEsn, Handler, dciSession, Esn), Esn);
            else
                Handler.NewEsnValue(dciSession, Esn);
        }

        public void EsnProgrammed(IQualaraDevHandlerAdv Handler, uint dciSession, string devEsn)
        {
            if (Marshal(() => EsnProgrammed(Handler, dciSession, devEsn)))
                return;
            Log(devEsn + " serial number written");
            // The number is registered on the server only when the setting asks; the reply is only
            // logged.
            if (m_Settings.SendNewSerialNum)
                m_Service.CreateSerialNumber(new ServerRequest(this, ServerRequest.RequestType.CreateEsn, Handler, dciSession, devEsn), devEsn);
        }

        public void CheckProgramming(IQualaraDevHandlerAdv Handler, uint dciSession, string Esn)
        {
            if (Marshal(() => CheckProgramming(Handler, dciSession, Esn)))
                return;
            // With DontProgram the device is cancelled without asking the server.
            if (m_Settings.DeviceParameters == clsSettings.DefaultParamters.DontProgram)
            {
                Handler.NewProgCancel(dciSession);
                return;
            }
            Handler.NewProgSignal(dciSession);
            // The answer arrives later in ServerAnswer under ProgInfo.
            m_Service.GetProgrammingInfoFromEsn(new ServerRequest(this, ServerRequest.RequestType.ProgInfo, Handler, dciSession, Esn), Esn);
        }

        public void ProgrammingSyned(uint dciSession, string devEsn)
        {
            if (Marshal(() => ProgrammingSyned(dciSession, devEsn)))
                return;
            Log(devEsn + " programmed");
            // Always reported, with no setting to turn it off; the reply is only logged.
            m_Service.MarkDeviceAsProgrammed(new ServerRequest(this, ServerRequest.RequestType.Programmed, null, dciSession, devEsn), devEsn);
        }

        public void DevSendNVLog(IQualaraDevHandlerAdv Handler, uint dciSession, string Esn, ArraySegment<byte> NVLog)
        {
            if (Marshal(() => DevSendNVLog(Handler, dciSession, Esn, NVLog)))
                return;
            // With uploads off the handler is told false at once, as for a failed upload.
            if (m_Settings.SendNVLog)
                m_Service.UploadNVLog(new ServerRequest(this, ServerRequest.RequestType.NVLog, Handler, dciSession, Esn), Esn, NVLog);
            else
                Handler.NVLogUpdate(dciSession, false);
        }

        public void DeviceFinished(uint dciSession, string devEsn, bool Success)
        {
            if (Marshal(() => DeviceFinished(dciSession, devEsn, Success)))
                return;
            Log(devEsn + (Success ? " finished" : " failed"));
            if (m_Settings.SoundComplete)
            {
                try
                {
                    // Any failure to create or start the player is logged rather than escaping the
                    // callback.
                    new SoundPlayer(m_Settings.SoundFile).Play();
                }
                catch (Exception ex)
                {
                    Log("Cannot play " + m_Settings.SoundFile + ": " + ex.Message);
                }
            }
        }

        public void MessageReceived(uint dciSession, string devEsn, Qualara.m1503.dci1503_MsgDb_RxMsgRow Msg)
        {
            if (Marshal(() => MessageReceived(dciSession, devEsn, Msg)))
                return;
            Log(devEsn + " message from " + Msg.From + ": " + Msg.Subject + " " + Msg.Body);
        }

        /// <summary>
        /// The server's reply to one request goes back to the device that asked.
        /// </summary>
        internal void ServerAnswer(ServerRequest Request, PacketResult Result, DevProgrammingInfo ProgInfo)
        {
            // Replies come on the service's thread, so they are re-queued like the callbacks.
            if (Marshal(() => ServerAnswer(Request, Result, ProgInfo)))
                return;
            // Every reply is logged, and that is all CreateEsn, Programmed and Updated replies
            // get.
            Log(Request.Esn + ": server " + Request.Type + " " + Result);
            switch (Request.Type)
            {
                case ServerRequest.RequestType.CheckEsn:
                    // The number must not exist yet; otherwise the operator is asked again.
                    if (Result == PacketResult.RecordNotFound)
                    {
                        Request.Handler.NewEsnValue(Request.Session, Request.Esn);
                    }
                    else
                    {
                        MessageBox.Show(this, Result == PacketResult.Success ? "Serial number " + Request.Esn + " already exists." :
                                        "The server could not check serial number " + Request.Esn + " (" + Result + ").", "New Serial Number");
                        // GetEsn runs inline here on the UI thread, signalling and prompting
                        // again; the loop ends when the number is free or the operator cancels.
                        GetEsn(Request.Handler, Request.Session);
                    }
                    break;

                case ServerRequest.RequestType.ProgInfo:
                    // Values go only to a device the server answered for and that was not
                    // programmed before; the settings file path is passed only with
                    // UpdateDefaultSettings on, else null.
                    if (Result == PacketResult.Success && !ProgInfo.PreviouslyProgrammed)
                        Request.Handler.NewProgValues(Request.Session, ProgInfo, m_Settings.UpdateDefaultSettings ? m_Settings.DefaultSettingsFilePath : null);
                    else
                        Request.Handler.NewProgCancel(Request.Session);
                    break;

                case ServerRequest.RequestType.NVLog:
                    // The handler learns whether the upload succeeded.
                    Request.Handler.NVLogUpdate(Request.Session, Result == PacketResult.Success);
                    break;
            }
        }

        #endregion

        #region IDockClientMonitor

        public void UpdateConnection(bool GoodConnection, string StateInfo)
        {
            if (Marshal(() => UpdateConnection(GoodConnection, StateInfo)))
                return;
            lblServer.Text = "Server " + m_Settings.ServerUrl + ":" + m_Settings.ServerPort + " " + StateInfo;
            // The label turns red while the connection is not good.
            lblServer.ForeColor = GoodConnection ? SystemColors.ControlText : Color.Red;
        }

        public void UpdateTransaction(string StateInfo)
        {
        }

        #endregion

        #region IQualaraCliCacheMonitor

        public void Added(uint Model, cliFile.ImageTagType Tag)
        {
            if (Marshal(() => Added(Model, Tag)))
                return;
            // A model and tag already listed keep their first row.
            if (!m_Images.ContainsKey(Model + " " + Tag))
            {
                // Version and status columns start blank and are filled by Update.
                ListViewItem Item = new ListViewItem(new string[] { cliFile.ModelText(Model), cliFile.ImageTagText(Tag), "", "" });
                m_Images[Model + " " + Tag] = Item;
                lvCache.Items.Add(Item);
            }
        }

        public void Removed(uint Model, cliFile.ImageTagType Tag)
        {
            if (Marshal(() => Removed(Model, Tag)))
                return;
            ListViewItem Item;
            // A removal for an unlisted model and tag is ignored.
            if (m_Images.TryGetValue(Model + " " + Tag, out Item))
            {
                lvCache.Items.Remove(Item);
                m_Images.Remove(Model + " " + Tag);
            }
        }

        public void Update(uint Model, cliFile.ImageTagType Tag, uint Version, string Status)
        {
            if (Marshal(() => Update(Model, Tag, Version, Status)))
                return;
            // Added runs inline here and makes sure the row exists, so the indexer below finds it
            // even when no Added callback came first.
            Added(Model, Tag);
            ListViewItem Item = m_Images[Model + " " + Tag];
            // Version 0 is shown blank.
            Item.SubItems[2].Text = Version == 0 ? "" : new cliVersion(Version).GetText();
            Item.SubItems[3].Text = Status;
        }

        #endregion
    }
}
