/*
 * Holds the dock application's configuration as public fields with built-in defaults, and moves
 * them to and from the generated Properties.Settings.Default store. LoadSettings reloads the store
 * and copies every stored value over the fields. SaveSettings copies the fields back and persists
 * them. Enum fields are stored as ints, so both directions cast them, and several fields are
 * stored under setting names that differ from the field names. Both methods swallow any exception,
 * so callers get no signal of failure.
 */
using System;

namespace DockMan
{
    public class clsSettings
    {
        /// <summary>
        /// Stored in settings as its int value by declaration order: NoUpdate 0, UpdateWithPrompt
        /// 1, AlwaysUpdate 2.
        /// </summary>
        public enum UpdateModeType
        {
            NoUpdate,
            UpdateWithPrompt,
            AlwaysUpdate
        }
        /// <summary>
        /// Stored as an int like UpdateModeType: DontProgram 0, ProgramIfNotProgrammed 1.
        /// </summary>
        public enum DefaultParamters
        {
            DontProgram,
            ProgramIfNotProgrammed
        }

        public UpdateModeType FirmwareUpdateMode = UpdateModeType.AlwaysUpdate;
        /// <summary>
        /// With no initializer this starts as NoUpdate, the enum's zero value, until LoadSettings
        /// assigns it.
        /// </summary>
        public UpdateModeType BootloaderUpdateMode;
        public bool SoundComplete = false;
        public string SoundFile = "Alarm.wav";
        public bool AutoStart;
        public bool StartMinimized;
        public bool HideWhenMinimized;
        public int MinBetweenRechecks = 48;
        public bool CheckSNExists = true;
        public bool SendNewSerialNum = true;
        public bool SendNVLog = true;
        public string FirmwareVersionName = "release";
        public string ServerUrl = "dockserver.example";
        public int ServerPort = 443;
        /// <summary>
        /// Starts as DontProgram, the zero value, until LoadSettings assigns it.
        /// </summary>
        public DefaultParamters DeviceParameters;
        public bool UpdateDefaultSettings;
        public string DefaultSettingsFilePath;
        public bool SendUpdateInfo;
        public bool AllowPrinting = false;
        public bool SerialPrinting = false;
        public string PrinterName = "";
        public string UrlForUpdates = "http://updates.example/";

        public clsSettings()
    	{
    	}

        /// <summary>
        /// Reload drops unsaved in-memory changes in the store, so the values read are the
        /// persisted ones. If any step throws partway, fields already assigned keep their new
        /// values and the rest keep what they had, with no error reported.
        /// </summary>
        public void LoadSettings()
        {
            try
            {
                Properties.Settings.Default.Reload();
                // The int is cast without range checking, so a stored value such as 5 yields an
                // UpdateModeType outside the three named members.
                FirmwareUpdateMode = (UpdateModeType)Properties.Settings.Default.FirmwareUpdateMode;
                BootloaderUpdateMode = (UpdateModeType)Properties.Settings.Default.BootloaderUpdateMode;
                SoundComplete = Properties.Settings.Default.SoundComplete;
                SoundFile = Properties.Settings.Default.SoundFile;
                AutoStart = Properties.Settings.Default.AutoStart;
                StartMinimized = Properties.Settings.Default.StartMinimized;
                HideWhenMinimized = Properties.Settings.Default.HideWhenMinimized;
                MinBetweenRechecks = Properties.Settings.Default.MinBetweenRechecks;
                FirmwareVersionName = Properties.Settings.Default.FirmwareVersionName;
                DeviceParameters = (DefaultParamters)Properties.Settings.Default.DeviceParameters;
                // Field and setting names differ here and below: UpdateDefaultSettings maps to
                // UseDefaultSettingsFile, SendNVLog to SendNVLogToServer, ServerUrl to Url and
                // ServerPort to Port. SaveSettings must keep the same pairs.
                UpdateDefaultSettings = Properties.Settings.Default.UseDefaultSettingsFile;
                DefaultSettingsFilePath = Properties.Settings.Default.DefaultSettingsFilePath;
                CheckSNExists = Properties.Settings.Default.CheckSNExists;
                SendNewSerialNum = Properties.Settings.Default.SendNewSerialNum;
                SendUpdateInfo = Properties.Settings.Default.SendUpdateInfo;
                SendNVLog = Properties.Settings.Default.SendNVLogToServer;
                ServerUrl = Properties.Settings.Default.Url;
                ServerPort = Properties.Settings.Default.Port;
                AllowPrinting = Properties.Settings.Default.AllowPrinting;
                SerialPrinting = Properties.Settings.Default.SerialPrinting;
                PrinterName = Properties.Settings.Default.PrinterName;
                UrlForUpdates = Properties.Settings.Default.UrlForUpdates;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// All fields are copied into the in-memory store before the single Save call. An exception
        /// from Save is swallowed, so the values then exist only in memory.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                Properties.Settings.Default.FirmwareUpdateMode = (int)FirmwareUpdateMode;
                Properties.Settings.Default.BootloaderUpdateMode = (int)BootloaderUpdateMode;
                Properties.Settings.Default.SoundComplete = SoundComplete;
                Properties.Settings.Default.SoundFile = SoundFile;
                Properties.Settings.Default.AutoStart = AutoStart;
                Properties.Settings.Default.StartMinimized = StartMinimized;
                Properties.Settings.Default.HideWhenMinimized = HideWhenMinimized;
                Properties.Settings.Default.MinBetweenRechecks = MinBetweenRechecks;
                Properties.Settings.Default.FirmwareVersionName = FirmwareVersionName;
                Properties.Settings.Default.DeviceParameters = (int)DeviceParameters;
                Properties.Settings.Default.UseDefaultSettingsFile = UpdateDefaultSettings;
                Properties.Settings.Default.DefaultSettingsFilePath = DefaultSettingsFilePath;
                Properties.Settings.Default.CheckSNExists = CheckSNExists;
                Properties.Settings.Default.SendNewSerialNum = SendNewSerialNum;
                Properties.Settings.Default.SendUpdateInfo = SendUpdateInfo;
                Properties.Settings.Default.SendNVLogToServer = SendNVLog;
                Properties.Settings.Default.Url = ServerUrl;
                Properties.Settings.Default.Port = ServerPort;
                Properties.Settings.Default.AllowPrinting = AllowPrinting;
                Properties.Settings.Default.SerialPrinting = SerialPrinting;
                Properties.Settings.Default.PrinterName = PrinterName;
                Properties.Settings.Default.UrlForUpdates = UrlForUpdates;

                // Persists the store; without this call the assignments above last only for the
                // running process.
                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {
            }
        }
    }
}
