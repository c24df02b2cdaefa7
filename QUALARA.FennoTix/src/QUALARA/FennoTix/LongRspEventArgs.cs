/*
 * Event data pairing a message key with a raw byte payload for a response; each getter throws
 * ObjectDisposedException after Dispose.
 */
namespace QUALARA.FennoTix
{
	using System;
	
	public partial class LongRspEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIMessageKey m_MessageKey = null;
		private byte[] m_Payload = null;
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
		/// The array is returned by reference, not copied, so edits to it change what other readers
		/// see.
		/// </summary>
		public byte[] Payload
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_Payload;
			}//get
		}//Property Payload
		#endregion
	}//Class LongRspEventArgs
}
