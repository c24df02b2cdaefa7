using System;
using System.Threading;

namespace QUALARA.FennoTix
{
	/// <summary>
	/// Implementation class for CBdiClient
	/// </summary>

	public partial class BdiClient : DorterenClient
	{

		#region Public methods
		/// <summary>
		/// Releases resources allocated by the client object. A client's 
		/// lifetime is controlled (and can be terminated) via the Dispose 
		/// method - if an application does not explicitly call Dispose, then 
		/// garbage collection handles its lifetime. 
		/// 
		/// Then, once a client object is disposed, its methods should no 
		/// longer be invoked (and will throw an ObjectDisposedException). 
		/// Even though the client call is disposed, a terminated client's 
		/// event handlers can still be invoked. To guarantee no further 
		/// calls, detach the client's event handlers before disposing the 
		/// client.
		/// </summary>
		public sealed override unsafe void Dispose()
		{
			// Dispose locks on the client object, so concurrent Dispose calls run one at a time
			// and only the first one does any work.
			System.Object objTemp;
			Monitor.Enter((objTemp = this));
			try
			{
				if (m_Disposed)
					return ;
				try
				{
					// Setting the proxy to null after shutdown keeps it from being shut down
					// twice.
					if (m_Proxy != null)
					{
						Module1.ShutdownBdiClient((BdiClientState*) m_Proxy);
						m_Proxy = null;
					}
					System.GC.SuppressFinalize(this);
				}
				finally
				{
					// The finally block marks the client as disposed even when the native shutdown
					// throws.
					base.Dispose();
					m_Disposed = true;
				}
			}
			finally
			{
				Monitor.Exit(objTemp);
			}
		}
		/// <summary>
		/// Connects to Uplink I. Before connecting, the Navigation I Client is 
		/// in an unintitialized state; after its initialized, you can begin TX 
		/// and RX operations. The Dispose method is used to free resources 
		/// associated with an initialized client (and clear it back to being 
		/// uninitialized).
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while connecting 
		/// </exception>
		public unsafe void  Connect()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// Zero means success, and any other value is thrown as a GeneralException.
			long result = Module1.CBdiClient_Connect((BdiClientState*) m_Proxy);
			if (result != 0)
				throw new GeneralException(result);
		}
		/// <summary>
		/// Disconnects from Uplink I. Event handlers may still be invoked 
		/// after a disconnect is called.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while disconnecting 
		/// </exception>
		public unsafe void  Disconnect()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// A nonzero result is thrown as a GeneralException.
			long result = Module1.CTriClient_Disconnect((CTriClient*) m_Proxy);
			if (result != 0)
				throw new GeneralException(result);
		}
		#endregion

		#region Internal methods
		#endregion

		#region Data members

		#region Public members
		#endregion

		#region Internal members
		#endregion

		#region Private members
		#endregion

		#endregion
	}
}
