/*
 * Client variant that adds page and file subscriptions to the base connection events. Connect and
 * Disconnect forward to native calls on the proxy and turn any nonzero status into a
 * GeneralException. Incoming log messages and updates arrive through the internal NotifyUpdate
 * overloads. Each overload checks the file or page number against a subscription list under that
 * list's own lock, and raises MsgListEvent or UpdateListEvent only for subscribed numbers. Page
 * and file close notices are raised without that filter, and Dispose releases the native event
 * object and proxy before the base class frees the shared buffers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace QUALARA.FennoTix
{
    [CLSCompliant(true)]
    public partial class SdiClient : DorterenClient
    {
        /// <summary>
        /// Sealed, so the clean-up order stays fixed: native client event first, then the proxy,
        /// then base.Dispose. The base call sits in a finally block, so the base buffers are freed
        /// even if a native free throws. The base Dispose locks this same instance again, which
        /// Monitor allows on the thread that already holds it.
        /// </summary>
        public sealed override unsafe void Dispose()
        {
            try
            {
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
                                sdic_DeleteClientEvent(ptrObservableObject);
                            }
                            this.m_ClientEvent = null;
                        }
                        if (this.m_Proxy != null)
                        {
                            sdic_FreeTriClient((SdiProxyHandle*)this.m_Proxy);
                            // Clearing m_Proxy means code that tests it for null, as the check
                            // above does on a repeated run, never passes the freed handle to
                            // native code again.
                            this.m_Proxy = null;
                        }
                        GC.SuppressFinalize(this);
                    }
                    finally
                    {
                        base.Dispose();
                        // The flag is set only after base.Dispose returns. If the base reads this
                        // same flag, setting it earlier would make the base skip freeing its
                        // buffers.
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
		/// Fails before the proxy is touched if the client is disposed. A status of 0 returns
		/// normally; any other value, for example 5, is thrown as GeneralException(5).
		/// </summary>
		public unsafe void Connect()
		{
			if (this.m_Disposed)
			{
				throw new ObjectDisposedException(this.ToString());
			}
			System.Int64 status = sdic_Connect((SdiProxyHandle*)this.m_Proxy);
			if (status != 0L)
			{
				throw new GeneralException(status);
			}
		}
		/// <summary>
		/// Same disposal check and status-to-exception mapping as Connect.
		/// </summary>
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
        /// Arguments for the UpdateListEvent event.
        /// </summary>
        public partial class UpdateListEventArgs: EventArgs, IDisposable
        {
            /// <summary>
            /// Free the object
            /// </summary>
            public void Dispose()
            {
                // The args own the update object: disposing them disposes it, and after that the
                // Update getter throws ObjectDisposedException. The flag, checked under the
                // instance lock, turns repeated calls into no-ops.
                try
                {
                    Monitor.Enter(this);
                    if (this.m_Disposed == false)
                    {
                        if (this.m_Update != null)
                        {
                            this.m_Update.Dispose();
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
            /// Returns the update object.
            /// </summary>
            public SdiUpdate Update
            {
                get
                {
                    // Refuses to hand out an update that Dispose has already released.
                    if (this.m_Disposed)
                    {
                        throw new ObjectDisposedException(this.ToString());
                    }
                    SdiUpdate update = this.m_Update;
                    return update;
                }
            }
        }

        /// <summary>
        /// Arguments for the PageCloseEvent event.
        /// </summary>        
        public partial class PageCloseEventArgs: EventArgs
        {
            internal PageCloseEventArgs(long pageNum)
            {
                this.m_PageNum = pageNum;
            }

            public long PageNum
            {
                get { return this.m_PageNum; }
            }
        }

        /// <summary>
        /// Arguments for the MsgListEvent event.
        /// </summary>
        public partial class MsgListEventArgs: EventArgs, IDisposable
        {
            /// <summary>
            /// Free the object
            /// </summary>
            public void Dispose()
            {
                try
                {
                    Monitor.Enter(this);
                    if (this.m_Disposed == false)
                    {
                        // Disposing the args also disposes the wrapped log message, and a null
                        // message is skipped.
                        if (this.m_LogMsg != null)
                        {
                            this.m_LogMsg.Dispose();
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
            /// Returns the log message.
            /// </summary>
            public SdiLogMsg LogMsg
            {
                get
                {
                    if (this.m_Disposed)
                    {
                        throw new ObjectDisposedException(this.ToString());
                    }
                    SdiLogMsg logMsg = this.m_LogMsg;
                    return logMsg;
                }
            }
        }

        /// <summary>
        /// Arguments for the FileCloseEvent event
        /// </summary>
        public partial class FileCloseEventArgs: EventArgs
        {
            internal FileCloseEventArgs(long fileNum)
            {
                this.m_FileNum = fileNum;
            }

            /// <summary>
            /// Gets the file number.
            /// </summary>
            public long FileNum
            {
                get { return this.m_FileNum; }
            }
        }
        
        /// <summary>
        /// Raised only for pages held in m_PageSubList; see NotifyUpdate(SdiUpdate).
        /// </summary>
        public event UpdateListEventHandler UpdateListEvent;
        /// <summary>
        /// Raises the UpdateListEvent Event
        /// </summary>
        protected void raise_UpdateListEvent(object i1, UpdateListEventArgs i2)
        {
            if (UpdateListEvent != null)
            {
                UpdateListEvent.Invoke(i1, i2);
            }
        }

        public event PageCloseEventHandler PageCloseEvent;
        /// <summary>
        /// Raises the PageCloseEvent Event
        /// </summary>
        protected void raise_PageCloseEvent(object i1, PageCloseEventArgs i2)
        {
            if (PageCloseEvent != null)
            {
                PageCloseEvent.Invoke(i1, i2);
            }
        }

        public event MsgListEventHandler MsgListEvent;
        /// <summary>
        /// Raises the MsgListEvent Event
        /// </summary>
        protected void raise_MsgListEvent(object i1, MsgListEventArgs i2)
        {
            if (MsgListEvent != null)
            {
                MsgListEvent.Invoke(i1, i2);
            }
        }

        public event FileCloseEventHandler FileCloseEvent;
        /// <summary>
        /// Raises the FileCloseEvent Event
        /// </summary>
        protected void raise_FileCloseEvent(object i1, FileCloseEventArgs i2)
        {
            if (FileCloseEvent != null)
            {
                FileCloseEvent.Invoke(i1, i2);
            }
        }

        /// <summary>
        /// A subclass that overrides this without calling the base stops UpdateListEvent from being
        /// raised through NotifyUpdate.
        /// </summary>
        protected virtual void OnUpdateList(object sender, UpdateListEventArgs e)
        {
            if (this.UpdateListEvent != null)
            {
                this.UpdateListEvent(sender, e);
            }
        }

        protected virtual void OnPageClose(object sender, PageCloseEventArgs e)
        {
            if (this.PageCloseEvent != null)
            {
                this.PageCloseEvent(sender, e);
            }
        }

        protected virtual void OnMsgList(object sender, MsgListEventArgs e)
        {
            if (this.MsgListEvent != null)
            {
                this.MsgListEvent(sender, e);
            }
        }

        protected virtual void OnFileClose(object sender, FileCloseEventArgs e)
        {
            if (this.FileCloseEvent != null)
            {
                this.FileCloseEvent(sender, e);
            }
        }
		/// <summary>
		/// Raises MsgListEvent only when the message's file number is in m_FileSubList; messages
		/// for other files are dropped without notice. The list lock is held just long enough to
		/// test membership and is released before handlers run. Slow handlers therefore never hold
		/// up other threads that lock the list.
		/// </summary>
		internal void NotifyUpdate(SdiLogMsg logMsg)
		{
			bool subscribed = false;
			try
			{
				Monitor.Enter(this.m_FileSubList);
				subscribed = this.m_FileSubList.Contains(logMsg.FileNum);
			}
			finally
			{
				Monitor.Exit(this.m_FileSubList);
			}
			if (subscribed)
			{
				this.OnMsgList(this, new MsgListEventArgs(logMsg));
			}
		}

		/// <summary>
		/// Same pattern, keyed by page number against m_PageSubList and raising UpdateListEvent.
		/// For example, with pages 3 and 7 subscribed, an update for page 7 is raised and one for
		/// page 4 is not.
		/// </summary>
		internal void NotifyUpdate(SdiUpdate update)
		{
			bool subscribed = false;
			try
			{
				Monitor.Enter(this.m_PageSubList);
				subscribed = this.m_PageSubList.Contains(update.PageNum);
			}
			finally
			{
				Monitor.Exit(this.m_PageSubList);
			}
			if (subscribed)
			{
				this.OnUpdateList(this, new UpdateListEventArgs(update));
			}
		}

		/// <summary>
		/// Unlike the NotifyUpdate overloads, close notices are not filtered by subscription: every
		/// page number, and in NotifyFileClose every file number, is raised.
		/// </summary>
		internal void NotifyPageClose(long pageNum)
		{
			this.OnPageClose(this, new PageCloseEventArgs(pageNum));
		}

		internal void NotifyFileClose(long fileNum)
		{
			this.OnFileClose(this, new FileCloseEventArgs(fileNum));
		}
    }
}
