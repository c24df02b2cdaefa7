/*
 * Base client that turns internal connection-state notifications into public events and owns
 * unmanaged memory shared by its derived clients. Each internal Notify method wraps a result code
 * in a ConnectionEventArgs where it has one and passes it to a protected virtual On method, which
 * raises the matching event only if handlers are attached. Derived classes can override the On
 * methods to intercept notifications before subscribers see them. Dispose frees the host, id and
 * password buffers and the native connection-event object once, under a lock on the instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace QUALARA.FennoTix
{
    public abstract partial class DorterenClient: IDisposable
	{
        /// <summary>
        /// With no handler attached the notification is dropped; the same null check guards every
        /// On and raise method below.
        /// </summary>
        protected virtual void OnConnect(object sender, EventArgs e)
        {
            if (this.ConnectEvent != null)
            {
                this.ConnectEvent(sender, e);
            }
        }

        protected virtual void OnConnectFail(object sender, ConnectionEventArgs e)
        {
            if (this.ConnectFailEvent != null)
            {
                this.ConnectFailEvent(sender, e);
            }
        }

        protected virtual void OnBreak(object sender, EventArgs e)
        {
            if (this.BreakEvent != null)
            {
                this.BreakEvent(sender, e);
            }
        }

        protected virtual void OnReconnect(object sender, EventArgs e)
        {
            if (this.ReconnectEvent != null)
            {
                this.ReconnectEvent(sender, e);
            }
        }

        protected virtual void OnDisconnect(object sender, ConnectionEventArgs e)
        {
            if (this.DisconnectEvent != null)
            {
                this.DisconnectEvent(sender, e);
            }
        }

        protected virtual void OnDisconnectFail(object sender, ConnectionEventArgs e)
        {
            if (this.DisconnectFailEvent != null)
            {
                this.DisconnectFailEvent(sender, e);
            }
        }

        internal void NotifyConnect()
        {
            this.OnConnect(this, EventArgs.Empty);
        }

        /// <summary>
        /// The native result code goes into the event args unchanged, so handlers see exactly the
        /// number the failed connect reported.
        /// </summary>
        internal void NotifyConnectFail(System.Int64 resultCode)
        {
            this.OnConnectFail(this, new ConnectionEventArgs(resultCode));
        }

        internal void NotifyBreak()
        {
            this.OnBreak(this, EventArgs.Empty);
        }

        internal void NotifyReconnect()
        {
            this.OnReconnect(this, EventArgs.Empty);
        }

        internal void NotifyDisconnect(System.Int64 resultCode)
        {
            this.OnDisconnect(this, new ConnectionEventArgs(resultCode));
        }
        
        internal void NotifyDisconnectFail(System.Int64 resultCode)
        {
            this.OnDisconnectFail(this, new ConnectionEventArgs(resultCode));
        }
		public partial class ConnectionEventArgs: EventArgs
		{
			/// <summary>
			/// Only code in this assembly can create these args, always carrying the code of the
			/// operation that produced them.
			/// </summary>
			internal ConnectionEventArgs(System.Int64 resultCode)
			{
				this.m_ResultCode = resultCode;
			}

			public System.Int64 ResultCode
			{
				get { return this.m_ResultCode; }
			}
		}

        public event EventHandler ConnectEvent;
        /// <summary>
        /// Same null-check-and-invoke as OnConnect but not virtual, so an override of OnConnect
        /// does not change what this method does.
        /// </summary>
        protected void raise_ConnectEvent(object i1, EventArgs i2)
        {
            if (ConnectEvent != null)
            {
                ConnectEvent.Invoke(i1, i2);
            }
        }

        public event ConnectFailEventHandler ConnectFailEvent;
        protected void raise_ConnectFailEvent(object i1, ConnectionEventArgs i2)
        {
            if (ConnectFailEvent != null)
            {
                ConnectFailEvent.Invoke(i1, i2);
            }
        }

        public event EventHandler BreakEvent;
        protected void raise_BreakEvent(object i1, EventArgs i2)
        {
            if (BreakEvent != null)
            {
                BreakEvent.Invoke(i1, i2);
            }
        }

        public event EventHandler ReconnectEvent;
        protected void raise_ReconnectEvent(object i1, EventArgs i2)
        {
            if (ReconnectEvent != null)
            {
                ReconnectEvent.Invoke(i1, i2);
            }
        }

        public event DisconnectEventHandler DisconnectEvent;
        protected void raise_DisconnectEvent(object i1, ConnectionEventArgs i2)
        {
            if (DisconnectEvent != null)
            {
                DisconnectEvent.Invoke(i1, i2);
            }
        }

        public event DisconnectFailEventHandler DisconnectFailEvent;
        protected void raise_DisconnectFailEvent(object i1, ConnectionEventArgs i2)
        {
            if (DisconnectFailEvent != null)
            {
                DisconnectFailEvent.Invoke(i1, i2);
            }
        }
		/// <summary>
		/// Calling Dispose more than once does nothing after the first run, because m_Disposed is
		/// set only after every free and is checked first. Holding the instance lock also keeps
		/// concurrent callers from freeing the same buffers twice.
		/// </summary>
		public virtual unsafe void Dispose()
		{
			try
			{
				Monitor.Enter(this);
				if (this.m_Disposed == false)
				{
					IntPtr strPtr;

					// These buffers are released with Marshal.FreeHGlobal, so they must have been
					// allocated on the unmanaged global heap; a null pointer means that string was
					// never set and is skipped.
					if (this.m_strHost != null)
					{
						strPtr = new IntPtr(this.m_strHost);
						Marshal.FreeHGlobal(strPtr);
					}
					if (this.m_strId != null)
					{
						strPtr = new IntPtr(this.m_strId);
						Marshal.FreeHGlobal(strPtr);
					}
					if (this.m_strPass != null)
					{
						strPtr = new IntPtr(this.m_strPass);
						Marshal.FreeHGlobal(strPtr);
					}

					// The native event object is deleted before the field is cleared, so nothing
					// later in this object can reach it through m_ConnEvent.
					if (this.m_ConnEvent != null)
					{
						var ptrObservableObject = this.m_ConnEvent;
						if (ptrObservableObject != null)
						{
							sgc_DeleteClientEvent(ptrObservableObject);
						}
						this.m_ConnEvent = null;
					}
					GC.SuppressFinalize(this);
					this.m_Disposed = true;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

        /// <summary>
        /// Reads m_HostName, not the unmanaged m_strHost buffer that Dispose frees, and has no
        /// disposal check, so it still returns a value after Dispose.
        /// </summary>
        public string HostName
        {
            get
            {
                var hostName = this.m_HostName;
                return hostName;
            }
        }
    }
}
