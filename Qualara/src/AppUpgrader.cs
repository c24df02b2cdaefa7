using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;

namespace Qualara
{
    public class AppUpgrader
    {
        const String CHECK_APP_VER_SCRIPT = "getVersionInfo.asp";
        const String DOWNLOAD_EXE_FOLDER = "Install/";
        const String DOWNLOAD_NEW_EXE = "setup.exe";

        Boolean m_FileReady;                    // For cleaning up and initialization of new installation
        String m_UrlToSearch = "http://updates.example/";
        String m_AppFolder = "M1503DockManager/";
        String m_PathToSaveFiles;               // Where do we put the downloads
        UpgradeFileInfo m_CurVersion;           // This version information
        WebClient m_WebRetrieval;               // Internet access

        // Create AppUpgrader object
        public AppUpgrader(String AppFolder)
        {
            // Initialize elements
            m_FileReady = false;
            m_CurVersion = new UpgradeFileInfo(Application.ProductVersion.ToString());
            m_WebRetrieval = new WebClient();

            // Always save all results under the users space in appdata/roaming
            m_PathToSaveFiles = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // Last element in the url must end with a '/'
            if (AppFolder[AppFolder.Length - 1] != '/')
            {
                m_AppFolder = AppFolder + "/";
            }
            else
            {
                m_AppFolder = AppFolder;
            }

            // Last element in the directory path must end with a '\'
            if (m_PathToSaveFiles[m_PathToSaveFiles.Length - 1] != '\\')
            {
                // Joins the folder with a backslash but keeps its trailing '/', so "Foo" gives
                // "<ApplicationData>\Foo/" as the save path.
                m_PathToSaveFiles = m_PathToSaveFiles + "\\" + m_AppFolder;
            }
            else
            {
                m_PathToSaveFiles = m_PathToSaveFiles + m_AppFolder;
            }
        }

        // URL prefix to check and find new upgrades
        // The base folder holds general info, the application folder stores all default files
        public string UrlForUpdates
        {
            get { return m_UrlToSearch; }
            set
            {
                // Null or empty also drops the WebClient, so DownloadNewUpgrade then returns false
                // and CheckForUpgrade fails into its catch and returns false.
                if (value == null || value.Length == 0)
                {
                    m_UrlToSearch = null;
                    m_WebRetrieval = null;
                }
                else
                {
                    m_UrlToSearch = value;
                    m_WebRetrieval = new WebClient();
                }
            }
        }

        // The folder under the main website server (ex: M1503DockManger/)
        public string AppFolderForUpdates
        {
            get { return m_AppFolder; }
            set
            {
                // Stored as given, with no '/' appended and no change to PathToSaveFiles, so the
                // caller must supply the trailing '/' the URLs rely on.
                if (value == null || value.Length == 0)
                {
                    m_AppFolder = null;
                }
                else
                {
                    m_AppFolder = value;
                }
            }
        }

        // The downloaded contents will be placed in a local folder, this folder is for saving/unzipping the downloads
        public string PathToSaveFiles
        {
            get { return m_PathToSaveFiles; }
            set
            {
                if (value == null || value.Length == 0)
                {
                    m_PathToSaveFiles = null;
                }
                else
                {
                    m_PathToSaveFiles = value;
                }
            }
        }

        // Used by the calling app, this routine will look on the server for any new upgrades
        // Pass true to suppress the error message box
        public Boolean CheckForUpgrade(Boolean Silent)
        {
            String ServerInfo;              // For reading the data from the asp script
            UpgradeFileInfo NewVersion;     // For testing the required upgrade version
            
            try
            {
                // Read the version line returned by the script
                Stream ServerPointer = m_WebRetrieval.OpenRead(m_UrlToSearch + m_AppFolder + CHECK_APP_VER_SCRIPT);
                StreamReader VersionReader = new StreamReader(ServerPointer);
                ServerInfo = VersionReader.ReadLine();
                ServerPointer.Close();

                // Store the data in the UpgradeFileInfo class
                NewVersion = new UpgradeFileInfo();
                NewVersion.SetVersionInfo(ServerInfo);
            }
            catch (Exception UrlException)
            {
                // Pop up a message indicating there was a nother problem
                // Do not pop up the message box if silent is true
                if (!Silent)
                {
                    String MsgBoxText;
                    MsgBoxText = "Warning unable to detect any files, please verify the URL and try again";
                    MsgBoxText += "\n\nReceived Exception:\n";
                    MsgBoxText += UrlException.ToString();
                    MessageBox.Show(MsgBoxText, "Improper URL", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Failed, don't update
                return false;
            }

            // Compare them, see if this version is older than what is available
            if (m_CurVersion < NewVersion)
            {
                return true;
            }

            return false;
        }

        // Pulls the target file
        public Boolean DownloadNewUpgrade(Boolean Silent)
        {
            frmWaitDownload FileTransfer = null;

            // Quick error check
            if (m_UrlToSearch == null || m_UrlToSearch.Length == 0
                || m_WebRetrieval == null
                || m_PathToSaveFiles == null || m_PathToSaveFiles.Length == 0)
            {
                return false;
            }

            // Activate the dialog box before attempting to transfer files
            if (!Silent)
            {
                FileTransfer = new frmWaitDownload();
                FileTransfer.Show();
            }

            try
            {
                // Download the data as a blob to move it into the proper folder
                Byte[] DownloadFile = m_WebRetrieval.DownloadData(m_UrlToSearch + m_AppFolder + DOWNLOAD_EXE_FOLDER + DOWNLOAD_NEW_EXE);

                // Look and see if the folder exists
                if (!Directory.Exists(m_PathToSaveFiles))
                {
                    Directory.CreateDirectory(m_PathToSaveFiles);
                }

                // Write the content into the appropriate file and in the new directory
                String AppNewFile = m_PathToSaveFiles + "\\" + DOWNLOAD_NEW_EXE;
                // FileMode.Create overwrites any setup.exe left by an earlier download.
                Stream AppInstallFile = new FileStream(AppNewFile, FileMode.Create, FileAccess.Write);

                // Store to disk and move on
                AppInstallFile.Write(DownloadFile, 0, DownloadFile.Length);
                AppInstallFile.Close();
                // Set only after a complete write, so ExecuteUpgrade runs nothing after a failed
                // or partial download.
                m_FileReady = true;
            }
            catch (Exception UrlException)
            {
                // Shut down before popping up
                if (FileTransfer != null)
                {
                    FileTransfer.Hide();
                    FileTransfer = null;
                }

                // Pop up a message indicating there was a nother problem
                String MsgBoxText;
                MsgBoxText = "Warning unable to download the new Setup files, please Verify the URL and try again";
                MsgBoxText += "\n\nReceived Exception:\n";
                MsgBoxText += UrlException.ToString();
                // This message box is shown even when Silent is true.
                MessageBox.Show(MsgBoxText, "Download Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The wait dialog exists only when not silent, so it is hidden on success here.
            if (!Silent && FileTransfer != null)
            {
                FileTransfer.Hide();
                FileTransfer = null;
            }
            return true;
        }

        // Run the installation program
        public Boolean ExecuteUpgrade()
        {
            // File needs to previously have been downloaded
            if (!m_FileReady)
            {
                return false;
            }

            Process NewFileInstaller = new Process();
            NewFileInstaller.EnableRaisingEvents = true;
            NewFileInstaller.StartInfo.FileName = m_PathToSaveFiles + "\\" + DOWNLOAD_NEW_EXE;
            NewFileInstaller.StartInfo.Arguments = "";

            try
            {
                NewFileInstaller.Start();
                // Keeps this app's message loop running until the installer reports Responding; it
                // does not wait for the installer to exit.
                while (!NewFileInstaller.Responding)
                {
                    Application.DoEvents();
                }
            }
            catch (Exception CautionMsg)
            {
                if (NewFileInstaller != null)
                {
                    NewFileInstaller.Dispose();
                    NewFileInstaller = null;
                }

                // Pop up a message indicating there was a nother problem
                String MsgBoxText;
                MsgBoxText = "Warning unable to execute the new Setup application, please verify everything and try again";
                MsgBoxText += "\n\nReceived Exception:\n";
                MsgBoxText += CautionMsg.ToString();
                MessageBox.Show(MsgBoxText, "Download Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // True means the installer was started, not that the upgrade finished.
            return true;
        }
    }
}
