/*
 * Event data exposing one service level object that starts null; its getter throws
 * ObjectDisposedException once the inherited Dispose has run.
 */
namespace QUALARA.FennoTix
{
	using System;

	public partial class ServiceLevelEventArgs : MsgIRspTxEventArgs
	{
		#region VARIABLES
		private MsgIServiceLevel m_ServiceLevel = null;
		#endregion

		#region PROPERTIES

		public MsgIServiceLevel ServiceLevel
		{
			get
			{
				if (m_Disposed) throw new ObjectDisposedException(this.ToString());
				return m_ServiceLevel;
			}//get
		}//Property ServiceLevel
		#endregion
	}//Class ServiceLevelEventArgs
}
