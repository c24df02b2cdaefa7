/*
 * Event data exposing one Int64 PAddr; its getter throws ObjectDisposedException once the
 * inherited Dispose has run.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class AliasChngEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private Int64 m_PAddr = 0;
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
		#endregion
	}//Class AliasChngEventArgs
}
