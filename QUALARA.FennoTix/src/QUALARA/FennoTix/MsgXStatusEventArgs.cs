/*
 * Event data pairing a message key with a CmiMsgXStatus code. The key starts null, and each getter
 * throws ObjectDisposedException once the inherited Dispose has set m_Disposed.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class MsgXStatusEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIMessageKey m_MessageKey = null;
		private CmiMsgXStatus m_StatusCode;
		#endregion

		#region PROPERTIES

        public MsgIMessageKey MessageKey
        {
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_MessageKey;
			}//get
		}//Property MessageKey

		/// <summary>
		/// Holds the status code given to handlers; the getter throws ObjectDisposedException after
		/// Dispose.
		/// </summary>
		public CmiMsgXStatus StatusCode
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_StatusCode;
			}//get
		}//Property StatusCode
		#endregion
	}//Class MsgXStatusEventArgs
}
