/*
 * Event data pairing a message key with MCR info. Both fields start null, and each getter throws
 * ObjectDisposedException after the inherited Dispose has run.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class MCREventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIMessageKey m_MessageKey = null;
		private MsgIMCRInfo m_MsgData = null;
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

		public MsgIMCRInfo MsgData
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_MsgData;
			}//get
		}//Property MsgData
		#endregion
	}//Class MCREventArgs
}
