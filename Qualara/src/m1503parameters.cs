using System;
using System.Runtime.InteropServices;

namespace Qualara
{
    namespace M1503Parameters
    {
        /// <summary>
        /// These values match the ids in m1503.File, and also add FALSE_ESN_CFG and EXTENDED_CFG2.
        /// </summary>
        public enum M1503Files
        {
            BOOTLOADER      = 0x1001,
            FIRMWARE        = 0x2001,
            FALSE_ESN_CFG   = 0x3000,
            ESN_CFG         = 0x3001,
            HW_CFG          = 0x3003,
            ACTIVITY_LOG    = 0x4001,
            NV_LOG          = 0x4002,
            CORE_CFG        = 0x4010,
            EXTENDED_CFG    = 0x4011,
            FACTORY_CFG     = 0x4012,
            EXTENDED_CFG2   = 0x4013,
            SPL_CFG         = 0x4020,
            SETTINGS        = 0x4100
        }

        // start alert specific
        public enum CodePlugMode
        {
            Mode_NFPA = 0,
            Mode_HL7,
            Reserved2,
            Reserved3,
            Reserved4,
            Reserved5,
            Reserved6,
            Reserved7
        }

        /// <summary>
        /// Bits 0x10 to 0x40 and 0x2000 to 0xF0000 have no names in this enum.
        /// </summary>
        [Flags]
        public enum CodePlugFlags
        {
            None                = 0,
            LockAll             = 0x00000001,                           // all settings locked.
            LockPerAlert        = 0x00000002,                           // per-alert settings locked
            LockISAlerts        = 0x00000004,                           // unsolicited alert settings locked
            EnableStealth       = 0x00000008,                           // enable 'Stealth' mode
            AllowPopup2         = 0x00000080,                           // when using popup alert method, allow both acknowledgements and screen auto-dismissal timeouts
            LockDefaultAlert    = 0x00000100,                           // default-alert setting locked
            LockDateTime        = 0x00000200,                           // date/time settings locked
            LockAlarm1          = 0x00000400,                           // lock Alarm #1
            LockAlarm2          = 0x00000800,                           // lock Alarm #2
            LockPowerOff        = 0x00001000,                           // lock the ability to power off manually
            EnableSoundOnTx     = 0x00100000,                           // enable UI click for each button press
            DisableStatusing    = 0x00200000,                           // disable event queue and emitting device status
            Vib1stEachRepeat    = 0x00400000,                           // Vibrate on First Rx of any alert
            EnablePanicButton   = 0x00800000                            // Enable Quick Action Button
        }

        public enum AlertUi
        {
            None = 0,               // no screen until next time display state change
            Popup = 1,              // new reqs. render popup window
            Popup2 = 2,             // nfpa reqs. render popup window
            Popup3 = 3              // new reqs. + popup window, full screen only
        }

        public enum FolderSortMode
        {
            None = 0, 
            Newest = 1, 
            NewestUnread = 2
        }

        /// <summary>
        /// Each bit picks a faster part, so several flags can be set together.
        /// </summary>
        [Flags]
        public enum HardwareFlags
        {
            None        = 0,
            FastRAM     = 0x00000001,                   // 33.333MHz RAM technology
            FastFlash   = 0x00000002                    // 75MHz FLASH technology
        }

        [Flags]
        public enum SpidFlags
        {
            None = 0x0000,
            Zod  = 0x0004
        }

        public enum SetAlertMode
        {
	        Normal = 0,
	        Vibrate = 1,
	        Silent = 2,
	        Stealth = 3
        }

        public enum MsgUpdateAlert
        {
            Silent = 0,
            Chirp = 1,
            Normal = 2  
        }

        /// <summary>
        /// Values go up to 4, which needs more than the two bits noted on the enum line.
        /// </summary>
        public enum MsgListType     // == 2 bits
        {
            From = 0,
            Subject = 1,
            Body = 2,
            Auto = 3,
            BodyOnly = 4
        }

        /// <summary>
        /// Bits 0 to 6 are weekdays from Sunday to Saturday, so Mon|Wed|Fri is 0x2A; Enabled is the
        /// high bit, 0x8000.
        /// </summary>
        [Flags]
        public enum AlarmFlags
        {
            None = 0x0000,
            Sun = 0x0001,
            Mon = 0x0002,
            Tue = 0x0004,
            Wed = 0x0008,
            Thu = 0x0010,
            Fri = 0x0020,
            Sat = 0x0040,
            VibrateFirst  =0x0080,
            Enabled = 0x8000
        }

        public enum SnzInterval
        {
            OneMin = 0,
            FiveMin = 1,
            TenMin = 2,
            FifteenMin = 3,
            ThirtyMin = 4
        }

        public enum RemInterval			// REM_INTERVAL_VAL
        {
            OneMin = 0,
            FiveMin = 1,
            TenMin = 2,
            FifteenMin = 3,
            ThirtyMin = 4
        }

        public enum RemAction
        {
            Off = 0,
            Vibrate = 1,
            Low = 2,
            Medium = 3,
            High = 4
        }

        [Flags]
        public enum SettingsFlags
        {
            None = 0,
            UserRL          = 0x00000001,			// 1
            StatusLED       = 0x00000002,			// 2

            NetworkTimeOLD  = 0x00000004,			// 4
            NetworkTZ       = 0x00000008,			// 8
            
            FolderSortOLD   = 0x00000010,			// 16
            
            Time12H         = 0x00000020,			// 32
            TimeMMDD        = 0x00000040,			// 64

            KeyClick        = 0x00000080,			// 128

            DaylightSavings = 0x00000100,			// 256

            MsgFontLarge    = 0x00000200,			// 512
            BedsideMode     = 0x00000400,			// 1024
            
            QuietTime       = 0x00000800,			// 2048

            InhibitChgLED   = 0x00001000		    // 4096
        }

        /// <summary>
        /// Laid out sequentially with the default packing, so padding can follow the bytes before
        /// Flags and MusicID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [Serializable]
        public struct AlarmInfo
        {
            public byte Hour;
            public byte Minute;
            public AlarmFlags Flags;
            public int MusicID;				//musc_id_t;

            public byte FreeVolume;			//volm_t;
            public byte DockVolume;			//volm_t;
        }

        public enum NVLogType
        {
            Blank = 0,
            s1c33Coredump = 16,
            Text = 17
        };

        /* reflex2.3 blocks of 16 bytes */
        public struct NVLogEntry
        {
            public NVLogType Type;
            public DateTime Timestamp;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public string Entry;
        }

        public enum SetHeadMode
        {
            Top = 0,
            Bottom = 1,
            TopFull = 2,
            BottomFull = 3,
            TopBotFull = 4
        }

        /// <summary>
        /// Laid out sequentially with the default packing; this affects the struct's size when it
        /// is marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [Serializable]
        public struct AlertSettings
        {
            public int MusicID;
            public int MusicID_Dock;

            public byte DockVolume;
            public byte DockRepeat;
            public byte FreeVolume;
            public byte FreeRepeat;

            public bool DockReminder;		//bool_t; 			/*For Annunciator*/
            public bool FreeReminder;		//bool_t; 			/*For Annunciator*/

            public AlertUi Ui;				// ui_mode; 			/* The User Interface type to use */

            public bool LED;				//bool_t; 			/* If true, enable LED emit */

            // added for sir20670
            public bool SerialOut;		    //bool_t;           /* If true, enable serial port */
            public bool Closure;		    //bool_t;           /* If true, enable closure circuit /* */
            public bool VibrateFirst;       //bool_t;           /* If true, vibrate on first occurence of alert SIR 34540 */
        };
        // end alert specific

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct FolderSettings
        { 
            public bool UseGlobalAlert;
            public bool ObeyQuietTime;
            public MsgListType FolderView;       // The folder list view type

            public MsgUpdateAlert UpdateAlert;
        };

        [Flags]
        public enum GslFlags
        {
            None = 0,
            Msi     = 0x00000001,									// MSI symbols not sent
            TenKhz	= 0x00000002,									// 10 Khz only mode
            QS      = 0x00000004,									// Interrupt frames not sent
        };

        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [Serializable]
        public struct GslType
        {
            public long freq;
            public int index;		// u16; // not ushort?
            public int spacing;		// delay_t;
            public GslFlags flags;
        };

        [Flags]
        public enum AddrFlags
        {
            None            = 0,
            RspEnabled      = 0x0001,
            AlertLocked     = 0x0002,
            AlertLockDefault= 0x0004
        }

        /// <summary>
        /// Packed to 1 byte, and it nests FolderSettings plus two AlertSettings.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct AlertInfo
        {
            public int Addess;
            public FolderSettings FolderParameters;
            public AlertSettings Priority;
            public AlertSettings Normal;
        }

        /// <summary>
        /// Holds a string reference, so it is not one fixed-size block of bytes when marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        [Serializable]
        public struct AddrType
        {
            public int index;       // ushort => int
            public string name;     // const char *
            public long addr;       // AddrInt64 => ((long)) windows uint64

            public AddrFlags flag;  // addr_FlagsType

            public AlertInfo Alerting;
        }

    
        public enum SpidType
        {
            /// <summary>
            /// The numeric order of these values must match the device firmware, so keep members in
            /// this order and add none in between.
            /// </summary>
            Primary,        // Note: Order must be consistent with core FW
            Ancillary,
            Seudo
        }
        
        /// <summary>
        /// index and SType are used only in transfer and are not stored in the dataset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct Spid
        {
            public int spid;
            public int zoneid;
            public SpidFlags flag;
            public int index;	// only used in transfer. Not stored in dataset. (NOT SET)
            public SpidType SType;		// only used in transfer. Not stored in dataset. (NOT SET)
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
        [Serializable]
        public struct EncryptionKeyType
        {
            public int KeyIndex;
            /// <summary>
            /// The array must hold exactly 16 bytes when the struct is marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst=16)]
            public byte[] KeyValue;
        }
    }
}
