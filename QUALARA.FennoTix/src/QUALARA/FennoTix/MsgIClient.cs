using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace QUALARA.FennoTix
{
	/// <summary>
	/// Implementation class for CCmiClient
	/// </summary>
	
	public partial class MsgIClient : DorterenClient
	{
		/// <summary>
		/// Event handler signature for handling MiscDataMsgEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the MiscDataMsgEventArgs class
		/// </param>
		[Serializable]
		public delegate void  MiscDataMsgEventHandler(object sender, MiscDataMsgEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling MiscDataRspEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the MiscDataRspEventArgs class
		/// </param>
		[Serializable]
		public delegate void  MiscDataRspEventHandler(object sender, MiscDataRspEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling LongMsgEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the LongMsgEventArgs class
		/// </param>
		[Serializable]
		public delegate void  LongMsgEventHandler(object sender, LongMsgEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling LongRspEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the LongRspEventArgs class
		/// </param>
		[Serializable]
		public delegate void  LongRspEventHandler(object sender, LongRspEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling DecodedLongMsgEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the DecodedLongMsgEventArgs class
		/// </param>
		[Serializable]
		public delegate void  DecodedLongMsgEventHandler(object sender, DecodedLongMsgEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling DecodedLongRspEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the DecodedLongRspEventArgs class
		/// </param>
		[Serializable]
		public delegate void  DecodedLongRspEventHandler(object sender, DecodedLongRspEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling CanMsgEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the CanMsgEventArgs class
		/// </param>
		[Serializable]
		public delegate void  CanMsgEventHandler(object sender, CanMsgEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling CanRspEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the CanRspEventArgs class
		/// </param>
		[Serializable]
		public delegate void  CanRspEventHandler(object sender, CanRspEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling MsgDeliveredEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the MsgDeliveredEventArgs class
		/// </param>
		[Serializable]
		public delegate void  MsgDeliveredEventHandler(object sender, MsgDeliveredEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling MsgXStatusEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the MsgXStatusEventArgs class
		/// </param>
		[Serializable]
		public delegate void  MsgXStatusEventHandler(object sender, MsgXStatusEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling MCREvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the MCREventArgs class
		/// </param>
		[Serializable]
		public delegate void  MCREventHandler(object sender, MCREventArgs e);
		
		/// <summary>
		/// Event handler signature for handling ServiceLevelEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the ServiceLevelEventArgs class
		/// </param>
		[Serializable]
		public delegate void  ServiceLevelEventHandler(object sender, ServiceLevelEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling GroupRspEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the GroupRspEventArgs class
		/// </param>
		[Serializable]
		public delegate void  GroupRspEventHandler(object sender, GrpRspEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling AliasChangedEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the AliasChngEventArgs class
		/// </param>
		[Serializable]
		public delegate void  AliasChangedEventHandler(object sender, AliasChngEventArgs e);
		
		/// <summary>
		/// Event handler signature for handling AddDataChngEvents
		/// </summary>
		/// <param name="sender">
		/// Source object of a event
		/// </param>
		/// <param name="e">
		/// Instance of the AddDataChangeEventArgs class
		/// </param>
		[Serializable]
		public delegate void  AddDataChngEventHandler(object sender, AddDataChngEventArgs e);
		
		#region Public methods
/// <summary>
		/// Releases resources allocated by the client object. A client's 
		/// lifetime is controlled (and can be terminated) via the Dispose 
		/// method - if an application does not explicitly call Dispose, then 
		/// garbage collection handles its lifetime. 
		/// 
		/// Then, once a client object is disposed, its methods should no 
		/// longer be invoked (and will throw an ObjectDisposedException). 
		/// Even though the client call is disposed, a terminated client's 
		/// event handlers can still be invoked. To guarantee no further 
		/// calls, detach the client's event handlers before disposing the 
		/// client.
		/// </summary>
		public sealed override unsafe void Dispose()
		{
			// Dispose uses the same lock as the synchronized event add and remove accessors,
			// because both lock on this object.
			System.Object objTemp;
			Monitor.Enter((objTemp = this));
			try
			{
				// A repeated Dispose returns here, so native shutdown happens at most once.
				if (m_Disposed)
					return ;
				try
				{
					// The client event is destroyed before the proxy is shut down. If this call
					// throws, the proxy shutdown below is skipped, but the finally block still
					// marks the client as disposed.
					if (m_ClientEvent != null)
					{
						Module1.DestroyClientEvent(m_ClientEvent, 1);
						m_ClientEvent = null;
					}
					// The proxy is set to null after shutdown so it cannot be shut down a second
					// time.
					if (m_Proxy != null)
					{
						Module1.ShutdownCmiClient((CmiClientState*) m_Proxy);
						m_Proxy = null;
					}
					System.GC.SuppressFinalize(this);
				}
				finally
				{
					// This runs even when a native call above throws, so the disposed flag is
					// always set once Dispose gets this far.
					base.Dispose();
					m_Disposed = true;
				}
			}
			finally
			{
				Monitor.Exit(objTemp);
			}
		}
		/// <summary>
		/// Connects to Uplink I. Before connecting, the Message I Client is in 
		/// an unintitialized state; after its initialized, you can begin TX and 
		/// RX operations. The Dispose method is used to free resources 
		/// associated with an initialized client (and clear it back to being 
		/// uninitialized).
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while connecting
		/// </exception>
		public unsafe void  Connect()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// Zero means connected, and any other result is raised as a GeneralException.
			long result = Module1.TClientPair_P_CTX_Connect((CmiClientState*) m_Proxy);
			if (result != 0)
				throw new GeneralException(result);
		}
		/// <summary>
		/// Disconnects from Uplink I. Event handlers may still be invoked 
		/// after a disconnect is called.
		/// </summary>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while disconnecting
		/// </exception>
		public unsafe void  Disconnect()
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			// A nonzero result is raised as a GeneralException. Handlers stay attached, so events
			// can still arrive after a disconnect.
			long result = Module1.CTriClient_Disconnect((CTriClient*) m_Proxy);
			if (result != 0)
				throw new GeneralException(result);
		}
		/// <summary>
		/// Use this method for registering a cookie for your messages that are 
		/// delivered to the system. If no cookie is defined the default cookie of 0 
		/// is used. This may impact logging negatively if multiple programs use the 
		/// Message I Client with the  same login credentials at the same time.
		/// </summary>
		/// <param name="cookie">
		/// A 32-bit cookie for your messages
		/// </param>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while setting the cookie
		/// </exception>
		public void  SetCookie(long cookie)
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			unsafe
			{
				System.UInt32 result;
				// The cookie is cut to 32 bits and only the low bits are kept. For example, -1
				// becomes 4294967295 and 4294967296 becomes 0. When no cookie is set, the default
				// cookie is 0.
				System.UInt32 cook = (System.UInt32) cookie;
				result = Module1.CCmiClient_SetCookie((CCmiClient*) m_Proxy, cook);
				if (result != 0)
				{
					throw new GeneralException((long) result);
				}
			}
		}
		/// <summary>
		/// Use this method for enabling service level status events that are 
		/// delivered to the system. By default, this option is disabled. It may 
		/// be beneficial to enable this option to track your program's registered 
		/// Message I devices.
		/// </summary>
		/// <param name="enable">
		/// True enables and False disables serive level status events
		/// </param>
		/// <exception cref="System.ObjectDisposedException">
		/// Thrown when a disposed client's method is invoked
		/// </exception>
		/// <exception cref="QUALARA.FennoTix.GeneralException">
		/// Thrown when a failure occurs while disabling/enabling service level status events
		/// </exception>
		public void  EnableServiceLevel(System.Boolean enable)
		{
			if (m_Disposed)
			{
				throw new System.ObjectDisposedException(ToString());
			}
			unsafe
			{
				System.UInt32 result;
				// The flag is passed straight through to the native call, and any nonzero result
				// is thrown as a GeneralException.
				result = Module1.CCmiClient_EnableServiceLevel((CCmiClient*) m_Proxy, enable);
				if (result != 0)
				{
					throw new GeneralException((long) result);
				}
			}
		}
		/// <summary>
		/// Each On method can be overridden to intercept an event before the subscribers see it.
		/// With no subscribers it does nothing, which leaves the responder undisposed.
		/// </summary>
		protected virtual void OnMiscDataMsg(object sender, MiscDataMsgEventArgs e)
		{
			// The field is read into the checks and the call separately, so a handler removed on
			// another thread between these reads can change what is invoked.
			if ((System.Object) m_MiscDataMsgEvent != null)
			{
				if ((MiscDataMsgEventHandler) m_MiscDataMsgEvent != null)
					m_MiscDataMsgEvent(sender, e);
			}
		}
		
		protected virtual void OnMiscDataRsp(object sender, MiscDataRspEventArgs e)
		{
			if ((System.Object) m_MiscDataRspEvent != null)
			{
				if ((MiscDataRspEventHandler) m_MiscDataRspEvent != null)
					m_MiscDataRspEvent(sender, e);
			}
		}
		
		protected virtual void OnLongMsg(object sender, LongMsgEventArgs e)
		{
			if ((System.Object) m_LongMsgEvent != null)
			{
				if ((LongMsgEventHandler) m_LongMsgEvent != null)
					m_LongMsgEvent(sender, e);
			}
		}
		
		protected virtual void OnLongRsp(object sender, LongRspEventArgs e)
		{
			if ((System.Object) m_LongRspEvent != null)
			{
				if ((LongRspEventHandler) m_LongRspEvent != null)
					m_LongRspEvent(sender, e);
			}
		}
		
		protected virtual void OnDecodedLongMsg(object sender, DecodedLongMsgEventArgs e)
		{
			if ((System.Object) m_DecodedLongMsgEvent != null)
			{
				if ((DecodedLongMsgEventHandler) m_DecodedLongMsgEvent != null)
					m_DecodedLongMsgEvent(sender, e);
			}
		}
		
		protected virtual void OnDecodedLongRsp(object sender, DecodedLongRspEventArgs e)
		{
			if ((System.Object) m_DecodedLongRspEvent != null)
			{
				if ((DecodedLongRspEventHandler) m_DecodedLongRspEvent != null)
					m_DecodedLongRspEvent(sender, e);
			}
		}
		
		protected virtual void OnCanMsg(object sender, CanMsgEventArgs e)
		{
			if ((System.Object) m_CanMsgEvent != null)
			{
				if ((CanMsgEventHandler) m_CanMsgEvent != null)
					m_CanMsgEvent(sender, e);
			}
		}
		
		protected virtual void OnCanRsp(object sender, CanRspEventArgs e)
		{
			if ((System.Object) m_CanRspEvent != null)
			{
				if ((CanRspEventHandler) m_CanRspEvent != null)
					m_CanRspEvent(sender, e);
			}
		}
		
		protected virtual void OnMsgDelivered(object sender, MsgDeliveredEventArgs e)
		{
			if ((System.Object) m_MsgDeliveredEvent != null)
			{
				if ((MsgDeliveredEventHandler) m_MsgDeliveredEvent != null)
					m_MsgDeliveredEvent(sender, e);
			}
		}
		
		protected virtual void OnMsgXStatus(object sender, MsgXStatusEventArgs e)
		{
			if ((System.Object) m_MsgXStatusEvent != null)
			{
				if ((MsgXStatusEventHandler) m_MsgXStatusEvent != null)
					m_MsgXStatusEvent(sender, e);
			}
		}
		
		protected virtual void OnMCR(object sender, MCREventArgs e)
		{
			if ((System.Object) m_MCREvent != null)
			{
				if ((MCREventHandler) m_MCREvent != null)
					m_MCREvent(sender, e);
			}
		}
		
		protected virtual void OnServiceLevel(object sender, ServiceLevelEventArgs e)
		{
			if ((System.Object) m_ServiceLevelEvent != null)
			{
				if ((ServiceLevelEventHandler) m_ServiceLevelEvent != null)
					m_ServiceLevelEvent(sender, e);
			}
		}
		
		protected virtual void OnGroupRsp(object sender, GrpRspEventArgs e)
		{
			if ((System.Object) m_GroupRspEvent != null)
			{
				if ((GroupRspEventHandler) m_GroupRspEvent != null)
					m_GroupRspEvent(sender, e);
			}
		}
		
		protected virtual void OnAliasChanged(object sender, AliasChngEventArgs e)
		{
			if ((System.Object) m_AliasChangedEvent != null)
			{
				if ((AliasChangedEventHandler) m_AliasChangedEvent != null)
					m_AliasChangedEvent(sender, e);
			}
		}
		
		protected virtual void OnAditionalDataChanged(object sender, AddDataChngEventArgs e)
		{
			if ((System.Object) m_AddDataChngEvent != null)
			{
				if ((AddDataChngEventHandler) m_AddDataChngEvent != null)
					m_AddDataChngEvent(sender, e);
			}
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Notifies the client of a received Message I application message with
		/// a no payload or single longinteger payload.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="data">
		/// Payload of the event - nonzero/nonOTA-Registration indicates a long integer payload
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyMiscDataMsg(MsgIMessageKey messageKey, long data, MsgIRspTx_General responder)
		{
			// Every Notify method follows the same contract. A handler must dispose the responder,
			// normally by responding. Otherwise the transaction is answered automatically, and no
			// exception ever reaches the native caller except one thrown by Respond itself.
			DorterenException genExc = null;
			try
			{
				OnMiscDataMsg(this, new MiscDataMsgEventArgs(messageKey, data, responder));
				// A responder that is still undisposed after the handlers run means nobody
				// answered. This includes the case where there are no subscribers at all, and that
				// case is answered with TransactionNotSupported.
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				// If a handler responded and then threw, Respond is called again on an already
				// disposed responder. What that does depends on the responder.
				responder.Respond(1091568640L);
			}
		}
		/// <summary>
		/// Notifies the client of a received Message I message  response with
		/// a no payload or single longinteger payload.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="data">
		/// Payload of the event - nonzero/nonOTA-Registration indicates a long integer payload
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyMiscDataRsp(MsgIMessageKey messageKey, long data, MsgIRspTx_General responder)
		{
			// The same rule as for messages applies here: a response event that is not answered by
			// a handler gets an automatic failure reply.
			DorterenException genExc = null;
			try
			{
				OnMiscDataRsp(this, new MiscDataRspEventArgs(messageKey, data, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I long message.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="payload">
		/// Payload of the event
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyLongMsg(MsgIMessageKey messageKey, System.Byte[] payload, MsgIRspTx_General responder)
		{
			// The payload array is passed to handlers as it is, so handlers share the same byte
			// array.
			DorterenException genExc = null;
			try
			{
				OnLongMsg(this, new LongMsgEventArgs(messageKey, payload, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I long message response.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="payload">
		/// Payload of the event
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyLongRsp(MsgIMessageKey messageKey, System.Byte[] payload, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				OnLongRsp(this, new LongRspEventArgs(messageKey, payload, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I decoded long message.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="DecodedPayload">
		/// Payload of the decoded event
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyDecodedLongMsg(MsgIMessageKey messageKey, MsgIDecodedPayload DecodedPayload, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				// The decoded payload object is handed to the event args as it is and is not
				// copied here.
				OnDecodedLongMsg(this, new DecodedLongMsgEventArgs(messageKey, DecodedPayload, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I decoded long message response.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="DecodedPayload">
		/// Payload of the decoded event
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyDecodedLongRsp(MsgIMessageKey messageKey, MsgIDecodedPayload DecodedPayload, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				OnDecodedLongRsp(this, new DecodedLongRspEventArgs(messageKey, DecodedPayload, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I canned message.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="MsgData">
		/// Contents of a canned message event and information necessary to send a response
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyCanMsg(MsgIMessageKey messageKey, MsgICannedMsgInfo MsgData, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				// Canned message data is passed unchanged to the event args.
				OnCanMsg(this, new CanMsgEventArgs(messageKey, MsgData, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I canned message response.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="MsgData">
		/// Contents of a canned message event and information necessary to send a response
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyCanRsp(MsgIMessageKey messageKey, MsgICannedMsgInfo MsgData, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				OnCanRsp(this, new CanRspEventArgs(messageKey, MsgData, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I message delivered indication.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="result">
		/// Result of a message event - pending/committed/discarded
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyMsgDelivered(MsgIMessageKey messageKey, long result, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				// The delivery result is passed through as a raw long, and no range check is made
				// here.
				OnMsgDelivered(this, new MsgDeliveredEventArgs(messageKey, result, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I extended status code event.
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="statusCode">
		/// Extended status code event
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyMsgXStatus(MsgIMessageKey messageKey, long statusCode, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				// The status code is cast to CmiMsgXStatus without validation, so a code with no
				// named member reaches handlers as an unnamed enum value.
				OnMsgXStatus(this, new MsgXStatusEventArgs(messageKey, (CmiMsgXStatus) statusCode, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received Message I Mobile Created Reply (MCR).
		/// </summary>
		/// <param name="messageKey">
		/// Information used to respond to a message
		/// </param>
		/// <param name="MsgData">
		/// Contents of an MCR event and information necessary to send a response
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyMCR(MsgIMessageKey messageKey, MsgIMCRInfo MsgData, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				OnMCR(this, new MCREventArgs(messageKey, MsgData, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a Message I service level event.
		/// </summary>
		/// <param name="svcLevel">
		/// Contents of an service level event
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyServiceLevel(MsgIServiceLevel svcLevel, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				// Service level events carry no message key, but they still need the responder to
				// be completed just like the other events.
				OnServiceLevel(this, new ServiceLevelEventArgs(svcLevel, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		
		/// <summary>
		/// Notifies the client of a received group response from Message I 
		/// </summary>
		/// <param name="messageKey">
		/// Information about the device that responded to a group
		/// </param>
		/// <param name="MsgData">
		/// Payload containing group ID and responding device
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyGroupRsp(MsgIMessageKey messageKey, MsgIGrpRspInfo MsgData, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				// Group responses use the same auto-reply rule: a group response that no handler
				// answers is failed with TransactionNotSupported.
				OnGroupRsp(this, new GrpRspEventArgs(messageKey, MsgData, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		/// <summary>
		/// Notifies the client of a modified device alias ID
		/// </summary>
		/// <param name="PAddr">
		/// Message I address of modified device
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyAliasChanged(long PAddr, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				// Alias change notices must also be answered by a handler, or they are failed
				// automatically.
				OnAliasChanged(this, new AliasChngEventArgs(PAddr, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}

		/// <summary>
		/// Notifies the client of a modified device additional data
		/// </summary>
		/// <param name="PAddr">
		/// Message I address of modified device
		/// </param>
		/// <param name="DataIndex">
		/// Index of the modified additional data
		/// </param>
		/// <param name="responder">
		/// Mechanism used to respond to a Message I
		/// </param>
		internal void  NotifyAdditionalDataChanged(long PAddr, long DataIndex, MsgIRspTx_General responder)
		{
			DorterenException genExc = null;
			try
			{
				// The additional-data index is passed through unchecked.
				OnAditionalDataChanged(this, new AddDataChngEventArgs(PAddr, DataIndex, responder));
				if (!responder.IsDisposed())
				{
					throw new CmiException(CmiErrorCode.TransactionNotSupported);
				}
			}
			catch (DorterenException sgExc)
			{
				genExc = sgExc;
				responder.Respond(genExc.FailCode);
			}
			catch (System.Exception)
			{
				responder.Respond(1091568640L);
			}
		}
		#endregion

		#region Private methods
		#endregion

		#region Data members

		#region Public members

		/// <summary>
		/// Occurs when a Misc Data Message event is received
		/// </summary>
		public event MiscDataMsgEventHandler MiscDataMsgEvent
		{
			// Synchronized add and remove accessors lock on this object, so they serialize with
			// each other and with Dispose.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_MiscDataMsgEvent = (MsgIClient.MiscDataMsgEventHandler) System.Delegate.Combine((System.Delegate) m_MiscDataMsgEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				// Removing a handler that was never added leaves the list unchanged. When the last
				// handler is removed, the field becomes null.
				m_MiscDataMsgEvent = (MsgIClient.MiscDataMsgEventHandler) System.Delegate.Remove((System.Delegate) m_MiscDataMsgEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_MiscDataMsgEvent(object i1, MiscDataMsgEventArgs i2)
		{
			// Unlike the On methods, the raise methods skip the responder check. Handler
			// exceptions propagate to the caller of this method.
			if ((System.Object) m_MiscDataMsgEvent != null)
				m_MiscDataMsgEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Misc Data Response event is received
		/// </summary>
		public event MiscDataRspEventHandler MiscDataRspEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_MiscDataRspEvent = (MsgIClient.MiscDataRspEventHandler) System.Delegate.Combine((System.Delegate) m_MiscDataRspEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_MiscDataRspEvent = (MsgIClient.MiscDataRspEventHandler) System.Delegate.Remove((System.Delegate) m_MiscDataRspEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_MiscDataRspEvent(object i1, MiscDataRspEventArgs i2)
		{
			if ((System.Object) m_MiscDataRspEvent != null)
				m_MiscDataRspEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Long Message event is received
		/// </summary>
		public event LongMsgEventHandler LongMsgEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_LongMsgEvent = (MsgIClient.LongMsgEventHandler) System.Delegate.Combine((System.Delegate) m_LongMsgEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_LongMsgEvent = (MsgIClient.LongMsgEventHandler) System.Delegate.Remove((System.Delegate) m_LongMsgEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_LongMsgEvent(object i1, LongMsgEventArgs i2)
		{
			if ((System.Object) m_LongMsgEvent != null)
				m_LongMsgEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Long Response event is received
		/// </summary>
		public event LongRspEventHandler LongRspEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_LongRspEvent = (MsgIClient.LongRspEventHandler) System.Delegate.Combine((System.Delegate) m_LongRspEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_LongRspEvent = (MsgIClient.LongRspEventHandler) System.Delegate.Remove((System.Delegate) m_LongRspEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_LongRspEvent(object i1, LongRspEventArgs i2)
		{
			if ((System.Object) m_LongRspEvent != null)
				m_LongRspEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Decoded Long Message event is received
		/// </summary>
		public event DecodedLongMsgEventHandler DecodedLongMsgEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_DecodedLongMsgEvent = (MsgIClient.DecodedLongMsgEventHandler) System.Delegate.Combine((System.Delegate) m_DecodedLongMsgEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_DecodedLongMsgEvent = (MsgIClient.DecodedLongMsgEventHandler) System.Delegate.Remove((System.Delegate) m_DecodedLongMsgEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_DecodedLongMsgEvent(object i1, DecodedLongMsgEventArgs i2)
		{
			if ((System.Object) m_DecodedLongMsgEvent != null)
				m_DecodedLongMsgEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Decoded Long Response event is received
		/// </summary>
		public event DecodedLongRspEventHandler DecodedLongRspEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_DecodedLongRspEvent = (MsgIClient.DecodedLongRspEventHandler) System.Delegate.Combine((System.Delegate) m_DecodedLongRspEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_DecodedLongRspEvent = (MsgIClient.DecodedLongRspEventHandler) System.Delegate.Remove((System.Delegate) m_DecodedLongRspEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_DecodedLongRspEvent(object i1, DecodedLongRspEventArgs i2)
		{
			if ((System.Object) m_DecodedLongRspEvent != null)
				m_DecodedLongRspEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Canned Message event is received
		/// </summary>
		public event CanMsgEventHandler CanMsgEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_CanMsgEvent = (MsgIClient.CanMsgEventHandler) System.Delegate.Combine((System.Delegate) m_CanMsgEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_CanMsgEvent = (MsgIClient.CanMsgEventHandler) System.Delegate.Remove((System.Delegate) m_CanMsgEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_CanMsgEvent(object i1, CanMsgEventArgs i2)
		{
			if ((System.Object) m_CanMsgEvent != null)
				m_CanMsgEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Canned Response event is received
		/// </summary>
		public event CanRspEventHandler CanRspEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_CanRspEvent = (MsgIClient.CanRspEventHandler) System.Delegate.Combine((System.Delegate) m_CanRspEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_CanRspEvent = (MsgIClient.CanRspEventHandler) System.Delegate.Remove((System.Delegate) m_CanRspEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_CanRspEvent(object i1, CanRspEventArgs i2)
		{
			if ((System.Object) m_CanRspEvent != null)
				m_CanRspEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Message Delivered event is received
		/// </summary>
		public event MsgDeliveredEventHandler MsgDeliveredEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_MsgDeliveredEvent = (MsgIClient.MsgDeliveredEventHandler) System.Delegate.Combine((System.Delegate) m_MsgDeliveredEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_MsgDeliveredEvent = (MsgIClient.MsgDeliveredEventHandler) System.Delegate.Remove((System.Delegate) m_MsgDeliveredEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_MsgDeliveredEvent(object i1, MsgDeliveredEventArgs i2)
		{
			if ((System.Object) m_MsgDeliveredEvent != null)
				m_MsgDeliveredEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Message Extended Status event is received
		/// </summary>
		public event MsgXStatusEventHandler MsgXStatusEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_MsgXStatusEvent = (MsgIClient.MsgXStatusEventHandler) System.Delegate.Combine((System.Delegate) m_MsgXStatusEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_MsgXStatusEvent = (MsgIClient.MsgXStatusEventHandler) System.Delegate.Remove((System.Delegate) m_MsgXStatusEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_MsgXStatusEvent(object i1, MsgXStatusEventArgs i2)
		{
			if ((System.Object) m_MsgXStatusEvent != null)
				m_MsgXStatusEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Message Modem Created Reply event is received
		/// </summary>
		public event MCREventHandler MCREvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_MCREvent = (MsgIClient.MCREventHandler) System.Delegate.Combine((System.Delegate) m_MCREvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_MCREvent = (MsgIClient.MCREventHandler) System.Delegate.Remove((System.Delegate) m_MCREvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_MCREvent(object i1, MCREventArgs i2)
		{
			if ((System.Object) m_MCREvent != null)
				m_MCREvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Service Level event is received
		/// </summary>
		public event ServiceLevelEventHandler ServiceLevelEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_ServiceLevelEvent = (MsgIClient.ServiceLevelEventHandler) System.Delegate.Combine((System.Delegate) m_ServiceLevelEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_ServiceLevelEvent = (MsgIClient.ServiceLevelEventHandler) System.Delegate.Remove((System.Delegate) m_ServiceLevelEvent, (System.Delegate) value);
			}
		}
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_ServiceLevelEvent(object i1, ServiceLevelEventArgs i2)
		{
			if ((System.Object) m_ServiceLevelEvent != null)
				m_ServiceLevelEvent.Invoke(i1, i2);
		}
		
		/// <summary>
		/// Occurs when a Group Response event is received
		/// </summary>
		public event GroupRspEventHandler GroupRspEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_GroupRspEvent = (MsgIClient.GroupRspEventHandler) System.Delegate.Combine((System.Delegate) m_GroupRspEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_GroupRspEvent = (MsgIClient.GroupRspEventHandler) System.Delegate.Remove((System.Delegate) m_GroupRspEvent, (System.Delegate) value);
			}
		}
		
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_GroupRspEvent(object i1, GrpRspEventArgs i2)
		{
			if ((System.Object) m_GroupRspEvent != null)
				m_GroupRspEvent.Invoke(i1, i2);
		}
		/// <summary>
		/// Occurs when an aliasChanged event is received
		/// </summary>
		public event AliasChangedEventHandler AliasChangedEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_AliasChangedEvent = (MsgIClient.AliasChangedEventHandler) System.Delegate.Combine((System.Delegate) m_AliasChangedEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_AliasChangedEvent = (MsgIClient.AliasChangedEventHandler) System.Delegate.Remove((System.Delegate) m_AliasChangedEvent, (System.Delegate) value);
			}
		}
		
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_AliasChangedEvent(object i1, AliasChngEventArgs i2)
		{
			if ((System.Object) m_AliasChangedEvent != null)
				m_AliasChangedEvent.Invoke(i1, i2);
		}
		/// <summary>
		/// Occurs when an addDataChngEvent event is received
		/// </summary>
		public event AddDataChngEventHandler AddDataChngEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{ 
				m_AddDataChngEvent = (MsgIClient.AddDataChngEventHandler) System.Delegate.Combine((System.Delegate) m_AddDataChngEvent, (System.Delegate) value); 
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{   
				m_AddDataChngEvent = (MsgIClient.AddDataChngEventHandler) System.Delegate.Remove((System.Delegate) m_AddDataChngEvent, (System.Delegate) value);
			}
		}
		
		
		/// <summary>
		/// Raised when the event occurs for passing the event to all the 
		/// registered subscribers
		/// </summary>
		protected void  raise_AddDataChngEvent(object i1, AddDataChngEventArgs i2)
		{
			if ((System.Object) m_AddDataChngEvent != null)
				m_AddDataChngEvent.Invoke(i1, i2);
		}

		#endregion

		#region Internal members
		#endregion

		#region Private members
		/// <summary>
		/// These fields hold the multicast delegates behind the events. A null field means no
		/// subscribers, and in that case every incoming event of that kind is auto-answered with a
		/// failure.
		/// </summary>
		private MiscDataMsgEventHandler m_MiscDataMsgEvent;
		private MiscDataRspEventHandler m_MiscDataRspEvent;
		private LongMsgEventHandler m_LongMsgEvent;
		private LongRspEventHandler m_LongRspEvent;
		private DecodedLongMsgEventHandler m_DecodedLongMsgEvent;
		private DecodedLongRspEventHandler m_DecodedLongRspEvent;
		private CanMsgEventHandler m_CanMsgEvent;
		private CanRspEventHandler m_CanRspEvent;
		private MsgDeliveredEventHandler m_MsgDeliveredEvent;
		private MsgXStatusEventHandler m_MsgXStatusEvent;
		private MCREventHandler m_MCREvent;
		private ServiceLevelEventHandler m_ServiceLevelEvent;
		private GroupRspEventHandler m_GroupRspEvent;
		private AliasChangedEventHandler m_AliasChangedEvent;
		private AddDataChngEventHandler m_AddDataChngEvent;
		#endregion

		#endregion
	}
}
