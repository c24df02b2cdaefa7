/*
 * Event data carrying two Int64 values, PAddr and DataIndex, on top of the responder and disposal
 * handling inherited from MsgIRspTxEventArgs.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class AddDataChngEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private Int64 m_PAddr = 0;
		/// <summary>
		/// With no initializer this reads as 0 until it is assigned.
		/// </summary>
		private Int64 m_DataIndex;
		#endregion

		#region PROPERTIES

		public Int64 PAddr
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_PAddr;
			}//get
		}//Property PAddr

		public Int64 DataIndex
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_DataIndex;
			}//get
		}//Property DataIndex
		#endregion
	}//Class AddDataChngEventArgs
}
