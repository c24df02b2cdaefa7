/*
 * Base event data that holds a MsgIRspTx_General responder and a protected disposed flag checked
 * by the derived getters. Dispose releases the responder at most once, under a lock on this
 * object.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class MsgIRspTxEventArgs : EventArgs, IDisposable
	{
		#region VARIABLES
		protected bool m_Disposed = false;
		private MsgIRspTx_General m_Responder = null;
		#endregion

		#region METHODS

		public void Dispose()
		{
			try
			{
				System.Threading.Monitor.Enter( this );

				// The flag test makes repeat Dispose calls do nothing, so the responder is
				// disposed no more than once.
				if (!m_Disposed)
				{
					if (m_Responder != null)
						m_Responder.Dispose();//Can only be used once.

					GC.SuppressFinalize(this);
					m_Disposed = true;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
        }//Method Dispose

		#endregion

		#region Properties
		public MsgIRspTx_General Responder
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_Responder;
			}//get
		}//Property Responder


		/// <summary>
		/// Unlike the getters, this never throws, so callers can test the state after disposal.
		/// </summary>
		public bool IsDisposed()
		{
			return m_Disposed;
		}
		#endregion
	}//Class MsgIRspTxEventArgs
}
