/*
 * Runs requests to a Dock Server one at a time over a TCP connection that it opens on demand and
 * closes when idle. Each public request builds a Transaction and posts it as a Message to the
 * Actor, as do the timer tick and every socket callback, so the _Impl handlers that change queue
 * and connection state run only from Message.Execute. CheckQ is the single decision point: it
 * connects when work is pending, starts the next Transaction when connected and free, or
 * disconnects when nothing is left and the hold countdown is over. A Transaction encodes its own
 * request packet and decodes the reply, passing the result to the caller's ICliPullClient. A 1 Hz
 * timer drives the per-transaction timeout and the hold countdown, which re-runs CheckQ when it
 * expires.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Collections;
using System.Timers;
using Qualara.DockServer;
using System.Linq;

namespace Qualara
    {
    // This class communicates with the Dock Server on behalf of the rest of the application.
    // A queue is kept of each transaction that needs to happen with the Dock Server.  One
    // transaction is done at a time.
    public sealed class DockClient : ICliPullServer, IDisposable
        {
        /// <summary>
        /// Pending transactions in arrival order; ExecNextTran moves the head into m_CurTran, so
        /// the one in flight is no longer counted here.
        /// </summary>
        private Queue<Transaction> m_TranQ;

        /// <summary>
        /// Connect replaces this with a new Socket on every attempt, so the one made in the
        /// constructor is only a placeholder until the first connect.
        /// </summary>
        private Socket m_ClientSocket;
        /// <summary>
        /// Host name and port handed to BeginConnect; the constructor replaces an empty host or a
        /// zero port with defaults.
        /// </summary>
        private String m_Url;
        private Int32 m_Port;
        private bool m_Disposed;

        // Socket Stuff
        Int32 m_TransactionTimer;
        /// <summary>
        /// Seconds left before CheckQ runs again from the tick; while it is non-zero, CheckQ will
        /// not disconnect an idle connection. Zero means no countdown.
        /// </summary>
        Int32 m_HoldTimer;
        /// <summary>
        /// CheckQ starts a connection only while this is zero.
        /// </summary>
        Int32 m_ReconnectTimer;

        private enum ConnectStateType
            {
                Disconnected, Connecting, Connected, Broken
            };
        /// <summary>
        /// Connect acts only from Disconnected and Disconnect only from Connected, so this value
        /// guards against overlapping connects or repeated shutdowns.
        /// </summary>
        ConnectStateType m_ConnectState;

        private enum TransactionStateType
        {
            Idle, Sending, Receiving, Broken
        };
        /// <summary>
        /// Set to Sending when a request goes out, Receiving after EndSend, Idle when a reply is
        /// complete or a receive fails, and Broken on timeout; the queue logic in CheckQ does not
        /// read it.
        /// </summary>
        TransactionStateType m_TransactionState;

        /// <summary>
        /// Non-null while a transaction is in flight; ExecNextTran starts nothing while it is set,
        /// which is what keeps one transaction on the wire at a time.
        /// </summary>
        private Transaction m_CurTran;
        /// <summary>
        /// Reply being assembled; Read asks it for the next buffer and ReadHandler_Impl reports
        /// each byte count back to it.
        /// </summary>
        private SPacketRx m_CurRxPacket;
        private SPacketTx m_CurTxPacket;


        /// <summary>
        /// Ticks once a second after Start; each tick only posts a HandleTick message.
        /// </summary>
        private System.Timers.Timer m_Timer;

        /// <summary>
        /// Every public entry point and callback posts to this queue instead of touching state
        /// directly.
        /// </summary>
        private Actor m_Actor;
        private IDockClientMonitor m_Monitor;
        private LoggerNode m_Logger;
        
        /// <summary>
        /// Carries one unit of work to the Actor: the action and, depending on the constructor
        /// used, a Transaction or the IAsyncResult from a socket callback.
        /// </summary>
        private class Message : messageQ.IMessage
            {
            public enum ActionType
            {
                AddTransaction, HandleTick, HandleSend, HandleRead, HandleConnect, Stop
            };


            private ActionType m_Action;
            private Transaction m_Transaction;
            private DockClient m_Client;
            private IAsyncResult m_AsyncResult;

            public Message(DockClient Client, ActionType a)
                {
                m_Client = Client;
                m_Action = a;
                }

            public Message(DockClient Client, Transaction t)
                {
                m_Client = Client;
                m_Action = ActionType.AddTransaction;
                m_Transaction = t;
                }

            public Message(DockClient Client, ActionType a, IAsyncResult Ar)
                {
                m_Client = Client;
                m_Action = a;
                m_AsyncResult = Ar;
                }

            /// <summary>
            /// Runs when the Actor dequeues the message and forwards to the matching _Impl method
            /// of the DockClient it was created for.
            /// </summary>
            void messageQ.IMessage.Execute()
                {
                switch( m_Action )
                    {
                    case ActionType.AddTransaction:
                        m_Client.AddTransaction_Impl(m_Transaction);
                        break;

                    case ActionType.HandleTick:
                        m_Client.TickHandler_Impl();
                        break;

                    case ActionType.HandleSend:
                        m_Client.SendHandler_Impl(m_AsyncResult);
                        break;

                    case ActionType.HandleRead:
                        m_Client.ReadHandler_Impl(m_AsyncResult);
                        break;

                    case ActionType.HandleConnect:
                        m_Client.ConnectHandler_Impl(m_AsyncResult);
                        break;

                    case ActionType.Stop:
                        m_Client.Stop_Impl( );
                        break;
                    
                    default:
                        break;
                    }
                }
            }

        // Class to maintain one Dock Server transaction
        private class Transaction
            {
            public enum TranType_t
                {
                Version, File, CheckDevice, CreateDevice, ProgInfo, MarkAsProgrammed, MarkAsUpdated, UploadNVLog
                };

            /// <summary>
            /// Only the fields used by this Type's request are filled by its constructor; the
            /// others keep their default values.
            /// </summary>
            private TranType_t Type;
            public ICliPullClient Client;

            // Version & File
            private UInt32 Model;
            private cliFile.ImageTagType ImageTag;

            // Version
            private string Label;
            // File
            private UInt32 Version;

            // Device
            private string SerialNumber;
            
            // UploadNVLog
            private ArraySegment<byte> NVLog;


            // Version constructor
            public Transaction(ICliPullClient Client, UInt32 Model, cliFile.ImageTagType ImageTag, string Label)
                {
                // Version lookup: the request carries Model, ImageTag and Label, and the reply is
                // reported as a version number.
                this.Type = TranType_t.Version;
                this.Client = Client;
                this.Model = Model;
                this.ImageTag = ImageTag;
                this.Label = Label;
                }

            // File constructor
            public Transaction(ICliPullClient Client, UInt32 Model ,cliFile.ImageTagType ImageTag, UInt32 Version)
                {
                // Image download: the same Model and ImageTag with a UInt32 Version; the UInt32
                // last parameter is what selects this overload over the Label one.
                this.Type = TranType_t.File;
                this.Client = Client;
                this.Model = Model;
                this.ImageTag = ImageTag;
                this.Version = Version;
                }

            // Check/Device constructor
            public Transaction(ICliPullClient Client, TranType_t TranType, string SerialNum)
                {
                // Shared by CheckDevice, CreateDevice, ProgInfo and MarkAsProgrammed, whose
                // requests each take only the serial number.
                Type = TranType;
                this.Client = Client;
                SerialNumber = SerialNum;
                }

            /// <summary>
            /// MarkAsUpdated, reporting which image tag and version a device now runs.
            /// </summary>
            public Transaction(ICliPullClient Client, string SerialNum, cliFile.ImageTagType ImageTag, UInt32 Version)
            {
                Type = TranType_t.MarkAsUpdated;
                this.Client = Client;
                SerialNumber = SerialNum;
                this.ImageTag = ImageTag;
                this.Version = Version;
            }

            /// <summary>
            /// UploadNVLog; the segment is kept as given and handed to the encoder when the request
            /// is built.
            /// </summary>
            public Transaction(ICliPullClient Client, string SerialNum, ArraySegment<byte> Log)
            {
                Type = TranType_t.UploadNVLog;
                this.Client = Client;
                SerialNumber = SerialNum;
                NVLog = Log;
            }
            
            // Return a SPacketTx, given a Transaction request
            public SPacketTx GetRequest()
                {
                // Called once by ExecNextTran when the transaction becomes current; the packet
                // returned is what gets sent.
                switch( Type )
                    {
                    case TranType_t.Version:
                        return Packet.Encode_ReqFirmwareVersion(Model, ImageTag, Label);

                    case TranType_t.File:
                        return Packet.Encode_ReqFirmwareImage(Model, ImageTag, Version);

                    case TranType_t.CheckDevice:
                        return Packet.Encode_ReqCheckSerialNumberExists(SerialNumber);

                    case TranType_t.CreateDevice:
                        return Packet.Encode_ReqSerialNumberCreated(SerialNumber);

                    case TranType_t.ProgInfo:
                        return Packet.Encode_ReqProgrammingInfo(SerialNumber);
                        
                    case TranType_t.MarkAsProgrammed:
                        return Packet.Encode_ReqMarkAsProgrammed(SerialNumber);

                    case TranType_t.MarkAsUpdated:
                        return Packet.Encode_ReqUpgradeComplete(SerialNumber, ImageTag, Version);

                    // Besides encoding, dumps the bytes to the console in hex: first the bytes of
                    // the underlying array before the segment's Offset, then the segment itself.
                    case TranType_t.UploadNVLog :
                        UInt32 i;
                        SPacketTx Request;
                        Console.WriteLine("NVLOG=" + NVLog.Count + " Bytes");
                        Request = Packet.Encode_ReqUploadNVLog(SerialNumber, NVLog);
                        // Print the header
                        i=0;
                        Console.WriteLine("------------------------- Header " + NVLog.Offset + " Bytes ----------");
                        for (Int32 j = 0; j < NVLog.Offset; j++)
                        {
                            // A newline follows each byte whose running index is a non-zero
                            // multiple of 32; for example indices 0 to 31 end in a space and index
                            // 32 ends the line, so the first row holds 33 bytes and later rows 32.
                            if ((i % 32) == 0 && i != 0)
                            {
                                Console.Write("{0:X2}\n", NVLog.Array[j]);
                            }
                            else
                            {
                                Console.Write("{0:X2} ", NVLog.Array[j]);
                            }
                            i++;
                        }

                        // Print the NVLOG
                        i = 0;
                        Console.WriteLine("\n------------------------- " + NVLog.Count + " Bytes ----------");
                        // Walks from Offset to Offset + Count, so only the bytes inside the
                        // segment are printed, with its own index i restarting at zero.
                        for (Int32 j = NVLog.Offset; j < NVLog.Count + NVLog.Offset;j++)
                        {
                            if ((i % 32) == 0 && i != 0)
                            {
                                Console.Write("{0:X2}\n", NVLog.Array[j]);
                            }
                            else
                            {
                                Console.Write("{0:X2} ", NVLog.Array[j]);
                            }
                            i++;
                        }
                        Console.WriteLine("\n");
                        return Request;
                    }
                return null;
                }


            /// <summary>
            /// Called from Read once the reply packet is complete. The reply code picks the
            /// decoder; unlisted codes are ignored. The Client hears of the outcome only if
            /// decoding succeeds and Client is set, and the transaction is finished by the caller
            /// either way.
            /// </summary>
            public void HandleResponse(SPacketRx Packet)
                {
                // 512 is decoded as a firmware version, 513 as an image wrapped in a cliFile, 515
                // as programming info, and 32768 as a generic result code.
                switch( Packet.RxCode )
                    {
                    case 512:
                        {
                        UInt32 Version;
                        if( DockServer.Packet.Decode_RspFirmwareVersion(Packet, out Version) &&
                            Client != null )
                            Client.Response(Model, ImageTag, Version);
                        }
                        break;

                    case 513:
                        {
                        ArraySegment<byte> Data;
                        if( DockServer.Packet.Decode_RspFirmwareImage(Packet, out Data) &&
                            Client != null )
                            Client.Response(new cliFile(Data) );
                        }
                        break;

                    case 515:
                        {
                        DevProgrammingInfo ProgInfo;
                        if( DockServer.Packet.Decode_RspProgrammingInfo(Packet, out ProgInfo) &&
                            Client != null )
                            Client.Response(ProgInfo );
                        }
                        break;

                    // Returning a result code
                    case 32768:
                        {
                        UInt32 Result;

                        // The raw UInt32 from the packet is cast to PacketResult before being
                        // passed to the Client.
                        if( DockServer.Packet.Decode_RspResult(Packet, out Result) &&
                            Client != null )
                            Client.Response((PacketResult)Result);
                        }
                        break;
                    }
                }

            /// <summary>
            /// Called when a transaction is abandoned by timeout or a failed receive; with an empty
            /// body, its Client gets no Response in that case.
            /// </summary>
            public void HandleBreak()
                {
                }
            }

        /// <summary>
        /// Sets up state only; nothing connects and the timer stays stopped until Start is called
        /// and a transaction arrives.
        /// </summary>
        public DockClient(Actor Actor, IDockClientMonitor Monitor, ILogger Logger, String ServerUrl, Int32 ServerPort)
            {
            m_Actor = Actor;
            m_Monitor = Monitor;
            m_Logger = new LoggerNode(Logger, "DockClient");
            
            try
                {
                m_Port = ServerPort;
                }

            catch
                {
                m_Port = 443;
                }
            
            // A port of 0 falls back to 443.
            if( m_Port == 0 )
                m_Port = 443;

            try
                {
                m_Url = ServerUrl;
                }
            catch
                {
                m_Url = "dockserver.example";
                }
            
            // A null or empty host falls back to the built-in default name.
            if( String.IsNullOrEmpty(m_Url) )
                m_Url = "dockserver.example";

            m_ConnectState = ConnectStateType.Disconnected;
            m_TransactionState = TransactionStateType.Idle;

            m_TranQ = new Queue<Transaction>( );
            // The receive buffer is set to 1048576 bytes (1024 × 1024), the same as for each
            // socket Connect creates.
            m_ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            m_ClientSocket.ReceiveBufferSize = 1048576;

            m_CurRxPacket = new SPacketRx( );

            // Setup timer
            m_Timer = new System.Timers.Timer(1000.0); // 1 Hz
            // Elapsed is raised on a thread-pool thread, which is why TickHandler only posts to
            // the Actor.
            m_Timer.Elapsed += new ElapsedEventHandler(TickHandler);
            // The interval is configured now, but ticks begin only in Start.
            m_Timer.Stop( );
            }

        /// <summary>
        /// Runs only if Dispose was never called, since Dispose suppresses finalization.
        /// </summary>
        ~DockClient( )
            {
            Dispose( );
            }

        /// <summary>
        /// The m_Disposed flag makes repeat calls do nothing beyond suppressing finalization; the
        /// socket and timer are closed and the queue is dropped, so no further transactions can be
        /// enqueued afterwards.
        /// </summary>
        public void Dispose( )
            {
            if( !m_Disposed )
                {
                m_Disposed = true;

                m_TranQ = null;
                if( m_ClientSocket != null )
                    {
                    m_ClientSocket.Close( );
                    m_ClientSocket = null;
                    }

                if( m_Timer != null )
                    {
                    m_Timer.Close( );
                    m_Timer.Dispose( );
                    m_Timer = null;
                    }
                }

            GC.SuppressFinalize(this);
            }

        /// <summary>
        /// Starts the Actor before the timer so that the first HandleTick has a running queue to
        /// land on.
        /// </summary>
        public void Start( )
            {
            m_Logger.Append("Starting");
            m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);

            m_Actor.Start( );
            m_Timer.Start( );
            }

        /// <summary>
        /// Runs from the Actor queue, so messages posted before the Stop message are handled first.
        /// </summary>
        private void Stop_Impl( )
            {
            m_Logger.Append("Stopping");
            m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);
            
            m_Timer.Stop( );
            m_Actor.Stop( );
            }

        /// <summary>
        /// Posts the stop rather than doing it here, keeping shutdown in order with the other
        /// queued work.
        /// </summary>
        public void Stop( )
            {
            m_Actor.AddQ(new Message(this, Message.ActionType.Stop));
            }

        // Called every second to run background tasks.
        private void TickHandler(object sender, EventArgs eArgs)
            {
            // Only ticks from this instance's own timer are forwarded.
            if( sender == m_Timer )
                m_Actor.AddQ(new Message(this, Message.ActionType.HandleTick));
            }

        /// <summary>
        /// Each call is one second. The transaction timer is set to 30 by ExecNextTran, so a reply
        /// not complete within about 30 ticks abandons the transaction; the hold timer re-runs
        /// CheckQ when it reaches zero.
        /// </summary>
        private void TickHandler_Impl( )
            {
            // Socket Stuff
            if( m_TransactionTimer != 0 )
                {
                // Decrementing only while non-zero means a timer of 0 stays idle and fires its
                // action exactly once per arming.
                m_TransactionTimer -= 1;
                if( m_TransactionTimer == 0)
                    {
                    if( m_CurTran != null )
                        {
                        m_CurTran.HandleBreak( );
                        m_CurTran = null;
                        m_CurTxPacket = null;
                        m_CurRxPacket = new SPacketRx( );
                        // A late answer must not be read as the next one's: the connection is
                        // dropped, and the failed receive on it reconnects for the rest of the queue.
                        Disconnect( );
                        }
                        
                    // Marked Broken even when no transaction was current; ExecNextTran sets
                    // Sending again for the next one.
                    m_TransactionState = TransactionStateType.Broken;
                    }
                }
            
            // Set to 10 by AddTransaction_Impl and to 5 after a failed connect; when it runs out,
            // CheckQ either disconnects an idle link or retries the connection.
            if( m_HoldTimer != 0 )
                {
                m_HoldTimer = m_HoldTimer - 1;
                if( m_HoldTimer == 0 )
                    CheckQ( );
                }
            }

        /// <summary>
        /// Only starts an attempt; the outcome arrives through ConnectCallback and is handled in
        /// ConnectHandler_Impl, which calls CheckQ on success.
        /// </summary>
        private void Connect( )
            {
            if( m_ConnectState != ConnectStateType.Disconnected )
                return;

            try
                {
                m_ConnectState = ConnectStateType.Connecting ;
                // A closed Socket cannot be reopened, so each attempt gets a fresh one.
                m_ClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                m_ClientSocket.ReceiveBufferSize = 1048576;
                m_ClientSocket.BeginConnect(m_Url, m_Port, new AsyncCallback(ConnectCallback), this);
                }
            catch( SocketException e )
                {
                m_Logger.Append("Connect Exception:");
                m_Logger.Append(e.ToString( ));
                m_Logger.Flush(System.Diagnostics.EventLogEntryType.Error);
                }
            }
            
        /// <summary>
        /// Sets state to Disconnected on both paths, so the next CheckQ with pending work can call
        /// Connect again.
        /// </summary>
        private void Disconnect( )
            {
            if( m_ConnectState != ConnectStateType.Connected )
                return;

            try
                {
                m_ClientSocket.Shutdown(SocketShutdown.Both);
                // Disconnect(true) allows reuse, but Close follows at once, and Connect builds a
                // new socket anyway.
                m_ClientSocket.Disconnect(true);
                m_ClientSocket.Close( );

                m_ConnectState = ConnectStateType.Disconnected;
                m_Monitor.UpdateConnection(true, "Disconnected");
                }
            catch( SocketException e )
                {
                m_Logger.Append("Disconnect Exception:");
                m_Logger.Append(e.ToString( ));
                m_Logger.Flush(System.Diagnostics.EventLogEntryType.Error);
                
                // Even when the orderly shutdown throws, the socket is closed and the state reset,
                // reported to the monitor as broken.
                m_ClientSocket.Close( );
                m_ConnectState = ConnectStateType.Disconnected;
                m_Monitor.UpdateConnection(false, "Broken");
                }
            }
            

        /// <summary>
        /// Static so it can be handed to BeginConnect; the DockClient travels as the async state
        /// and the work is posted to its Actor.
        /// </summary>
        public static void ConnectCallback(IAsyncResult ar)
            {
            DockClient c = (DockClient)ar.AsyncState;
            c.ConnectHandler(ar);
            }

        private void ConnectHandler(IAsyncResult ar)
            {
            m_Actor.AddQ(new Message(this, Message.ActionType.HandleConnect, ar));
            }

        /// <summary>
        /// Runs on the Actor. An EndConnect failure is logged and then handled by the Connected
        /// check below, so no exception escapes.
        /// </summary>
        private void ConnectHandler_Impl(IAsyncResult ar)
            {
            try
                {
                m_ClientSocket.EndConnect(ar);
                }
            catch( SocketException e )
                {
                m_Logger.Append("EndConnect Exception:");
                Console.WriteLine(e.ToString( ));
                m_Logger.Flush(System.Diagnostics.EventLogEntryType.Error);
                }
            
            // Socket.Connected after EndConnect decides success; the second identical check below
            // then reports to the monitor and acts on it.
            if( m_ClientSocket.Connected )
                {
                m_ConnectState = ConnectStateType.Connected;
                m_Logger.Append("Connected to ");
                m_Logger.Append(m_ClientSocket.RemoteEndPoint.ToString( ));
                m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);
                }
            else
                {
                m_ConnectState = ConnectStateType.Disconnected;
                m_Logger.Append("Connect failed.");
                m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);
                }

            if( m_ClientSocket.Connected )
                {
                m_Logger.Append("Connected");
                m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);

                m_ConnectState = ConnectStateType.Connected;
                m_Monitor.UpdateConnection(true, "Connected");
                CheckQ( );
                }
            else
                {
                m_Logger.Append("Broken");
                m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);
                m_ConnectState = ConnectStateType.Disconnected;
                m_Monitor.UpdateConnection(false, "Broken");
                // After a failed attempt, five ticks pass before CheckQ runs from the tick handler
                // and, with work still queued, calls Connect again.
                m_HoldTimer = 5;
                }
            }


        /// <summary>
        /// Does nothing unless the link is free and work is queued. It arms the 30-second timeout,
        /// posts the first receive, then sends the request.
        /// </summary>
        private void ExecNextTran( )
            {
            if( m_CurTran == null &&
                m_TranQ.Count( ) > 0 )
                {
                m_CurTran = m_TranQ.Dequeue( );
                m_CurTxPacket = m_CurTran.GetRequest( );
                m_CurRxPacket = new SPacketRx( );
                // Thirty one-second ticks; Read sets this back to 0 when the reply completes,
                // which stops the timeout.
                m_TransactionTimer = 30;

                // The receive is posted before the send so that a fast reply always has a pending
                // read to land in.
                Read( );

                // StartTransmit supplies the whole request as a buffer list, sent with a single
                // BeginSend.
                List<ArraySegment<byte>> SendBuffers = m_CurTxPacket.StartTransmit( );
                m_ClientSocket.BeginSend(SendBuffers,
                                         SocketFlags.None,
                                         new AsyncCallback(SendCallback),
                                         this);
                m_TransactionState = TransactionStateType.Sending;
               }
            }

        /// <summary>
        /// The branches are tried in order, and the first that matches wins. Work that arrives
        /// while Connecting matches none of them and waits for ConnectHandler_Impl to call CheckQ.
        /// </summary>
        private void CheckQ( )
            {
            if( m_TranQ.Count == 0 &&
                m_CurTran == null &&
                m_HoldTimer == 0 &&
                m_ConnectState == ConnectStateType.Connected )
                {
                // In this case, we have nothing to do and we should disconnect.
                Disconnect( );
                }
            else if( ( m_TranQ.Count > 0 ||
                       m_CurTran != null ) &&
                     m_ReconnectTimer == 0 &&
                     m_ConnectState == ConnectStateType.Disconnected )
                {
                // In this case we have something to do, and we are not connected and 
                // we are not in the reconnect hold-off.
                Connect( );
                }
            else if( m_TranQ.Count > 0 &&
                     m_CurTran == null &&
                     m_ConnectState == ConnectStateType.Connected )
                {
                // In this case we have something to do and we are connected, but we
                // are not already doing something.  This tells us we should start the
                // next transaction.
                ExecNextTran( );
                }
            // Else, we just wait.

            }
        
        /// <summary>
        /// Static receive callback; like the connect and send callbacks, it only posts the result
        /// to the Actor.
        /// </summary>
        public static void ReadCallback(IAsyncResult ar)
            {
            DockClient c = (DockClient)ar.AsyncState;
            c.ReadHandler(ar);
            }

        private void ReadHandler(IAsyncResult ar)
            {
            m_Actor.AddQ(new Message(this, Message.ActionType.HandleRead, ar));
            }

        /// <summary>
        /// Runs on the Actor after each BeginReceive completes; it either feeds the bytes to the
        /// packet and keeps reading, or drops the transaction on failure.
        /// </summary>
        private void ReadHandler_Impl(IAsyncResult ar)
            {
            Int32 NumBytesRead = 0;
            try
                {
                NumBytesRead = m_ClientSocket.EndReceive(ar);
                // A zero-byte receive means the peer closed the connection, so it is sent down the
                // same failure path as a socket error.
                if( NumBytesRead == 0 )
                    throw new SocketException( );
                }
            catch( Exception )
                {
                m_Logger.Append("Received failed.");
                m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);
                // The failed transaction is dropped, not re-queued; CheckQ then reconnects only if
                // other work is still waiting.
                if( m_CurTran != null )
                    {
                    m_CurTran.HandleBreak( );
                    m_CurTran = null;
                    m_CurTxPacket = null;
                    }
                m_TransactionState = TransactionStateType.Idle;
                m_CurRxPacket = null;
                Disconnect( );
                CheckQ( );
                return;
                }


            m_Logger.Append("Received ");
            m_Logger.Append(NumBytesRead);
            m_Logger.Append(" bytes.");
            m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);
            
            // Tells the packet how many bytes landed in the buffer from its last StartReceive.
            m_CurRxPacket.EndReceive((UInt32)NumBytesRead);
            
            // Read either finishes the transaction, if the packet is now complete, or posts the
            // next receive.
            Read( );
            }
        
        /// <summary>
        /// Drives reception: the packet decides how much it still needs through StartReceive, and
        /// this method either posts a receive for that buffer or completes the transaction.
        /// </summary>
        private void Read( )
            {
            ArraySegment<byte> ReceiveBuffer;

            ReceiveBuffer = m_CurRxPacket.StartReceive( );
            // A segment with a null Array means the packet needs no more bytes, so the reply is
            // dispatched and the link is freed.
            if( ReceiveBuffer.Array == null )
                {
                m_CurTran.HandleResponse(m_CurRxPacket);
                m_CurRxPacket = null;
                m_CurTran = null;
                m_TransactionTimer = 0;
                m_TransactionState = TransactionStateType.Idle;
                CheckQ( );
                }
            else
                {
                List<ArraySegment<byte>> Buffer = new List<ArraySegment<byte>>(1);
                Buffer.Add(ReceiveBuffer);

                // The receive targets the buffer from StartReceive, so the packet itself controls
                // how much each read can take.
                m_ClientSocket.BeginReceive(Buffer, 
                                            SocketFlags.None, 
                                            new AsyncCallback(ReadCallback), 
                                            this);
                }
            }
        
        /// <summary>
        /// Static send callback; it carries the DockClient in AsyncState and posts the completion
        /// to the Actor.
        /// </summary>
        public static void SendCallback(IAsyncResult ar)
            {
            DockClient c = (DockClient)ar.AsyncState;
            c.SendHandler(ar);
            }

        /// <summary>
        /// Runs on the Actor once BeginSend completes; the reply side is already waiting, since
        /// ExecNextTran posted the receive first.
        /// </summary>
        private void SendHandler_Impl(IAsyncResult ar)
            {
            Int32 NumBytesSent = m_ClientSocket.EndSend(ar);
            m_Logger.Append("Sent ");
            m_Logger.Append(NumBytesSent);
            m_Logger.Append(" bytes.");
            m_Logger.Flush(System.Diagnostics.EventLogEntryType.Information);

            m_CurTxPacket = null;
            // From here, only the pending receive or the timeout can end the transaction.
            m_TransactionState = TransactionStateType.Receiving;
            }

        private void SendHandler(IAsyncResult ar)
            {
            m_Actor.AddQ(new Message(this, Message.ActionType.HandleSend, ar));
            }


        #region ICliPullServer

        /// <summary>
        /// Each ICliPullServer call may come from any thread; it builds the Transaction and posts
        /// it, so the queue is only touched on the Actor.
        /// </summary>
        void ICliPullServer.RequestVersion(ICliPullClient Client, UInt32 Model, cliFile.ImageTagType ImageTag, string Label)
            {
            m_Actor.AddQ(new Message(this, new Transaction(Client, Model ,ImageTag, Label)));
            }

        void ICliPullServer.RequestFile(ICliPullClient Client, UInt32 Model, cliFile.ImageTagType ImageTag, UInt32 Version)
            {
            m_Actor.AddQ(new Message(this, new Transaction(Client, Model, ImageTag, Version)));
            }

        void ICliPullServer.CheckSerialNumAsNew(ICliPullClient Client, string SerialNum)
            {
            m_Actor.AddQ(new Message(this, new Transaction(Client, Transaction.TranType_t.CheckDevice, SerialNum)));
            }

        void ICliPullServer.MarkDeviceAsCreated(ICliPullClient Client, string SerialNum)
            {
            m_Actor.AddQ(new Message(this, new Transaction(Client, Transaction.TranType_t.CreateDevice, SerialNum)));
            }

        void ICliPullServer.RequestProgrammingInfo(ICliPullClient Client, string SerialNum)
            {
            m_Actor.AddQ(new Message(this, new Transaction(Client, Transaction.TranType_t.ProgInfo, SerialNum)));
            }

        void ICliPullServer.MarkDeviceAsProgrammed(ICliPullClient Client, string SerialNum)
            {
            m_Actor.AddQ(new Message(this, new Transaction(Client, Transaction.TranType_t.MarkAsProgrammed, SerialNum)));
            }

        void ICliPullServer.MarkDeviceAsUpdated(ICliPullClient Client, string SerialNum, cliFile.ImageTagType ImageTag, UInt32 Version)
            {
            // The (string, ImageTag, UInt32) overload is the one that makes a MarkAsUpdated
            // transaction.
            m_Actor.AddQ(new Message(this, new Transaction(Client, SerialNum, ImageTag, Version)));
            }

        void ICliPullServer.SendNVLog(ICliPullClient Client, string SerialNum, ArraySegment<byte> NVLog)
        {
            m_Actor.AddQ(new Message(this, new Transaction(Client, SerialNum, NVLog)));
        }
        
        /// <summary>
        /// Runs on the Actor and is the only place transactions join m_TranQ.
        /// </summary>
        private void AddTransaction_Impl(Transaction t)
            {
            // Each new request restarts a 10-second hold. Until it runs out, CheckQ will not
            // disconnect an idle link, so requests that arrive close together can share one
            // connection.
            m_HoldTimer = 10;

            m_TranQ.Enqueue(t);
            CheckQ( );
            }
        #endregion
        }
    }
