/*
 * Event data pairing a message key with canned-message info. Both fields start null, and each
 * getter throws ObjectDisposedException once the inherited Dispose has set m_Disposed.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class CanMsgEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIMessageKey m_MessageKey = null;
		private MsgICannedMsgInfo m_MsgData = null;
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

		public MsgICannedMsgInfo MsgData
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_MsgData;
			}//get
		}//Property MsgData
		#endregion
	}//Class CanMsgEventArgs
}
