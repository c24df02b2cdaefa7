using System;
using System.Collections.Generic;
using System.Threading;

using System.IO.Ports;

namespace Qualara.dci
{
    public class dciProxy
        : IDisposable
    {
        // Session counter
        // used for assigning unique sessions to dciProxy objects
        private static int m_SessionCount = 0x3F2E1AFF;

        /// <summary>
        /// The session value of this proxy
        /// </summary>
        private uint m_Session;

        /// <summary>
        /// The queue of dciTran objects.
        /// </summary>
        private Queue<dciTran> m_TranQ;

        /// <summary>
        /// The current connection state.
        /// </summary>
        private ConnectStateType m_ConnectState;

        /// <summary>
        /// The dciTran object currently transmitted.
        /// </summary>
        private dciTran m_CurTran;

        /// <summary>
        /// The dciPacket object that is currently transmitted.
        /// </summary>
        private dciPacket m_TxPacket;

        /// <summary>
        /// The dciPacket object that is being built with receiving chars.
        /// </summary>
        private dciPacket m_RxPacket;

        /// <summary>
        /// The serial port.
        /// </summary>
        private SerialPort m_Port;

        /// <summary>
        /// The current transmit retrie count
        /// </summary>
        private int m_Retry;

        /// <summary>
        /// The timer for transmit timeouts
        /// </summary>
        private System.Timers.Timer m_TranTimer;
 
        /// <summary>
        /// The timer for polling target presence
        /// </summary>
        private System.Timers.Timer m_PresenceTimer;

        /// <summary>
        /// The timer for polling the serial port
        /// </summary>
        private System.Timers.Timer m_PortTimer;

        /// <summary>
        /// The timer for polling received chars and DSR, which Mono's SerialPort never raises as
        /// DataReceived and PinChanged events
        /// </summary>
        private System.Timers.Timer m_PollTimer;
        private volatile bool m_RxQueued;

        /// <summary>
        /// Tracks whether the dciProxy object has been disposed.
        /// </summary>
        private bool m_Disposed;

        /// <summary>
        /// Tracks whether the dciProxy is valid - if ready then Yes.
        /// </summary>
        private bool m_Ready;

        private Actor m_Actor;

        /// <summary>
        /// The callback object for events and connect messages.
        /// </summary>
        private IdciClient m_Client;

        /// <summary>
        /// The operating system sequence number for communications
        /// </summary>
        private byte m_SeqN = 0xff;

        /// <summary>
        /// Tracks whether the target is present
        /// </summary>
        private bool m_Presence;

        #region Message Structure
        /// <summary>
        /// Work item run on the Actor thread; every port, timer and client event is turned into one
        /// of these so that all state changes happen on a single thread.
        /// </summary>
        private class Message
            : messageQ.IMessage
        {
            public enum ActionType
            {
                Start,
                Stop,
                RaiseDci,
                LowerDci,
                PinChange,
                Transaction,
                TransactionTimeout,
                PresenceTimeout,
                PortTimeout,
                RxChars
            }

            public Message(dciProxy Owner, SerialPinChangedEventArgs Args)
            {
                m_Owner = Owner;
                m_Action = ActionType.PinChange;
                m_PinChangeArgs = Args;
            }
            public Message(dciProxy Owner, dciTran Tran)
            {
                m_Owner = Owner;
                m_Tran = Tran;
                m_Action = ActionType.Transaction;
            }
            public Message(dciProxy Owner, ActionType Action)
            {
                m_Owner = Owner;
                m_Action = Action;
                m_Tran = null;
            }

            #region IMessage Members

            void messageQ.IMessage.Execute()
            {
                switch(m_Action)
                {
                    case ActionType.Start:
                        m_Owner.Start_Impl();
                        break;
                    case ActionType.Stop:
                        m_Owner.Stop_Impl();
                        break;
                    case ActionType.PinChange:
                        m_Owner.PinChange_Impl(m_PinChangeArgs);
                        break;
                    case ActionType.Transaction:
                        m_Owner.AddQ_Impl(m_Tran);
                        break;
                    case ActionType.LowerDci:
                        m_Owner.RaiseDci_Impl(false);
                        break;
                    case ActionType.RaiseDci:
                        m_Owner.RaiseDci_Impl(true);
                        break;
                    case ActionType.PresenceTimeout:
                        m_Owner.TimeoutPresence_Impl();
                        break;
                    case ActionType.TransactionTimeout:
                        m_Owner.TimeoutTran_Impl();
                        break;
                    case ActionType.PortTimeout:
                        m_Owner.TimeoutPort_Impl();
                        break;
                    case ActionType.RxChars:
                        m_Owner.RxChars_Impl();
                        break;
                }
            }

            #endregion

            private dciProxy m_Owner;
            private ActionType m_Action;
            private dciTran m_Tran;
            private SerialPinChangedEventArgs m_PinChangeArgs;
        };
        #endregion

        public enum ConnectStateType
        {
            Closed,
            OpenDisconnected,
            OpenConnected,
            OpenFailed
        };

        #region public methods

        /// <summary>
        /// When Actor is null the proxy makes its own worker. If the serial port cannot be created
        /// the constructor returns early with Ready false and the timers and queue left null.
        /// </summary>
        public dciProxy(Actor Actor, IdciClient Client, string portName)
        {
            // Assign a session number, then increment the session counter
            m_Session = (uint)Interlocked.Increment(ref m_SessionCount);

            // The Actor - our working thread.
           
            if (Actor == null)
            {
                m_Actor = new Actor("dciProxy");
            }
            else
            {
                m_Actor = Actor;
            }

            m_Disposed = false;
            m_Ready = false;


            m_Client = Client;

            try
            {
                // Fixed line settings of 460800 baud, 8 data bits, no parity and one stop bit.
                m_Port = new SerialPort(portName, 460800, Parity.None, 8, StopBits.One);
            }
            catch (System.Exception)
            {
                return;   
            }

            m_Port.ReadBufferSize = 8192;
            m_Port.WriteBufferSize = 8192;
            m_Port.DataReceived += new SerialDataReceivedEventHandler(dciPort_rx);
            m_Port.PinChanged += new SerialPinChangedEventHandler(dciPort_pinchange);

            m_ConnectState = ConnectStateType.Closed;

            // Response timeout of 5 seconds per attempt, one shot; it is restarted for each send
            // and retry.
            m_TranTimer = new System.Timers.Timer(5*1000);
			m_TranTimer.Stop();
            m_TranTimer.AutoReset = false;
            m_TranTimer.Elapsed += new System.Timers.ElapsedEventHandler(dciPort_Timeout);

            // One shot 100 ms debounce: DSR changes only count once the line has been stable for
            // this long.
            m_PresenceTimer = new System.Timers.Timer(100);
			m_PresenceTimer.Stop();
            m_PresenceTimer.AutoReset = false;
            m_PresenceTimer.Elapsed += new System.Timers.ElapsedEventHandler(dciPort_Timeout);

            // Repeating 2 second poll that notices when the port is gone.
            m_PortTimer = new System.Timers.Timer(2*1000);
			m_PortTimer.Stop();
            m_PortTimer.AutoReset = true;
            m_PortTimer.Elapsed += new System.Timers.ElapsedEventHandler(dciPort_Timeout);

            m_PollTimer = new System.Timers.Timer(5);
            m_PollTimer.AutoReset = true;
            m_PollTimer.Elapsed += new System.Timers.ElapsedEventHandler(dciPort_Poll);
   
            m_TranQ = new Queue<dciTran>(10);

            m_Ready = true;
        }

        public bool Ready
        {
            get
            {
                return m_Ready;
            }
        }

        public uint Session
        {
            get { return m_Session; }
        }

        /// <summary>
        /// Moves to the next session value and resets the sequence so the next transaction uses
        /// 255; the reset is done here without going through the Actor thread.
        /// </summary>
        public void AdvanceSession()
        {
            m_Session++;
            m_SeqN = 254;
        }

        /// <summary>
        /// Releases the port and timers once; further calls do nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_Disposed == false)
            {
                if (m_Port != null)
                {
                    m_Port.Dispose();
                    m_Port = null;
                }

                if (m_TranTimer != null)
                {
                    m_TranTimer.Dispose();
                    m_TranTimer = null;
                }
                if (m_PortTimer != null)
                {
                    m_PortTimer.Dispose();
                    m_PortTimer = null;
                }
                if (m_PollTimer != null)
                {
                    m_PollTimer.Dispose();
                    m_PollTimer = null;
                }

                if (m_PresenceTimer != null)
                {
                    m_PresenceTimer.Dispose();
                    m_PresenceTimer = null;
                }
                m_Disposed = true;
            }
            System.GC.SuppressFinalize(this);
        }

        #endregion

        #region Thread-safe public methods

        /// <summary>
        /// Request a stop operation
        /// </summary>
        public void Stop()
        {
            this.m_Actor.AddQ(new Message(this, Message.ActionType.Stop));
        }

        /// <summary>
        /// Request a start operation
        /// </summary>
        public void Start()
        {
            // The Actor is started before the Start message is queued so that the message is
            // processed.
            m_Actor.Start();
            m_Actor.AddQ(new Message(this, Message.ActionType.Start));
        }

        /// <summary>
        /// Request to raise or lower the DCI signal
        /// </summary>
        /// <param name="Raise">If True - assert DCI</param>
        public void RaiseDci(bool Raise)
        {
            m_Actor.AddQ(new Message(this, (Raise ? Message.ActionType.RaiseDci : Message.ActionType.LowerDci)));
        }

        //! Queue a dciTran for execution.
        /*! Thread safe - the transaction is passed to the dciProxy thread
         *  for queueing.
         */
        public void AddQ(dciTran Tran)
        {
            m_Actor.AddQ(new Message(this, Tran));
        }

        #endregion

        #region private item handlers


        //! Safe state change.
        /*! Ensures that callbacks to change the connection state only occur
         *  if the state has been modified. 
         *  
         *  Should only be called within _impl methods - i.e. in the context of the dciProxy thread
         */
        private void SetConnectState(ConnectStateType State)
        {
            // The client is told only about real changes; the same state set twice gives no
            // callback.
            if (State != m_ConnectState)
            {
                m_ConnectState = State;
                m_Client.Connect(State);
            }
        }

        //! Stop the dciProxy
        /*! To be called within the context of the dciProxy thread
         */
        private void Stop_Impl()
        {
            // Only an open proxy is closed; the port is closed and the timers stopped before
            // pending transactions are failed with Break and the Actor is stopped.
            if (ConnectStateType.Closed != m_ConnectState)
            {
                try
                {
                    m_Port.Close();
                }
                catch
                {}

                m_PortTimer.Stop();
                m_PollTimer.Stop();
                m_PresenceTimer.Stop();
                m_TranTimer.Stop();

                SetConnectState(ConnectStateType.Closed);
                BreakAll(dciTranResultType.Break);
                m_Actor.Stop();
            }
        }

        //! Start the dciProxy
        /*! To be called within the context of the dciProxy thread
         */
        private void Start_Impl()
        {
            if (ConnectStateType.Closed == m_ConnectState)
            {
                try
                {
                    m_Port.Open();
                    // DTR high is the raised DCI signal, and RTS stays low.
                    m_Port.DtrEnable = true;
                    m_Port.RtsEnable = false;
                    // The sequence starts at 254 because CheckQ increments before sending, so the
                    // first request uses 255. Received packets with 254 are treated as events.
                    m_SeqN = 254;
                    // Initial presence is read from DSR; later changes come through the debounced
                    // pin change path.
                    m_Presence = m_Port.DsrHolding == true;
                    m_RxPacket = new dciPacket(4352);
                    m_PortTimer.Start();
                    m_PollTimer.Start();
                    SetConnectState(m_Presence ? ConnectStateType.OpenConnected : ConnectStateType.OpenDisconnected);
                }
                catch
                {
                    SetConnectState(ConnectStateType.OpenFailed);
                }
            }
        }

        //! Raise or Lower DCI
        /*! To be called within the context of the dciProxy thread
         */
        private void RaiseDci_Impl(bool Raise)
        {
            if (Raise)
            {
                try
                {
                    m_Port.DtrEnable = true;
                    m_Port.RtsEnable = false;
                }
                catch (System.Exception)
                {
                }
            }
            else
            {
                try
                {
                    m_Port.DtrEnable = false;
                    m_Port.RtsEnable = false;
                }
                catch (System.Exception)
                {
                }
            }
        }

        //! Status change for connect performance
        /*! Indicates whether to present a "target present" or "target absent" state.
         */
        private void SetPresence(bool Presence)
        {
            // On arrival, stale input is discarded before going connected. On loss, the proxy goes
            // disconnected and all transactions are failed.
            if (m_Presence != Presence)
            {
                m_Presence = Presence;
                if (Presence)
                {
                    m_Port.DiscardInBuffer();
                    SetConnectState(ConnectStateType.OpenConnected);
                }
                else
                {
                    SetConnectState(ConnectStateType.OpenDisconnected);
                    Break();
                }
            }
        }

        //! Send Packet
        /*! Send the indicated packet. The 8 byte header is written first,
         *  the remainder once the header has left the port.
         */
        private void SendPacket(dciPacket Packet)
        {
            // The 8 byte header is sent and allowed to drain fully, followed by a short gap,
            // before the body is written.
            m_Port.Write(m_TxPacket.Data, 0, 8);
            do
            {
                Thread.Sleep(5);
            }
            while (m_Port.BytesToWrite != 0);
            Thread.Sleep(5);
            m_Port.Write(m_TxPacket.Data, 8, m_TxPacket.Length - 8);
        }

        //! transactio N Timeout 
        /*! Indicates that a response has not been received for the current 
         *  transaction. Will retry the transaction up to two (2) times.
         *  On a maximum retried event will send a Timedout response to the Tran object.
         */
        private void TimeoutTran_Impl()
        {
            m_TranTimer.Stop();
            if (m_Port.IsOpen && (m_CurTran != null))
            {
                Console.WriteLine("Transaction Timeout - Pdu: "+m_TxPacket.PduOpCode.ToString()+", Retry Cnt: "+m_Retry.ToString());
                // The first send plus two retries gives three attempts in total, about 15 seconds,
                // before the transaction reports Timeout.
                if (m_Retry == 2)
                {
                    // Ok, we've given it a shot!
                    m_CurTran.Respond(dciTranResultType.Timeout);
                    m_CurTran = null;
                    m_TxPacket = null;
                    CheckQ();
                }
                else
                {
                    m_Retry += 1;
                    SendPacket(m_TxPacket);
                    m_TranTimer.Start();
                }
            }
        }

        //! Port poll timer expired - stop if the port is no longer accessible.
        private void TimeoutPort_Impl()
        {
            bool presence;

            try
            {
                // Reading any pin throws once the device is removed, and that exception triggers
                // Stop; the value itself is not used.
                presence = m_Port.CtsHolding;
            }
            catch
            {
                Stop_Impl();
                return;
            }
       }

        //! Status presence timer expired.
        private void TimeoutPresence_Impl()
        {
            bool newpresence;

            try
            {
               // A read failure counts as absent, which breaks any running transactions.
               newpresence = m_Port.DsrHolding;
            }
            catch
            {
                newpresence = false;
            }
            SetPresence(newpresence);
        }

        //! Timer expired.
        private void dciPort_Timeout(object sender, System.Timers.ElapsedEventArgs e)
        {
            // One handler serves all three timers; the sender picks the message, and the work is
            // done on the Actor thread.
            if (sender == m_TranTimer)
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.TransactionTimeout));
            }
            else if (sender == m_PresenceTimer)
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.PresenceTimeout));
            }
            else if (sender == m_PortTimer)
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.PortTimeout));
            }
        }
        
        //! Terminate all pending transactions
        /*! Indicates the result to the current and all pending transactions.
         */
        private void BreakAll(dciTranResultType Result)
        {
            if (m_CurTran != null)
            {
                m_CurTran.Respond(Result);
                m_CurTran = null;
                m_TxPacket = null;
            }
            foreach (dciTran item in m_TranQ)
            {
                item.Respond(Result);
            }
            m_TranQ.Clear();
        }

        //! Respond to a protocol violation
        private void Violation()
        {
            SetConnectState(ConnectStateType.OpenFailed);
            BreakAll(dciTranResultType.ProtocolViolation);
        }

        //! Respond to Target Break
        private void Break()
        {
            SetConnectState(ConnectStateType.OpenDisconnected);
            BreakAll(dciTranResultType.Break);
        }

        //! Serial port pin change
        /*! Pin state changes are indicated on the Port object
         *  and converted to a Change message to the dciProxy thread
         *  for processing.
         */
        private void PinChange_Impl(SerialPinChangedEventArgs e)
        {
            SerialPinChange pin = e.EventType;
            // Each DSR edge restarts the debounce timer, so bursts of edges give a single presence
            // check.
            if (pin == SerialPinChange.DsrChanged)
            {
                // Presence is evaluated once the presence timer expires
                m_PresenceTimer.Stop();
                m_PresenceTimer.Start();                
            }
        }

        private void dciPort_pinchange(object sender, SerialPinChangedEventArgs e)
        {
            m_Actor.AddQ(new Message(this, e));
        }

        private void dciPort_Poll(object sender, System.Timers.ElapsedEventArgs e)
        {
            bool dsr;
            try
            {
                dsr = m_Port.DsrHolding;
                if (!m_RxQueued && m_Port.BytesToRead > 0)
                {
                    m_RxQueued = true;
                    m_Actor.AddQ(new Message(this, Message.ActionType.RxChars));
                }
            }
            catch
            {
                dsr = false;
            }
            if (dsr != m_Presence)
            {
                m_Actor.AddQ(new Message(this, Message.ActionType.PresenceTimeout));
            }
        }

        //! Serial Port Rx Chars Event
        /*! Place the inbound character stream through the Packet Decoder.
         *  When a Packet is completed send it to the running transaction queue.
         *  
         *  If the Packet is an Event, send it through the Event Sink - the client callback.
         */
        private void RxChars_Impl()
        {
            m_RxQueued = false;
            // Input that arrives while the proxy is not connected is thrown away, so partial
            // packets do not carry over into a new connection.
            if (m_ConnectState != ConnectStateType.OpenConnected)
            {
                // Clear data when the port is closed
                try
                {
                    m_Port.DiscardInBuffer();
                }
                catch (System.Exception)
                {
                }
                return;
            }

            while (m_Port.BytesToRead > 0)
            {
                if (m_RxPacket.ReadBytes(m_Port))
                {
                    dciPacket rxp = m_RxPacket;
                    // A fresh buffer is made for each packet because decoded events can keep
                    // segments of the old buffer.
                    m_RxPacket = new dciPacket(4352);
                    // Sequence number 254 marks unsolicited events; only the file stream and alive
                    // opcodes are passed on, and others are dropped.
                    if (rxp.SeqN == 254)
                    {
                        switch (rxp.PduOpCode)
                        {
                            case dciPdu_EvtFileStreamData.OpCode:
                                m_Client.Event(new dciPdu_EvtFileStreamData(rxp));
                                break;
                            case dciPdu_EvtTargetAlive.OpCode:
                                m_Client.Event(new dciPdu_EvtTargetAlive(rxp));
                                break;
                        }
                    }
                    else if (rxp.SeqN != m_SeqN)
                    {
                        // Ok, we recieved an unexpected response packet...
                        if (m_CurTran != null)
                        {
                            // ... and we were expecting a valid response packer
                            m_TranTimer.Stop();
                            m_CurTran.Respond(dciTranResultType.ProtocolViolation);
                            m_CurTran = null;
                            m_TxPacket = null;
                        }
                        Break();
                    }
                    else
                    {
                        // A matching response completes the current transaction and then lets the
                        // next queued one start.
                        if (m_CurTran != null)
                        {
                            m_TranTimer.Stop();
                            m_CurTran.Respond(rxp);
                            m_CurTran = null;
                            m_TxPacket = null;
                        }
                        CheckQ();
                    }
                }
            }
        }
        private void dciPort_rx(object sender, SerialDataReceivedEventArgs e)
        {
            switch(e.EventType)
            {
            case SerialData.Chars:
                m_Actor.AddQ(new Message(this, Message.ActionType.RxChars));
                break;
            }
        }

        //! Check transaction queue for the next transaction to run
        /*! Checks for no transaction is running, and if so,squirt the next
         *  specified transaction over the DCI link.
         */
        private void CheckQ()
        {
            if ((m_CurTran == null) && (m_TranQ.Count != 0))
            {
                m_CurTran = m_TranQ.Dequeue();
                // The sequence runs 255, 0, 1 up to 127, then wraps to 0, so it never uses 254,
                // which is kept for events.
                if (m_SeqN == 127)
                {
                    m_SeqN = 0;
                }
                else
                {
                    m_SeqN += 1;
                }
                m_TxPacket = m_CurTran.GenReqPacket(m_SeqN, m_Session, 4352);
                SendPacket(m_TxPacket);
                // The retry count is reset after the send, and the timeout is started only after
                // the whole packet has been written.
                m_Retry = 0;
                m_TranTimer.Start();
            }
        }

        //! Add data to the queue
        /*! Add the specified transaction to the queue. The post-condition is to 
         *  check for and run the next transaction if allowed.
         */
        private void AddQ_Impl(dciTran Tran)
        {
            // Only one transaction is in flight at a time; later ones wait here until a response
            // or failure clears the current one.
            m_TranQ.Enqueue(Tran);
            CheckQ();
        }

        #endregion
    }
}
