/*
 * Wraps a native response pointer so that one reply can be sent; Respond clears the pointer and
 * marks the object disposed afterward.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class MsgIRspTx_General : IDisposable
	{
        #region VARIABLES
        // Pointer to native response object;
        private unsafe CCmiRspTx_General* m_Response;
		private bool m_Disposed = false;
        #endregion

		#region METHODS
		public unsafe void Respond(Int64 response)
        {
			System.Threading.Monitor.Enter( this );

			try
			{
				// After the first reply m_Response is null, so later calls skip this block and
				// return quietly instead of throwing.
				if (m_Response != null)
				{
					// Check for disposed object
					if (m_Disposed)
						throw new ObjectDisposedException(this.ToString());

					// In an unchecked context the cast keeps only the low 32 bits, e.g.
					// 0x100000005 is sent as 5.
					Module1.WrappedDispSetRtn(m_Response, (UInt32)response);
					m_Response = null;
					m_Disposed = true;
				}
			}
			finally
			{
				System.Threading.Monitor.Exit( this );
			}
        }//Method Respond

		public bool IsDisposed()
		{
			return m_Disposed;
		}
		#endregion

		internal unsafe MsgIRspTx_General(CCmiRspTx_General* response)
        {
            m_Response = response;
			m_Disposed = false;
        }//Constructor MsgIRspTx_General
    }//Class MsgIRspTx_General
}
