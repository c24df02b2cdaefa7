/*
 * Event data pairing a message key with one Int64 data value that starts at 0; each getter throws
 * ObjectDisposedException once the base Dispose has set m_Disposed.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class MiscDataMsgEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIMessageKey m_MessageKey = null;
		private Int64 m_Data = 0;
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

		public Int64 Data
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_Data;
			}//get
		}//Property Data
		#endregion
	}//Class MiscDataMsgEventArgs
}
