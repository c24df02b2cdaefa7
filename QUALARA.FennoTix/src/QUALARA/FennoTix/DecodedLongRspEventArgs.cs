/*
 * Event data pairing a message key with a decoded payload object for a response. Both fields start
 * null, and each getter throws ObjectDisposedException once the base class's m_Disposed flag is
 * set.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class DecodedLongRspEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIMessageKey m_MessageKey = null;
		private MsgIDecodedPayload m_DecodedPayload = null;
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

		public MsgIDecodedPayload DecodedPayload
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_DecodedPayload;
			}//get
		}//Property DecodedPayload
		#endregion
	}//Class DecodedLongRspEventArgs
}
