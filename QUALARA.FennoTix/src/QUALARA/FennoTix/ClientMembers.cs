/*
 * Holds the state every DorterenClient shares and the constructors of the six concrete clients.
 * Each concrete constructor forwards the login, module and transport to the base constructor. That
 * constructor copies the host, id and password into native ANSI buffers, creates the connection
 * event sink, creates the native client around that sink and then configures it with the three
 * buffers. The MsgI, Ssi and Sdi constructors then call AttachClientEvent, which needs m_Proxy to
 * be set; C# runs the base constructor first, so it is. The event-args and alarm classes only
 * store what their internal constructors receive.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace QUALARA.FennoTix
{
    /// <summary>
    /// The members the client files use but do not declare: the native proxy and event sinks, the
    /// login buffers, the constructors in the form their callers use and the nested delegates.
    /// </summary>
    public abstract partial class DorterenClient
    {
        /// <summary>
        /// Connection handlers all take this shape: a sender and a ConnectionEventArgs, whose only
        /// field here is the long m_ResultCode.
        /// </summary>
        public delegate void ConnectFailEventHandler(object sender, ConnectionEventArgs e);
        public delegate void DisconnectEventHandler(object sender, ConnectionEventArgs e);
        public delegate void DisconnectFailEventHandler(object sender, ConnectionEventArgs e);

        /// <summary>
        /// Client calls such as GetGroup, GetDevice, GetFile and PutFile test this first and throw
        /// ObjectDisposedException when it is true.
        /// </summary>
        protected bool m_Disposed;
        /// <summary>
        /// The native client from NewTriClient; derived clients cast it to their own native type,
        /// such as CDpiClient* or CSsiClient*, for each Module1 call.
        /// </summary>
        internal unsafe void* m_Proxy;
        internal unsafe ClientEvent* m_ConnEvent;
        /// <summary>
        /// Stays null unless AttachClientEvent runs, so Sqi, Bdi and Dpi clients have no second
        /// sink.
        /// </summary>
        internal unsafe ClientEvent* m_ClientEvent;
        /// <summary>
        /// Unmanaged buffers from Marshal.StringToHGlobalAnsi, which the garbage collector never
        /// frees; these are the pointers ConfigureClient receives.
        /// </summary>
        private unsafe sbyte* m_strHost;
        private unsafe sbyte* m_strId;
        private unsafe sbyte* m_strPass;
        private string m_HostName;

        /// <summary>
        /// Stores the login in HGlobal ANSI buffers (Dispose frees them), creates the connection
        /// event sink and the native client and hands it the host, id and password.
        /// </summary>
        protected unsafe DorterenClient(string host, string id, string password, ModuleType module, TransportType transport)
        {
            m_HostName = host;
            // Marshal.StringToHGlobalAnsi writes a null-terminated ANSI copy, and a null host, id
            // or password gives a null pointer.
            m_strHost = (sbyte*)Marshal.StringToHGlobalAnsi(host).ToPointer();
            m_strId = (sbyte*)Marshal.StringToHGlobalAnsi(id).ToPointer();
            m_strPass = (sbyte*)Marshal.StringToHGlobalAnsi(password).ToPointer();
            // The sink must exist first because NewTriClient takes it as an argument.
            m_ConnEvent = Module1.NewClientEvent(this);
            m_Proxy = Module1.NewTriClient(module, transport, m_ConnEvent);
            // Configuration comes last, once m_Proxy holds the native client; m_Proxy is cast to
            // CTriClient*, the type ConfigureClient takes.
            Module1.ConfigureClient((CTriClient*)m_Proxy, m_strHost, m_strId, m_strPass);
        }

        /// <summary>Ssi, Sdi and MsgI clients also receive service events through a second sink.</summary>
        internal unsafe void AttachClientEvent()
        {
            // A second sink, apart from m_ConnEvent, made for this same client and then registered
            // on the native client.
            m_ClientEvent = Module1.NewClientEvent(this);
            Module1.SetClientEvent((CTriClient*)m_Proxy, m_ClientEvent);
        }

        public partial class ConnectionEventArgs
        {
            private long m_ResultCode;
        }
    }

    public partial class SqiClient
    {
        /// <summary>
        /// Passes everything to the base constructor and attaches no service sink, so m_ClientEvent
        /// stays null; BdiClient and DpiClient do the same.
        /// </summary>
        public SqiClient(string host, string id, string password, ModuleType module, TransportType transport)
            : base(host, id, password, module, transport) { }
    }

    public partial class BdiClient
    {
        public BdiClient(string host, string id, string password, ModuleType module, TransportType transport)
            : base(host, id, password, module, transport) { }
    }

    public partial class DpiClient
    {
        public DpiClient(string host, string id, string password, ModuleType module, TransportType transport)
            : base(host, id, password, module, transport) { }
    }

    public partial class MsgIClient
    {
        public MsgIClient(string host, string id, string password, ModuleType module, TransportType transport)
            : base(host, id, password, module, transport)
        {
            // Runs after the base constructor, when m_Proxy already holds the native client that
            // SetClientEvent needs.
            AttachClientEvent();
        }
    }

    public partial class SsiClient
    {
        /// <summary>
        /// Signatures of the Ssi service events; each handler gets the matching args class below.
        /// </summary>
        public delegate void FileEventHandler(object sender, FileEventArgs e);
        public delegate void ModuleEventHandler(object sender, ModuleEventArgs e);
        public delegate void AlarmEventHandler(object sender, AlarmEventArgs e);
        public delegate void SystemBackupEventHandler(object sender, SystemBackupEventArgs e);
        public delegate void SystemRestoreEventHandler(object sender, SystemRestoreEventArgs e);

        public SsiClient(string host, string id, string password, ModuleType module, TransportType transport)
            : base(host, id, password, module, transport)
        {
            AttachClientEvent();
        }

        public partial class FileEventArgs
        {
            private string m_FileName;
            private SsiFileAction m_Action;
            private long m_DataVersion;

            /// <summary>
            /// Stores the file name, action and data version as given, with no check on them.
            /// </summary>
            internal FileEventArgs(string fileName, SsiFileAction action, long dataVersion)
            {
                m_FileName = fileName;
                m_Action = action;
                m_DataVersion = dataVersion;
            }
        }

        public partial class ModuleEventArgs
        {
            private long m_Key;
            private SsiModState m_State;
        }

        public partial class AlarmEventArgs
        {
            private SsiAlarmData[] m_Alarms;

            /// <summary>
            /// Keeps the caller's array reference rather than a copy, so later changes to that
            /// array show through.
            /// </summary>
            internal AlarmEventArgs(SsiAlarmData[] alarms)
            {
                m_Alarms = alarms;
            }
        }

        public partial class SystemBackupEventArgs
        {
            private long m_ResultCode;
        }

        public partial class SystemRestoreEventArgs
        {
            private long m_ResultCode;
        }
    }

    public partial class SdiClient
    {
        public delegate void UpdateListEventHandler(object sender, UpdateListEventArgs e);
        public delegate void PageCloseEventHandler(object sender, PageCloseEventArgs e);
        public delegate void MsgListEventHandler(object sender, MsgListEventArgs e);
        public delegate void FileCloseEventHandler(object sender, FileCloseEventArgs e);

        private List<long> m_PageSubList = new List<long>();
        private List<long> m_FileSubList = new List<long>();

        public SdiClient(string host, string id, string password, ModuleType module, TransportType transport)
            : base(host, id, password, module, transport)
        {
            AttachClientEvent();
        }

        public partial class UpdateListEventArgs
        {
            private bool m_Disposed;
            private SdiUpdate m_Update;

            internal UpdateListEventArgs(SdiUpdate update)
            {
                m_Update = update;
            }
        }

        public partial class PageCloseEventArgs
        {
            private long m_PageNum;
        }

        public partial class MsgListEventArgs
        {
            private bool m_Disposed;
            private SdiLogMsg m_LogMsg;

            internal MsgListEventArgs(SdiLogMsg logMsg)
            {
                m_LogMsg = logMsg;
            }
        }

        public partial class FileCloseEventArgs
        {
            private long m_FileNum;
        }
    }

    /// <summary>One alarm key: exactly the three fields NotifyAlarmEvent fills in.</summary>
    public struct AlarmKey
    {
        /// <summary>
        /// Each field defaults to zero, so a default AlarmKey has code 0, the zero ModuleType value
        /// and location 0.
        /// </summary>
        internal long m_Code;
        internal ModuleType m_Module;
        internal long m_Location;
    }

    public class SsiAlarmData
    {
        private AlarmKey m_Key;
        private SsiAlarmLevel m_Level;
        private long m_DataType;
        private long m_DataVal;
        private long m_AlarmTime;

        /// <summary>
        /// Because AlarmKey is a struct, assigning key stores a copy of its three fields.
        /// </summary>
        internal SsiAlarmData(AlarmKey key, SsiAlarmLevel level, long dataType, long dataVal, long alarmTime)
        {
            m_Key = key;
            m_Level = level;
            m_DataType = dataType;
            m_DataVal = dataVal;
            m_AlarmTime = alarmTime;
        }
    }
}
