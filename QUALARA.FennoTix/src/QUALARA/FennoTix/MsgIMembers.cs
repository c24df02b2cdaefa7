using System;

namespace QUALARA.FennoTix
{
    /// <summary>Identifies an inbound Message I transaction (device id and its message sequence number).</summary>
    public class MsgIMessageKey
    {
        private int m_DevId;
        private int m_EMsn;

        /// <summary>
        /// Stores devId and eMsn as given; both are 32-bit ints, unlike the long fields used
        /// elsewhere here.
        /// </summary>
        internal MsgIMessageKey(int devId, int eMsn)
        {
            m_DevId = devId;
            m_EMsn = eMsn;
        }
    }

    public class MsgICannedMsgInfo { }
    public class MsgIDecodedPayload { }
    public class MsgIGrpRspInfo { }
    public class MsgIMCRInfo { }
    public class MsgIServiceLevel { }

    public class MsgIAliasData
    {
        private string m_Nickname;
        private string m_Name;
        private long m_Address;
        private MsgIAliasFlag m_Flags;

        internal MsgIAliasData(string nickname, string name, long address, MsgIAliasFlag flags)
        {
            m_Nickname = nickname;
            m_Name = name;
            m_Address = address;
            m_Flags = flags;
        }
    }

    public partial class MsgIRspTx_General
    {
        /// <summary>Ends the responder: IsDisposed turns true and no reply follows.</summary>
        public void Dispose()
        {
            // Takes the monitor on this responder, the same one lock(this) would take; other code
            // that locks the responder waits until the flag is set.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Setting it again on a later call changes nothing.
                m_Disposed = true;
            }
            finally
            {
                // Exit sits in finally so the monitor is released even if the body throws.
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    public partial class MsgIRspTxEventArgs
    {
        /// <summary>
        /// The responder is stored by reference, so the args object and whoever created it share
        /// one responder and its disposed state.
        /// </summary>
        internal MsgIRspTxEventArgs(MsgIRspTx_General responder)
        {
            m_Responder = responder;
        }
    }

    public partial class MiscDataMsgEventArgs
    {
        /// <summary>
        /// MiscDataMsgEventArgs and MiscDataRspEventArgs take the same three arguments and store
        /// them alike.
        /// </summary>
        internal MiscDataMsgEventArgs(MsgIMessageKey key, long data, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_Data = data; }
    }

    public partial class MiscDataRspEventArgs
    {
        internal MiscDataRspEventArgs(MsgIMessageKey key, long data, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_Data = data; }
    }

    public partial class LongMsgEventArgs
    {
        /// <summary>
        /// The payload array is stored by reference, not cloned, so the caller's later changes to
        /// it show through.
        /// </summary>
        internal LongMsgEventArgs(MsgIMessageKey key, byte[] payload, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_Payload = payload; }
    }

    public partial class LongRspEventArgs
    {
        internal LongRspEventArgs(MsgIMessageKey key, byte[] payload, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_Payload = payload; }
    }

    public partial class DecodedLongMsgEventArgs
    {
        /// <summary>
        /// Kept in m_DecodedPayload, a field separate from the byte payload of LongMsgEventArgs.
        /// </summary>
        internal DecodedLongMsgEventArgs(MsgIMessageKey key, MsgIDecodedPayload payload, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_DecodedPayload = payload; }
    }

    public partial class DecodedLongRspEventArgs
    {
        internal DecodedLongRspEventArgs(MsgIMessageKey key, MsgIDecodedPayload payload, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_DecodedPayload = payload; }
    }

    public partial class CanMsgEventArgs
    {
        internal CanMsgEventArgs(MsgIMessageKey key, MsgICannedMsgInfo msgData, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_MsgData = msgData; }
    }

    public partial class CanRspEventArgs
    {
        internal CanRspEventArgs(MsgIMessageKey key, MsgICannedMsgInfo msgData, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_MsgData = msgData; }
    }

    public partial class MsgDeliveredEventArgs
    {
        internal MsgDeliveredEventArgs(MsgIMessageKey key, long result, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_Result = result; }
    }

    public partial class MsgXStatusEventArgs
    {
        internal MsgXStatusEventArgs(MsgIMessageKey key, CmiMsgXStatus statusCode, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_StatusCode = statusCode; }
    }

    public partial class MCREventArgs
    {
        internal MCREventArgs(MsgIMessageKey key, MsgIMCRInfo msgData, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_MsgData = msgData; }
    }

    public partial class ServiceLevelEventArgs
    {
        /// <summary>
        /// No message key here; like the alias and additional-data change events, it carries no
        /// MsgIMessageKey.
        /// </summary>
        internal ServiceLevelEventArgs(MsgIServiceLevel serviceLevel, MsgIRspTx_General responder) : base(responder) { m_ServiceLevel = serviceLevel; }
    }

    public partial class GrpRspEventArgs
    {
        internal GrpRspEventArgs(MsgIMessageKey key, MsgIGrpRspInfo msgData, MsgIRspTx_General responder) : base(responder) { m_MessageKey = key; m_MsgData = msgData; }
    }

    public partial class AliasChngEventArgs
    {
        internal AliasChngEventArgs(long pAddr, MsgIRspTx_General responder) : base(responder) { m_PAddr = pAddr; }
    }

    public partial class AddDataChngEventArgs
    {
        /// <summary>
        /// pAddr and dataIndex are stored as given, with no range check.
        /// </summary>
        internal AddDataChngEventArgs(long pAddr, long dataIndex, MsgIRspTx_General responder) : base(responder) { m_PAddr = pAddr; m_DataIndex = dataIndex; }
    }
}
