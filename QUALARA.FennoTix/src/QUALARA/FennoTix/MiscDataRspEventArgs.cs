/*
 * Event data pairing a message key with one Int64 data value for a response, starting at 0; each
 * getter throws ObjectDisposedException after the base Dispose.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class MiscDataRspEventArgs : MsgIRspTxEventArgs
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
	}//Class MiscDataRspEventArgs
}
