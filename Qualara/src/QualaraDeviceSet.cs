/*
 * Keeps a set of attached FTDI USB-serial docks, each paired with a handler from the factory and
 * keyed by serial number. A 2000 ms timer queues a Poll message on the shared actor and Stop
 * queues a Stop message, so the set is changed only inside queued messages, never directly from
 * the timer callback or the caller. Each poll opens devices not yet known, reads their COM port
 * and closes them, then builds and starts a handler. It then drops and closes any node whose
 * handler reports itself inactive. Start must run before any poll happens, since the timer is
 * created stopped.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using System.Threading;
using System.Timers;

namespace Qualara
{
    /// <summary>
    /// QualaraDeviceSet.DeviceCode only ever returns M1503_BasicDock or Unknown.
    /// </summary>
    public enum QualaraDeviceCodeType
    { 
        M1503_BasicDock,
        M1503_AdvancedDock,
        M1422,
        M1425,
        M1427,
        Unknown,
    };

    public interface IQualaraDeviceHandler
    {
        void Start();
        void Stop(bool SuppressMonitorUpdates);
        void Close();
        bool IsActive();
    }

    public interface IQualaraDeviceHandlerFactory
    {
        IQualaraDeviceHandler CreateObj(string PortName, string Esn, QualaraDeviceCodeType DevCode);
    }

    public interface ILogger
    {
        void WriteLogEntry(string Message, System.Diagnostics.EventLogEntryType Type);
    }

    public class QualaraDeviceSet
    {
        /// <summary>
        /// Holds one dock's serial number, description, port and handler; Start, IsActive and Close
        /// pass straight through to the handler.
        /// </summary>
        public class QualaraDevNode
        {
            private QualaraDeviceCodeType m_Code;
            private string m_Esn;
            private string m_Description;
            private string m_Port;
            private IQualaraDeviceHandler m_Handler;
            private ILogger m_Logger;

            public QualaraDevNode(FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE Info, QualaraDeviceCodeType Code, string Port, IQualaraDeviceHandler Handler, ILogger Logger)
            {
                m_Esn = Info.SerialNumber;
                m_Description = Info.Description;
                m_Code = Code;
                m_Port = Port;
                m_Logger = Logger;
                m_Handler = Handler;
            }

            public string Esn
            {
                get { return m_Esn; }
            }

            public string Description
            {
                get { return m_Description; }
            }

            /// <summary>
            /// Clears the handler after stopping it, so a second Stop does nothing.
            /// </summary>
            public void Stop(bool SuppressMonitorUpdates)
            {
                if (m_Handler != null)
                {
                    m_Handler.Stop(SuppressMonitorUpdates);
                    m_Handler = null;
                }
            }

            public void Start()
            {
                m_Handler.Start();
            }

            public bool IsActive()
            {
                return m_Handler.IsActive();
            }

            public void Close()
            {
                m_Handler.Close();
            }
        }

        private ILogger m_Logger;

        private bool m_Disposed;
        private System.Timers.Timer m_Timer;
        /// <summary>
        /// Keyed by FTDI serial number, which is also each node's Esn, with room for 128 entries
        /// before growing.
        /// </summary>
        private Dictionary<string, QualaraDevNode> m_Set = new Dictionary<string, QualaraDevNode>(128);

        private IQualaraDeviceHandlerFactory m_HandlerFactory;
        private Actor m_Actor;

        public QualaraDeviceSet(Actor Actor, IQualaraDeviceHandlerFactory HandlerFactory, ILogger Logger)
        {
            m_Actor = Actor;
            m_HandlerFactory = HandlerFactory;
            m_Logger = Logger;
            m_Timer = new System.Timers.Timer(2000);
            // Created stopped so that no poll is queued before Start.
            m_Timer.Stop();
            m_Timer.Elapsed += new ElapsedEventHandler(Timeout);
        }

        /// <summary>
        /// Wraps one action for the actor's queue; an action value outside Poll and Stop does
        /// nothing when executed.
        /// </summary>
        private class Message : messageQ.IMessage
        {
            public enum ActionType 
            { 
                Poll,
                Stop,
            }

            private ActionType m_Action;
            private QualaraDeviceSet m_Owner;

            public Message(QualaraDeviceSet Owner, ActionType Action)
            {
                m_Owner = Owner;
                m_Action = Action;
            }

            void messageQ.IMessage.Execute()
            {
                switch (m_Action)
                {
                    case ActionType.Poll:
                        m_Owner.Impl_Poll();
                        break;

                    case ActionType.Stop:
                        m_Owner.Impl_Stop();
                        break;

                    default:
                        break;
                }
            }
        }

        private void AddQ(Message m)
        {
            m_Actor.AddQ(m);
        }

        /// <summary>
        /// Runs once and disposes and nulls the timer, after which Timeout ignores any late event
        /// because sender no longer equals m_Timer; nodes and their handlers are left as they are.
        /// </summary>
        public void Dispose()
        {
            if (!m_Disposed)
            {
                if (m_Timer != null)
                {
                    m_Timer.Dispose();
                    m_Timer = null;
                }

                m_Logger = null;
                GC.SuppressFinalize(this);
                m_Disposed = true;
            }
        }

        /// <summary>
        /// Starts the actor as well as the timer, so the first poll comes about 2 seconds later.
        /// </summary>
        public void Start()
        {
            m_Actor.Start();
            m_Timer.Start();
        }

        /// <summary>
        /// Handlers are stopped with SuppressMonitorUpdates set, then the set is emptied and the
        /// actor is stopped, which is what DockService.Stop waits for.
        /// </summary>
        private void Impl_Stop()
        {
            foreach (KeyValuePair<string, QualaraDevNode> p in m_Set)
            {
                p.Value.Stop(true);
            }

            m_Timer.Stop();
            m_Set.Clear();
            m_Actor.Stop();
        }

        public void Stop()
        {
            Message m = new Message(this, Message.ActionType.Stop);
            AddQ(m);
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread; the sender check drops
        /// events from any other timer and, after Dispose, all events.
        /// </summary>
        private void Timeout(object sender, ElapsedEventArgs e)
        {
            if (sender == m_Timer)
            {
                Message m = new Message(this, Message.ActionType.Poll);
                AddQ(m);
            }
        }

        private static QualaraDeviceCodeType DeviceCode(uint VID, uint PID)
        {
            if ((PID == 0x6001) && (VID == 0x0403))
            {
                return QualaraDeviceCodeType.M1503_BasicDock;
            }
            else
            {
                return QualaraDeviceCodeType.Unknown;
            }
        }

        /// <summary>
        /// Only the exact, case-sensitive text "M1503 Basic Dock" is recognized; CodeText of
        /// M1503_BasicDock gives that text back, but "M1503 Advanced Dock" maps to Unknown.
        /// </summary>
        public static QualaraDeviceCodeType DeviceCode(string Description)
        {
            if (Description == "M1503 Basic Dock")
            {
                return QualaraDeviceCodeType.M1503_BasicDock;
            }

            return QualaraDeviceCodeType.Unknown;
        }

        public static string CodeText(QualaraDeviceCodeType Code)
        {
            switch (Code)
            {
                case QualaraDeviceCodeType.M1503_BasicDock:
                    return "M1503 Basic Dock";

                case QualaraDeviceCodeType.M1503_AdvancedDock:
                    return "M1503 Advanced Dock";

                case QualaraDeviceCodeType.M1422:
                    return "M1422";

                case QualaraDeviceCodeType.M1425:
                    return "M1425";

                case QualaraDeviceCodeType.M1427:
                    return "M1427";
            }

            return "Unknown";
        }

        /// <summary>
        /// One FTDI object is reused to open each device in turn, so it must be closed before the
        /// next OpenByIndex.
        /// </summary>
        FTD2XX_NET.FTDI m_FtdiDevice = new FTD2XX_NET.FTDI();
        
        /// <summary>
        /// A device whose open or COM port lookup fails gets no node, so the next poll tries it
        /// again. For example, three devices where one is already open and one is already known
        /// yield at most one new node.
        /// </summary>
        private void Impl_Poll()
        {
            uint index = 0;

            // Get the list of devices
            uint DeviceCount = 0;
            // With a count of 0 the loop body never runs, but the inactive-node cleanup below
            // still does.
            m_FtdiDevice.GetNumberOfDevices(ref DeviceCount);
            FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[] DevList = new FTD2XX_NET.FTDI.FT_DEVICE_INFO_NODE[DeviceCount];
            m_FtdiDevice.GetDeviceList(DevList);

            // Process the list
            for (index = 0; index != DeviceCount; index++)
            {
                // Bit 0 of Flags is FTDI's opened flag, so ports already held open are skipped
                // here.
                if ((DevList[index].Flags & 0x00000001) == 0)
                {
                    QualaraDevNode Node;
                    
                    // Do we already have a node for this device?
                    try 
                    {
                        // An unknown serial number makes the indexer throw KeyNotFoundException,
                        // which the catch turns into a null node.
                        Node = m_Set[DevList[index].SerialNumber]; 
                    }
                    catch
                    {
                        Node = null;
                    }

                    // If not , create one
                    if (Node == null)
                    {
                        // Open the device
                        if (m_FtdiDevice.OpenByIndex(index) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                        {
                            string Port;
                            if(m_FtdiDevice.GetCOMPort(out Port) == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                            {
                                // Figure out what device this is
                                QualaraDeviceCodeType Code = DeviceCode(DevList[index].Description);

                                // Close the device to allow the handler object's 
                                // CommThread ownership of port.
                                m_FtdiDevice.Close();

                                // Define the handler
                                IQualaraDeviceHandler Handler = m_HandlerFactory.CreateObj(Port, DevList[index].SerialNumber, Code);

                                // Create a device node
                                Node = new QualaraDevNode(DevList[index], Code, Port, Handler, m_Logger);

                                // Added before Start, so the node is tracked even if its handler
                                // goes inactive at once, and the cleanup pass then closes it.
                                m_Set.Add(Node.Esn, Node);

                                // Start it
                                Node.Start();
                            }
                            else
                            {
                                m_FtdiDevice.Close();
                            }
                        }
                    }
                }
            }

            // Clean up devices that are no long present
            List<QualaraDevNode> FaultySet = new List<QualaraDevNode>(m_Set.Count);
            // Every node is judged by its handler's IsActive on each poll, including nodes created
            // moments ago in this pass.
            foreach (KeyValuePair<string, QualaraDevNode> p in m_Set)
            {
                if (!p.Value.IsActive())
                {
                    FaultySet.Add(p.Value);
                }
            }

            // Now go through bad set and delete them. Can't do it above because collection changes.
            foreach (QualaraDevNode Node in FaultySet)
            {
                m_Set.Remove(Node.Esn);
                // Removed from the set before Close, so a later poll that sees the same serial
                // number creates a fresh node.
                Node.Close();
            }
        }
    }
}
