/*
 * Event data pairing a message key with an Int64 delivery result that starts at 0; each getter
 * throws ObjectDisposedException once the inherited Dispose has run.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class MsgDeliveredEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIMessageKey m_MessageKey = null;
		private Int64 m_Result = 0;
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

		public Int64 Result
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_Result;
			}//get
		}//Property Result
		#endregion
	}//Class MsgDeliveredEventArgs
}
