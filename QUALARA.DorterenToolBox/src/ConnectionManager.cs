/*
 * Builds one client connection from a connection string and blocks until that connection has
 * either succeeded or failed. The constructor loads SystemView_Sub using the part of the string
 * before the colon, resolves the computer node unless the URL is NATed, and copies the stored user
 * ID and password. It then creates the client and connects it through setupConnectionHandler.
 * manipulateClient switches on the client type and casts theClient to its concrete class for
 * create, connect and dispose. m_Event is shared by the waiting connect step, the ConnHandler and
 * manipulateClient; CleanMe releases the FileTools and disposes the SystemView memory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using QUALARA.FennoTix;

namespace QUALARA.DorterenToolBox
{
	public class ConnectionManager
	{
		// class variables
		ManualResetEvent m_Event;

		// class properties
		public DorterenClient theClient;

		// SystemView and Computer data
		private SystemView_Sub subMemory;
		/// <summary>
		/// Stays null when the connection is NATed; hostNameProp then falls back to ConnectionUrl
		/// and host returns null.
		/// </summary>
		private SystemView.ComputerNode aHostNode;
		private string aUserId;
		private string aPassword;
		private ClientType aClientType;

		// client data
		private ModuleType Module;
		private TransportType Transport;
		/// <summary>
		/// These three stay null until setupConnectionHandler sees a connected state, and theFT is
		/// created only for Ssi clients.
		/// </summary>
		private ConnHandler theConnHandler;
		private FileTools theFT;
		private	SecurityTools theST;
		private bool IsNATedUrl;
		/// <summary>
		/// The connection string up to its first colon, e.g. "hostA" for "hostA:42".
		/// </summary>
		private string ConnectionUrl;

		// Constructor
		public ConnectionManager(string ConnectionStr, ClientType theClientType, ModuleType theModule, bool isNATed)
		{
			m_Event = new ManualResetEvent(false);
			theClient = null;

			// subMemory must be assigned before the ESN parse below, because
			// ParseConnectionStrforComp searches its host list when the string has no colon.
			subMemory = new SystemView_Sub(ParseConnectionStrforKey(ConnectionStr));
			if(subMemory == null)
			{
				throw new GeneralException(0x41000701L, 
					"SystemView Application Memory corruption");
			}

			IsNATedUrl = isNATed;
			ConnectionUrl = ParseConnectionStrforKey(ConnectionStr);
			if(!IsNATedUrl)
			{
				// With "hostA:42" the ESN looked up is 42; with "hostA" it is the ESN of the
				// stored host whose URL matches case-insensitively, or -1 if none matches.
				aHostNode = subMemory.get_HostByEsn(ParseConnectionStrforComp(ConnectionStr));
				if(aHostNode == null)
				{
					throw new GeneralException(0x41000004L, 
						"Computer ESN file corruption");
				}
			}

			// Credentials come from the SystemView memory, not from the connection string.
			aUserId = subMemory.UserID;
			aPassword = subMemory.UserPW;
			aClientType = theClientType;
			Module = theModule;
			// Transport is fixed to TCP for every client type.
			Transport = TransportType.Tcp;
			theConnHandler = null;
			theFT = null;
			theST = null;
			// Create reads hostNameProp, aUserId and aPassword, so it must run after they are set;
			// an unknown client type leaves theClient null, which setupConnectionHandler then
			// reports.
			manipulateClient(ClientAction.Create);

			setupConnectionHandler();
		}

		//-----------------------------------------
		#region Class Properties

		public string hostNameProp
		{
			// Returns the resolved computer's URL, or the key part of the connection string when
			// NATed.
			get
			{
				if(IsNATedUrl == false)
					return aHostNode.Url;
				else
					return ConnectionUrl;
			}
		}

		/// <summary>
		/// Null for NATed connections, so callers must check before use.
		/// </summary>
		public SystemView.ComputerNode host
		{
			get
			{
				if(IsNATedUrl == false)
					return aHostNode;
				else
					return null;
			}
		}

		public string userIdProp
		{
			get
			{
				return aUserId;
			}
		}

		public ConnHandler connHandlerProp
		{
			get
			{
				return theConnHandler;
			}
		}

		/// <summary>
		/// Null unless an Ssi client reached the connected state.
		/// </summary>
		public FileTools theFTProp
		{
			get
			{
				return theFT;
			}
		}

		/// <summary>
		/// Null unless the connect succeeded.
		/// </summary>
		public SecurityTools theSecurityProp
		{
			get
			{
				return theST;
			}
		}

		public SystemView_Sub subMemoryProp
		{
			get
			{
				return subMemory;
			}
		}

		#endregion
		//-----------------------------------------

		private void setupConnectionHandler()
		{
			string errorString;

			// Wires a ConnHandler to the client's connect and connect-fail events, starts the
			// connect, blocks the calling thread on m_Event, then reads the outcome from the
			// handler's ConnState.
			if(theClient != null)
			{
				theConnHandler = new ConnHandler(m_Event);
				if(theConnHandler == null)
				{
					errorString = "The connection handler was not instantiated.";
					MessageBox.Show(errorString, "Connection Manager Error", 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
					return;
				}

				// set the appropriate event handlers
				EventHandler connChooser = 
					new EventHandler(theConnHandler.MyConnectEventHandler);
				// Both handlers are subscribed before the connect starts, since the wait below
				// depends on them.
				theClient.ConnectEvent += connChooser;
		
				DorterenClient.ConnectFailEventHandler connFailChooser = 
					new DorterenClient.ConnectFailEventHandler(theConnHandler.MyConnectFailEventHandler);
				theClient.ConnectFailEvent += connFailChooser;

				// connect
				m_Event.Reset();
				manipulateClient(ClientAction.Connect);
				// WaitOne has no timeout, so this returns only once m_Event is set; the Reset just
				// above keeps a set left from an earlier connect from ending the wait at once.
				m_Event.WaitOne();

				// Tools are built only after a confirmed connection; SecurityTools takes the user
				// level from the SystemView memory.
				if(theConnHandler.ConnState == ConnectionState.Connected)
				{
					if(aClientType == ClientType.Ssi)
						theFT = new FileTools((SsiClient)theClient);

					theST = new SecurityTools(subMemory.UserLevel);
				}
				else
				{
					long failureCode = theConnHandler.FailCode;
					// The fail code prints as eight hex digits, e.g. 0x41000004 gives "Error#:
					// 41000004", followed by the SystemView text for that code.
					errorString = "Error#:  " + string.Format("{0:x8}",failureCode) + "\n";
					errorString += subMemory.get_ErrorMessage(failureCode);
					errorString += "\nConnection state is not connected.\n";
					if(aClientType == ClientType.Ssi)
						errorString += "Failed to create File Tool.";

					MessageBox.Show(errorString, "Connection Manager Error", 
						MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
				}
			}
			else
			{
				errorString = "The client was not instantiated.  ";
				MessageBox.Show(errorString, "Connection Manager Error", 
					MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Runs one action on theClient, casting it to the class chosen by aClientType, so the
		/// client must have been created under the same type. errorString stays empty unless a
		/// connect threw a caught exception or a branch rejected the type or action.
		/// </summary>
		public void manipulateClient(ClientAction theAction)
		{
			string errorString = "";

			switch(aClientType)
			{
				case ClientType.Ssi:
					switch(theAction)
					{
						// Connect failures are caught and shown through ErrorTools rather than
						// rethrown, so callers learn of them only through the message and the
						// released event.
						case ClientAction.Connect:
							try
							{								
								((SsiClient)theClient).Connect();
							}
							catch(ObjectDisposedException expODEConn)
							{
								errorString = "The Ssi Client could not connect.\n";
								ErrorTools.doODE(expODEConn, errorString, "Connection Manager");
							}
							catch(GeneralException expGEConn)
							{
								errorString = "An error occured.\n";
								// A FailCode of zero adds no SystemView text; only the generic
								// line is shown.
								if(expGEConn.FailCode != 0)
								{
									errorString += subMemory.get_ErrorMessage(expGEConn.FailCode);
								}

								ErrorTools.doGE(expGEConn, errorString, "Connection Manager");
							}
							break;

						case ClientAction.Create:
							// Host, credentials, module and transport are the same for every
							// client type; only the concrete class differs.
							theClient = new SsiClient(hostNameProp, aUserId, aPassword, 
								Module, Transport);
							break;

						case ClientAction.Dispose:
							((SsiClient)theClient).Dispose();
							break;

						default:
							errorString = "Invalid action to be taken on the Ssi client.  ";
							MessageBox.Show(errorString, "Connection Manager Error", 
								MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
							break;
					}
					break;
				case ClientType.Dpi:
					switch(theAction)
					{
						case ClientAction.Connect:
							try
							{			
								((DpiClient)theClient).Connect();
							}
							catch(ObjectDisposedException expODEConn)
							{
								errorString = "The Dpi Client could not connect.\n";
								ErrorTools.doODE(expODEConn, errorString, "Connection Manager");
							}
							catch(GeneralException expGEConn)
							{
								errorString = "An error occured.\n";
								if(expGEConn.FailCode != 0)
								{
									errorString += subMemory.get_ErrorMessage(expGEConn.FailCode);
								}

								ErrorTools.doGE(expGEConn, errorString, "Connection Manager");
							}
							break;

						case ClientAction.Create:
							theClient = new DpiClient(hostNameProp, aUserId, aPassword, 
								Module, Transport);
							break;

						case ClientAction.Dispose:
							((DpiClient)theClient).Dispose();
							break;

						default:
							errorString = "Invalid action to be taken on the Dpi client.  ";
							MessageBox.Show(errorString, "Connection Manager Error", 
								MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
							break;
					}
					break;
				case ClientType.MsgI:
					switch(theAction)
					{
						case ClientAction.Connect:
							try
							{								
								((MsgIClient)theClient).Connect();
							}
							catch(ObjectDisposedException expODEConn)
							{
								errorString = "The MsgI Client could not connect.\n";
								ErrorTools.doODE(expODEConn, errorString, "Connection Manager");
							}
							catch(GeneralException expGEConn)
							{
								errorString = "An error occured.\n";
								if(expGEConn.FailCode != 0)
								{
									errorString += subMemory.get_ErrorMessage(expGEConn.FailCode);
								}

								ErrorTools.doGE(expGEConn, errorString, "Connection Manager");
							}
							break;

						case ClientAction.Create:
							theClient = new MsgIClient(hostNameProp, aUserId, aPassword, 
								Module, Transport);
							break;

						case ClientAction.Dispose:
							((MsgIClient)theClient).Dispose();
							break;

						default:
							errorString = "Invalid action to be taken on the MsgI client.  ";
							MessageBox.Show(errorString, "Connection Manager Error", 
								MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
							break;
					}
					break;
				case ClientType.Sdi:
					switch(theAction)
					{
						case ClientAction.Connect:
							try
							{								
								((SdiClient)theClient).Connect();
							}
							catch(ObjectDisposedException expODEConn)
							{
								errorString = "The SDI Client could not connect.\n";
								ErrorTools.doODE(expODEConn, errorString, "Connection Manager");
							}
							catch(GeneralException expGEConn)
							{
								errorString = "An error occured.\n";
								if(expGEConn.FailCode != 0)
								{
									errorString += subMemory.get_ErrorMessage(expGEConn.FailCode);
								}

								ErrorTools.doGE(expGEConn, errorString, "Connection Manager");
							}
							break;

						case ClientAction.Create:
							theClient = new SdiClient(hostNameProp, aUserId, aPassword, 
								Module, Transport);
							break;

						case ClientAction.Dispose:
							((SdiClient)theClient).Dispose();
							break;

						default:
							errorString = "Invalid action to be taken on the SDI client.  ";
							MessageBox.Show(errorString, "Connection Manager Error", 
								MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
							break;
					}
					break;
				// An unknown client type lands here for every action; on Connect the non-empty
				// errorString still sets m_Event below, so the wait ends.
				default:
					errorString = "Invalid client type.  ";
					errorString += "The connection manager can not be created.";
					MessageBox.Show(errorString, "Connection Manager Error", 
							MessageBoxButtons.OKCancel, MessageBoxIcon.Information);
					break;
			}

			// A connect that failed here raises no handler event, so the waiting caller is released.
			if(theAction == ClientAction.Connect && errorString != "")
				m_Event.Set();
		}

		// returns the part of the connection string before the colon (":")
		// or the entire string if colon not there.
		private string ParseConnectionStrforKey(string ConnectionStr)
		{
			int colonLocation;

			// For "hostA:42" the first colon is at index 5, so "hostA" is returned.
			colonLocation = ConnectionStr.IndexOf(':');
			if(colonLocation != -1)
			{
				// the string before the colon is the host URL key
				return ConnectionStr.Substring(0, colonLocation);
			}

			return ConnectionStr;
		}

		// returns the ESN if known, -1l if not
		private long ParseConnectionStrforComp(string ConnectionStr)
		{
			int colonLocation, i;
			SystemView.ComputerNode curComp;

			// Everything after the first colon must parse as a 64-bit integer; Convert.ToInt64
			// throws FormatException otherwise, e.g. for "hostA:x".
			colonLocation = ConnectionStr.IndexOf(':');
			if(colonLocation != -1)
			{
				// the string before the colon is the host URL key, 
				// after the colon is the computer ESN
				return Convert.ToInt64(ConnectionStr.Substring(colonLocation + 1));
			}

			if(subMemory == null)
			{
				return -1l;
			}

			// Without a colon the whole string is treated as a URL and compared case-insensitively
			// with each stored host; the first match wins, so "HOSTA" finds a host stored as
			// "hostA".
			for(i = 0; i < subMemory.HostCount; i++)
			{
				curComp = subMemory.get_Host(i);
				if(String.Compare(ConnectionStr, curComp.Url, true) == 0)
				{
					return curComp.Esn;
				} 
			}
			return -1l;
		}

		/// <summary>
		/// Releases the FileTools and disposes the SystemView memory; theClient is not touched here
		/// and is disposed through manipulateClient with ClientAction.Dispose.
		/// </summary>
		public void CleanMe()
		{
			if(theFT != null)
			{
				theFT.CleanMe();
				theFT = null;
			}

			if(subMemory != null)
				subMemory.Dispose();
		}

		/// <summary>
		/// Actions understood by manipulateClient; Create must come before Connect or Dispose,
		/// since both cast theClient.
		/// </summary>
		public enum ClientAction
		{
			Create = 0,
			Connect,
			Dispose
		}

		/// <summary>
		/// Selects the concrete client class; only Ssi clients get FileTools after connecting.
		/// </summary>
		public enum ClientType
		{
			Ssi = 0,
			Dpi,
			MsgI,
			Sdi
		};
	}
}
