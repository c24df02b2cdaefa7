/*
 * Client variant that sends control commands to native code and reports file, module, alarm,
 * backup and restore activity as events. Every command method checks for disposal, calls one
 * native function on the proxy and throws GeneralException with the status when it is nonzero.
 * Native notifications enter through the internal Notify methods. These turn raw integers and
 * structs into enums and managed objects and pass them to virtual On methods, which raise the
 * events. Dispose frees the native client event and the proxy, then lets the base class free the
 * shared buffers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace QUALARA.FennoTix
{
    public partial class SsiClient : DorterenClient
    {
        /// <summary>
        /// Order matters: the native client event is freed first, then the proxy, then base.Dispose
        /// in a finally block so the base buffers are freed even if a native free throws.
        /// m_Disposed is set last, so a repeated call does nothing.
        /// </summary>
        public sealed override unsafe void Dispose()
        {
            try
            {
                // This takes the same monitor as DorterenClient.Dispose. The nested base.Dispose
                // call re-enters that lock instead of blocking.
                Monitor.Enter(this);
                if (this.m_Disposed == false)
                {
                    try
                    {
                        if (this.m_ClientEvent != null)
                        {
                            var ptrObservableObject = this.m_ClientEvent;
                            if (ptrObservableObject != null)
                            {
                                ssic_DeleteClientEvent(ptrObservableObject);
                            }
                            this.m_ClientEvent = null;
                        }
                        if (this.m_Proxy != null)
                        {
                            ssic_FreeTriClient((SsiProxyHandle*)this.m_Proxy);
                            this.m_Proxy = null;
                        }
                        GC.SuppressFinalize(this);
                    }
                    finally
                    {
                        base.Dispose();
                        this.m_Disposed = true;
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
		/// <summary>
		/// A status of 0 is success; any other value is thrown unchanged, for example
		/// GeneralException(5) for a status of 5.
		/// </summary>
		public unsafe void Connect()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = ssic_Connect((SsiProxyHandle*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		public unsafe void Disconnect()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = ssic_Disconnect((CTriClient*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		/// <summary>
		/// The level's numeric value is narrowed to a byte for the native call, so only levels
		/// whose value fits in a byte arrive unchanged.
		/// </summary>
		public unsafe void SetTestAlarm(SsiAlarmLevel level)
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = ssic_SetTestAlarm((CSsiClient*)this.m_Proxy, (byte)level);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		public unsafe void LockDevConfig()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = ssic_LockDevConfig((CSsiClient*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		/// <summary>
		/// Nothing here tracks whether the system is paused. Calling SystemPause or SystemResume
		/// twice goes straight to native code, and only the returned status decides whether it
		/// throws.
		/// </summary>
		public unsafe void SystemPause()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = ssic_SystemPause((CSsiClient*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		public unsafe void SystemResume()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = ssic_SystemResume((CSsiClient*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		public unsafe void FailBack()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = ssic_SystemFailBack((CSsiClient*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		/// <summary>
		/// The native call returns an unsigned 32-bit status, which is widened to Int64 to build
		/// the GeneralException; the watch flag is passed to native code as is.
		/// </summary>
		public unsafe void MonitorFileEvents(bool watch)
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			UInt32 status = ssic_MonitorFileEvents((CSsiClient*)this.m_Proxy, watch);
			if (status != 0)
			{
				throw new GeneralException((System.Int64)status);
			}
		}
		public unsafe void MonitorModuleEvents(bool watch)
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			UInt32 status = ssic_MonitorModuleEvents((CSsiClient*)this.m_Proxy, watch);
			if (status != 0)
			{
				throw new GeneralException((System.Int64)status);
			}
		}
		public unsafe void MonitorNewAlarmEvents(bool watch)
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			UInt32 status = ssic_MonitorNewAlarmEvents((CSsiClient*)this.m_Proxy, watch);
			if (status != 0)
			{
				throw new GeneralException((System.Int64)status);
			}
		}
        public partial class FileEventArgs: EventArgs
        {

            /// <summary>
            /// NotifyFileEvent builds these args with the file name, the mapped action and the data
            /// version.
            /// </summary>
            public string FileName
            {
                get { return this.m_FileName; }
            }

            public SsiFileAction Action
            {
                get { return this.m_Action; }
            }

            public System.Int64 DataVersion
            {
                get { return this.m_DataVersion; }
            }
        }

        public partial class ModuleEventArgs: EventArgs
        {
            internal ModuleEventArgs(System.Int64 key, SsiModState state)
            {
                this.m_Key = key;
                this.m_State = state;
            }

            public System.Int64 Key
            {
                get { return this.m_Key; }
            }

            public SsiModState State
            {
                get { return this.m_State; }
            }
        }

        public partial class AlarmEventArgs: EventArgs
        {
            /// <summary>
            /// Returns the stored array itself, not a copy, so changes a handler makes to its
            /// elements are seen by later handlers of the same event.
            /// </summary>
            public SsiAlarmData[] Alarms
            {
                get { return this.m_Alarms; }
            }
        }

        public partial class SystemBackupEventArgs: EventArgs
        {
            internal SystemBackupEventArgs(System.Int64 resultCode)
            {
                this.m_ResultCode = resultCode;
            }

            public System.Int64 ResultCode
            {
                get { return this.m_ResultCode; }
            }
        }

        public partial class SystemRestoreEventArgs: EventArgs
        {
            internal SystemRestoreEventArgs(System.Int64 resultCode)
            {
                this.m_ResultCode = resultCode;
            }

            public System.Int64 ResultCode
            {
                get { return this.m_ResultCode; }
            }
        }
        public event FileEventHandler FileEvent;
        /// <summary>
        /// Raises the FileEvent Event
        /// </summary>
        protected void raise_FileEvent(object i1, FileEventArgs i2)
        {
            if (FileEvent != null)
            {
                FileEvent.Invoke(i1, i2);
            }
        }

        public event ModuleEventHandler ModuleEvent;
        /// <summary>
        /// Raises the ModuleEvent Event
        /// </summary>
        protected void raise_ModuleEvent(object i1, ModuleEventArgs i2)
        {
            if (ModuleEvent != null)
            {
                ModuleEvent.Invoke(i1, i2);
            }
        }

        public event AlarmEventHandler AlarmEvent;
        /// <summary>
        /// Raises the AlarmEvent Event
        /// </summary>
        protected void raise_AlarmEvent(object i1, AlarmEventArgs i2)
        {
            if (AlarmEvent != null)
            {
                AlarmEvent.Invoke(i1, i2);
            }
        }

        public event SystemBackupEventHandler SystemBackupEvent;
        /// <summary>
        /// Raises the SystemBackupEvent Event
        /// </summary>
        protected void raise_SystemBackupEvent(object i1, SystemBackupEventArgs i2)
        {
            if (SystemBackupEvent != null)
            {
                SystemBackupEvent.Invoke(i1, i2);
            }
        }

        public event SystemRestoreEventHandler SystemRestoreEvent;
        /// <summary>
        /// Raises the SystemRestoreEvent Event
        /// </summary>
        protected void raise_SystemRestoreEvent(object i1, SystemRestoreEventArgs i2)
        {
            if (SystemRestoreEvent != null)
            {
                SystemRestoreEvent.Invoke(i1, i2);
            }
        }

        /// <summary>
        /// Every Notify method of this class goes through the matching On method. An override
        /// therefore sees each notification before any subscriber does, and can suppress it by not
        /// calling the base.
        /// </summary>
        protected virtual void OnFile(object sender, FileEventArgs e)
        {
            if (this.FileEvent != null)
            {
                this.FileEvent(sender, e);
            }
        }

        protected virtual void OnModule(object sender, ModuleEventArgs e)
        {
            if (this.ModuleEvent != null)
            {
                this.ModuleEvent(sender, e);
            }
        }

        protected virtual void OnAlarm(object sender, AlarmEventArgs e)
        {
            if (this.AlarmEvent != null)
            {
                this.AlarmEvent(sender, e);
            }
        }

        protected virtual void OnSystemBackup(object sender, SystemBackupEventArgs e)
        {
            if (this.SystemBackupEvent != null)
            {
                this.SystemBackupEvent(sender, e);
            }
        }

        protected virtual void OnSystemRestore(object sender, SystemRestoreEventArgs e)
        {
            if (this.SystemRestoreEvent != null)
            {
                this.SystemRestoreEvent(sender, e);
            }
        }
		/// <summary>
		/// Action codes 0 to 5 each map to one SsiFileAction value. Any other code leaves iAction
		/// at the enum's zero value, and the event is still raised, so an unknown action 9 reaches
		/// handlers as (SsiFileAction)0.
		/// </summary>
		internal void NotifyFileEvent(string fileName, int action, System.Int64 dataVersion)
		{
			SsiFileAction iAction = 0;
			switch (action)
			{
				case 0:
					iAction = SsiFileAction.FileDel;
					break;
				case 1:
					iAction = SsiFileAction.FileAdd;
					break;
				case 2:
					iAction = SsiFileAction.FileLok;
					break;
				case 3:
					iAction = SsiFileAction.FileRel;
					break;
				case 4:
					iAction = SsiFileAction.FileMod;
					break;
				case 5:
					iAction = SsiFileAction.FileMon;
					break;
			}
			this.OnFile(this, new FileEventArgs(fileName, iAction, dataVersion));
		}

		/// <summary>
		/// Unlike NotifyFileEvent, a state outside 0 to 8 matches no case and raises no
		/// ModuleEvent: state 3 is raised as ModRunning, while state 12 is dropped.
		/// </summary>
		internal void NotifyModuleEvent(System.Int64 key, int state)
		{
			switch (state)
			{
				case 0:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModFailed));
					break;
				case 1:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModRestarting));
					break;
				case 2:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModStarting));
					break;
				case 3:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModRunning));
					break;
				case 4:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModTardy));
					break;
				case 5:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModTimeout));
					break;
				case 6:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModStopping));
					break;
				case 7:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModStopped));
					break;
				case 8:
					this.OnModule(this, new ModuleEventArgs(key, SsiModState.ModUnknown));
					break;
			}
		}

		/// <summary>
		/// Copies numAlarms native records into a managed array before raising, so handlers never
		/// see the native pointer; the caller must supply at least numAlarms readable records. A
		/// count of 0 still raises the event with an empty array, and a negative count makes the
		/// array allocation throw OverflowException.
		/// </summary>
		internal unsafe void NotifyAlarmEvent(_SsiAlarmData* alarms, int numAlarms)
		{
			int i = 0;
			SsiAlarmData[] ssiAlarmDataArray = null;
			ssiAlarmDataArray = new SsiAlarmData[numAlarms];
			for (i = 0; i < numAlarms; i++)
			{
				// AlarmKey is a value type filled field by field. The code and location are copied
				// as they are, while the module and the alarm level are cast to their enums
				// without a range check.
				AlarmKey alarmKey;
				alarmKey.m_Code = alarms[i].code;
				alarmKey.m_Module = (ModuleType)alarms[i].module;
				alarmKey.m_Location = alarms[i].location;
				ssiAlarmDataArray[i] = new SsiAlarmData(alarmKey, (SsiAlarmLevel)alarms[i].alarmLevel, alarms[i].dataType, alarms[i].dataVal, alarms[i].alarmTime);
			}
			this.OnAlarm(this, new AlarmEventArgs(ssiAlarmDataArray));
		}

		/// <summary>
		/// The backup result code, and in NotifySystemRestore the restore result code, is passed to
		/// handlers unchanged.
		/// </summary>
		internal void NotifySystemBackup(System.Int64 resultCode)
		{
			this.OnSystemBackup(this, new SystemBackupEventArgs(resultCode));
		}
		internal void NotifySystemRestore(System.Int64 resultCode)
		{
			this.OnSystemRestore(this, new SystemRestoreEventArgs(resultCode));
		}
    }
}
