/*
 * Event data pairing a message key with group response info. Both fields start null, and each
 * getter throws ObjectDisposedException after the inherited Dispose has run.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class GrpRspEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIMessageKey m_MessageKey = null;
		private MsgIGrpRspInfo m_MsgData = null;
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

		public MsgIGrpRspInfo MsgData
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_MsgData;
			}//get
		}//Property MsgData
		#endregion
	}//Class GrpRspEventArgs
}
