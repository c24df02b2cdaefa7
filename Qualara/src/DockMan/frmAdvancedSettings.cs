/*
 * Keeps a modal dialog's advanced options in private fields, each paired with one control. The
 * long constructor and every property setter write both the field and its control, but getters
 * return only the field. Edits made in the controls reach the caller only when btnOk_Click copies
 * them back into the fields before closing with OK. Cancel closes without touching the fields. Two
 * handlers show or hide the settings-file controls to match the radio button and check box, and
 * Browse fills the file path from a file dialog.
 */
using System;
using System.Windows.Forms;

namespace DockMan
{
    /// <summary>
    /// Advanced Settings Form for DockMan Software
    /// </summary>
    public partial class frmAdvancedSettings : Form
    {
        /// <summary>
        /// Backing fields read by the getters; after construction they change only through a setter
        /// or btnOk_Click, never directly as the user edits a control.
        /// </summary>
        private String m_FirmwareVersionName;
        private clsSettings.DefaultParamters m_Params;
        private bool m_CheckSN;
        private bool m_SendNewSN;
        private bool m_SendUpdateInfo;
        private String m_ServerUrl;
        private int m_ServerPort;
        private bool m_UpdateSettings;
        private bool m_SendNVLog;
        private String m_SettingsPath;
        private clsSettings.UpdateModeType m_UpdateBootloader;

        /// <summary>
        /// Getters and Setters for advanced settings form
        /// </summary>

        public String FirmwareVersionName 
        {
            get
            {
                return m_FirmwareVersionName;
            }

            // Only the combo's Text is set, not its item list, so a name outside the listed items
            // is displayed but not added as an item, unlike in the long constructor.
            set
            {
                m_FirmwareVersionName = value;
                cmboFWVersion.Text = value;
            }
        }

        public clsSettings.DefaultParamters DeviceParameters
        {
            get
            {
                return m_Params;
            }

            set
            {
                m_Params = value;
                // Any value other than DontProgram selects rdoIfNotProg, which raises
                // rdoIfNotProg_CheckedChanged and shows the settings group.
                if (m_Params == clsSettings.DefaultParamters.DontProgram)
                    rdoNoProg.Checked = true;
                else
                    rdoIfNotProg.Checked = true;
            }
        }

        public bool CheckSerialNumberExists
        {
            get
            {
                return m_CheckSN;
            }

            set
            {
                m_CheckSN = value;
                chkCheckSNBeforeWrite.Checked = value;
            }
        }

        public bool SendNewSerialNumberToServer
        {
            get
            {
                return m_SendNewSN;
            }

            set
            {
                m_SendNewSN = value;
                chkSendNewSN.Checked = value;
            }
        }

        public bool SendUpdateInfoToServer
        {
            get
            {
                return m_SendUpdateInfo;
            }

            set
            {
                m_SendUpdateInfo = value;
                chkSendUpdate.Checked = value;
            }
        }

        public bool SendNonVolitleLogsToServer
        {
            get
            {
                return m_SendNVLog;
            }
            set
            {
                m_SendNVLog = value;
                chkSendNVLog.Checked = value;
            }
        }

        public clsSettings.UpdateModeType UpdateBootloader
        {
            get
            {
                return m_UpdateBootloader;
            }

            set
            {
                m_UpdateBootloader = value;
                // The enum's integer value is used directly as the item index, so its numbering
                // must follow the item order Disable, Prompt, Automatic (0 to 2); a value outside
                // that range makes SelectedIndex throw.
                cmboMode.SelectedIndex = (int)value;
            }
        }

        public String ServerUrl
        {
            get
            {
                return m_ServerUrl;
            }

            set
            {
                m_ServerUrl = value;
                txtServerUrl.Text = value;
            }
        }

        public int ServerPort
        {
            get
            {
                return m_ServerPort;
            }

            set
            {
                m_ServerPort = value;
                // The port is shown as decimal text, and btnOk_Click parses that text back into
                // the field.
                txtServerPort.Text = value.ToString();
            }
        }

        public bool UpdateSettingsWithParameters
        {
            get
            {
                return m_UpdateSettings;
            }

            set
            {
                m_UpdateSettings = value;
                // Ticking the box raises chkProgSettingsToo_CheckedChanged, which decides whether
                // the file box and Browse button are visible.
                chkProgSettingsToo.Checked = value;
            }
        }

        public String SettingsPath
        {
            get
            {
                return m_SettingsPath;
            }

            set
            {
                m_SettingsPath = value;
                txtSettingsFile.Text = value;
            }
        }

        /// <summary>
        /// Overloaded Constructor that allows the defaults to be set at the form creation
        /// </summary>
        public frmAdvancedSettings(String FirmwareVersion, clsSettings.DefaultParamters Params, bool CheckSN, bool SendNewSN, bool SendUpdateInfo, clsSettings.UpdateModeType UpdateBootloader, String ServerUrl,int ServerPort,bool UseDefSettings,bool SendNVLogs,String DefSettingsFilepath)
        {
            // Must run first because every assignment below writes to a control that it creates.
            InitializeComponent();
            m_Params = Params;
            // Selecting rdoIfNotProg here fires its handler before the check box is assigned; the
            // check box assignment further down then raises its own handler, which corrects the
            // file box and Browse visibility.
            if (m_Params == clsSettings.DefaultParamters.DontProgram)
                rdoNoProg.Checked = true;
            else
                rdoIfNotProg.Checked = true;

            m_FirmwareVersionName = FirmwareVersion;
            // The selection sticks only when the name matches an item; for example "Beta" selects
            // the second item, while a name outside Release, Beta and Alpha leaves the comparison
            // unequal, so it is appended as a new item and then selected.
            cmboFWVersion.SelectedItem = FirmwareVersion;
            if (FirmwareVersion.CompareTo(cmboFWVersion.SelectedItem) != 0)
            {
                cmboFWVersion.Items.Add(FirmwareVersion);
                cmboFWVersion.SelectedItem = FirmwareVersion;
            }

            m_CheckSN = CheckSN;
            chkCheckSNBeforeWrite.Checked = CheckSN;

            m_SendNewSN = SendNewSN;
            chkSendNewSN.Checked = SendNewSN;

            m_SendUpdateInfo = SendUpdateInfo;
            chkSendUpdate.Checked = SendUpdateInfo;

            m_UpdateBootloader = UpdateBootloader;
            // Same index mapping as the UpdateBootloader setter, so the same 0 to 2 range applies.
            cmboMode.SelectedIndex = (int)m_UpdateBootloader;

            m_ServerUrl = ServerUrl;
            txtServerUrl.Text = ServerUrl;

            m_SendNVLog = SendNVLogs;
            chkSendNVLog.Checked = SendNVLogs;

            m_ServerPort = ServerPort;
            txtServerPort.Text = ServerPort.ToString();

            m_UpdateSettings = UseDefSettings;
            chkProgSettingsToo.Checked = UseDefSettings;

            m_SettingsPath = DefSettingsFilepath;
            txtSettingsFile.Text = DefSettingsFilepath;

        }

        /// <summary>
        /// Default constructor
        /// </summary>
        public frmAdvancedSettings()
        {
            // Leaves every field at its default (null strings, 0, false) and the controls at their
            // designer values, so getters return those defaults until a setter runs or Ok is
            // clicked.
            InitializeComponent();
        }

        /// <summary>
        /// Executes when the Ok button is clicked in advanced settings form
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // With rdoNoProg the settings update is forced off whatever the check box shows, and
            // m_SettingsPath keeps its earlier value.
            if (rdoNoProg.Checked)
            {
                m_Params = clsSettings.DefaultParamters.DontProgram;
                m_UpdateSettings = false;
            }
            else
            {
                m_Params = clsSettings.DefaultParamters.ProgramIfNotProgrammed;
                // An empty path turns the update off even if the box is ticked, while a non-empty
                // path is stored even when the box is unchecked.
                if (txtSettingsFile.Text.Length == 0)
                {
                    m_SettingsPath = "";
                    m_UpdateSettings = false;
                }
                else
                {
                    m_UpdateSettings = chkProgSettingsToo.Checked;
                    m_SettingsPath = txtSettingsFile.Text;
                }
            }

            m_FirmwareVersionName = cmboFWVersion.Text;
            m_CheckSN = chkCheckSNBeforeWrite.Checked;
            m_SendNewSN = chkSendNewSN.Checked;
            m_SendUpdateInfo = chkSendUpdate.Checked;
            m_SendNVLog = chkSendNVLog.Checked;
            // The selected index becomes the enum value, mirroring the cast in the setter.
            m_UpdateBootloader = (clsSettings.UpdateModeType)cmboMode.SelectedIndex;
            m_ServerUrl = txtServerUrl.Text;
            // If the text is not a valid Int32, for example "80a", an empty box or a number above
            // 2147483647, the exception is swallowed and m_ServerPort keeps its previous value.
            try
            {
                m_ServerPort = Convert.ToInt32(txtServerPort.Text);
            }
            catch (Exception)
            { 
            }
            // ShowDialog then returns OK, telling the caller the properties now hold the user's
            // choices.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Executes when the Cancel button is clicked on advanced settings form
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The fields are untouched, so after Cancel the getters still return the values given
            // at construction or through setters.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        /// <summary>
        /// Executes when the radio button index is changed
        /// </summary>
        private void rdoIfNotProg_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on both check and uncheck because the two radio buttons share groupBox1; the
            // file box and Browse button follow the check box, so they appear only when both
            // options are on.
            if (rdoIfNotProg.Checked)
            {
                grpBoxSettings.Visible = true;
                chkProgSettingsToo.Visible = true;
                if (chkProgSettingsToo.Checked)
                {
                    this.txtSettingsFile.Visible = true;
                    this.btnBrowse.Visible = true;
                }
                else
                {
                    this.txtSettingsFile.Visible = false;
                    this.btnBrowse.Visible = false;
                    
                }
            }
            else
            {
                grpBoxSettings.Visible = false;
                chkProgSettingsToo.Visible = false;
                this.txtSettingsFile.Visible = false;
                this.btnBrowse.Visible = false;
            }
        }


        /// <summary>
        /// Executes when the check box of "UpdateParameters at the same time" is changed
        /// </summary>
        private void chkProgSettingsToo_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs while grpBoxSettings is hidden; the children's Visible flags are set but
            // stay unseen until the group itself is shown.
            if (chkProgSettingsToo.Checked)
            {
                this.txtSettingsFile.Visible = true;
                this.btnBrowse.Visible = true;
            }
            else
            {
                this.txtSettingsFile.Visible = false;
                this.btnBrowse.Visible = false;
            }
        }

        /// <summary>
        /// Fires on a Browse button click, displays a search box for our settings file
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The path text changes only when the user confirms a file; cancelling the file dialog
            // leaves the earlier text in place.
            if (openSettingsFile.ShowDialog() == DialogResult.OK)
            {
                txtSettingsFile.Text = openSettingsFile.FileName;
               
            }
             openSettingsFile.Dispose();
        }
    }
}
