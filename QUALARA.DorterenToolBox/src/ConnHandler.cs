/*
 * Turns connection callbacks into ConnState and FailCode, then signals the shared ManualResetEvent
 * last, so a waiting thread reads values that are already set.
 */
using System;
using System.Threading;
using QUALARA.FennoTix;
using System.Windows.Forms;

namespace QUALARA.DorterenToolBox
{
	public class ConnHandler
	{
		public ConnectionState ConnState;

		private ManualResetEvent _Event;
		public long FailCode=0;

		public ConnHandler(ManualResetEvent _event)
		{
			_Event=_event;
		}

		public void MyConnectEventHandler(Object sender, EventArgs e)
		{
			ConnState = ConnectionState.Connected;
			_Event.Set();
		}

		public void MyConnectFailEventHandler(Object sender, DorterenClient.ConnectionEventArgs e)
		{
			// This one result code counts as connected, with FailCode 0.
			if (e.ResultCode == 1091568138L)
			{		
				ConnState = ConnectionState.Connected;
				FailCode = 0;
			}
			else
			{
				ConnState=ConnectionState.Failed;
				FailCode = e.ResultCode;
			}
			
			_Event.Set();
		}
	}
}
