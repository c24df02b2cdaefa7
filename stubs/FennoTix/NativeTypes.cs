// Stand-in for the native half of QUALARA.FennoTix: the native types the API files point at.
// The client objects and the twelve DPI collections each share one layout under their native names;
// rows keep the byte offsets the API reads (collection header: MaxRowCnt +16, CurRowCnt +20, rows +24).
global using static Module1;
global using SqiProxyHandle = ClientHandle;
global using SdiProxyHandle = ClientHandle;
global using SsiProxyHandle = ClientHandle;
global using NativeDpiProxy = ClientHandle;
global using BdiClientState = ClientHandle;
global using CmiClientState = ClientHandle;
global using CTriClient = ClientHandle;
global using CSsiClient = ClientHandle;
global using CDpiClient = ClientHandle;
global using CCmiClient = ClientHandle;
global using CCmiRspTx_General = ClientHandle;
global using AccountCollection = CollectionHeader;
global using DeviceCollection = CollectionHeader;
global using AliasCollection = CollectionHeader;
global using MapEntry = CollectionHeader;
global using ReadTarget = CollectionHeader;
global using CanGroupCollection = CollectionHeader;
global using PacketEntry = CollectionHeader;
global using GroupCollection = CollectionHeader;
global using EventEntry = CollectionHeader;
global using EncKeyCollection = CollectionHeader;
global using HandleListEntry = CollectionHeader;
global using IndexEntry = CollectionHeader;
using System.Runtime.InteropServices;

// The tests read the replies the system got for its inbound messages.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Qualara.Tests")]

/// <summary>A native handle: a GCHandle of the stand-in object behind it. Nothing reads into it.</summary>
internal struct ClientHandle { }

/// <summary>The sink a client hands to the native side; +0 holds the GCHandle of the managed client.</summary>
internal struct ClientEvent { public System.IntPtr m_Client; }

[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct CollectionHeader
{
    [FieldOffset(12)] public byte m_NoImage;
    [FieldOffset(16)] public uint m_MaxRowCnt;
    [FieldOffset(20)] public uint m_CurRowCnt;
}

[StructLayout(LayoutKind.Sequential, Size = 104)] internal struct DpiAccount { }
[StructLayout(LayoutKind.Sequential, Size = 276)] internal struct DpiDevice { }
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct DpiAlias { }
[StructLayout(LayoutKind.Sequential, Size = 544)] internal struct DpiServicePlan { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct DpiRegion { }
[StructLayout(LayoutKind.Sequential, Size = 12836)] internal struct DpiCanGroup { }
[StructLayout(LayoutKind.Sequential, Size = 268)] internal struct DpiStatusGroup { }
[StructLayout(LayoutKind.Sequential, Size = 60)] internal struct DpiGroup { }
[StructLayout(LayoutKind.Sequential, Size = 268)] internal struct DpiGroupCustomRsps { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct DpiEncKey { }

[StructLayout(LayoutKind.Explicit, Size = 40)]
internal unsafe struct DpiHix
{
    [FieldOffset(4)] public uint m_HixId;
    [FieldOffset(8)] public fixed sbyte m_Name[24];
    [FieldOffset(32)] public sbyte m_Enabled;
}

[StructLayout(LayoutKind.Explicit, Size = 192)]
internal unsafe struct DpiScanGroup
{
    [FieldOffset(4)] public uint m_ScanGroupId;
    [FieldOffset(8)] public fixed sbyte m_Name[24];
}

/// <summary>One alarm as the native side hands it to SsiClient.NotifyAlarmEvent.</summary>
internal struct _SsiAlarmData
{
    public uint code;
    public int module;
    public uint location;
    public int alarmLevel;
    public int dataType;
    public int dataVal;
    public uint alarmTime;
}

// The types below are read by API files that no public call reaches: they carry only what those files name.
internal unsafe struct CSdiUpdate { public uint m_PageNum; public uint m_FieldNum; }
internal unsafe struct CSdiLogMsg { public uint m_FileNum; public sbyte* m_Message; }
internal unsafe struct CSdiUpdateList { public uint m_SequenceNumber; public uint m_Count; public uint m_Cursor; public CSdiUpdate* m_Items; }
internal unsafe struct CSdiLogMsgList { public uint m_Count; public uint m_Cursor; public CSdiLogMsg* m_Items; }
internal unsafe struct CSgfStringList { public uint m_Count; public uint m_Cursor; public sbyte** m_Items; }

internal unsafe struct CmiAliasData
{
    public byte m_AliasType;
    public uint m_Address;
    public uint m_MsgDevCount;
    public uint m_Flags;
    public uint m_RecCount;
    public AliasData* m_Recs;
    public struct AliasData { public fixed sbyte nickname[32]; public fixed sbyte name[65]; public uint address; public uint flags; }
}

internal unsafe struct _AddressType_ { public _AddressType_* pNext; public int type; public sbyte* text; }
internal unsafe struct _FlxSuiteDecodedMsg_ { public int kind; public _AddressType_* pToHead; public _AddressType_* pFromHead; public int encodingType; public byte* userData; public int userDataLen; }

[StructLayout(LayoutKind.Explicit)]
internal unsafe struct BdiRecord
{
    [FieldOffset(8)] public byte module;
    [FieldOffset(9)] public byte msn;
    [FieldOffset(10)] public byte activity;
    [FieldOffset(14)] public ushort bitCount;
    [FieldOffset(16)] public uint esn;
    [FieldOffset(20)] public uint timestamp;
    [FieldOffset(24)] public uint paddr;
    [FieldOffset(28)] public uint gaddr;
    [FieldOffset(32)] public uint regionID;
    [FieldOffset(36)] public uint servicePlanID;
    [FieldOffset(40)] public ushort code;
    [FieldOffset(42)] public ushort flags;
    [FieldOffset(44)] public ushort dstLen;
    [FieldOffset(46)] public ushort srcLen;
    [FieldOffset(48)] public ushort msgLen;
    [FieldOffset(50)] public ushort subLen;
    [FieldOffset(52)] public ushort eventLen;
    [FieldOffset(54)] public ushort mcrCnt;
    [FieldOffset(56)] public fixed byte buffer[8];
}

[StructLayout(LayoutKind.Explicit)]
internal struct CBdiRecordSet
{
    [FieldOffset(4)] public byte overflow;
    [FieldOffset(5)] public byte count;
    [FieldOffset(8)] public uint remaining;
}

internal struct CSqiPageSet { }
internal struct SqiPageSet { public uint m_CurCount; }

internal unsafe struct SgfStatData_Subzone
{
    public MsgTally m_MsgTally0;
    public FchTally* m_FchTally;
    public RchTally* m_RchTally;
    public uint m_QueueTime, m_QueueMsgCnt, m_ProcTime, m_ProcMsgCnt;
    public struct MsgTally { public uint m_MsgCnt, m_FcPayloadBitCnt, m_FcGrossCwCnt, m_RcGrossSlotCount; }
    public struct FchTally
    {
        public uint m_Frame16002, m_Frame16004, m_Frame32002, m_Frame32004, m_FrameSilent, m_Idle, m_Biw, m_Address,
            m_Vector, m_Data, m_Empty, m_Wru, m_ChangeReg, m_RegGrant, m_RegDeny, m_RegStandby, m_SubzoneQ, m_MemStatQ,
            m_HixQ, m_TranStatQ, m_AdvMsn, m_RelMsn, m_MsgPendClr, m_AbortTran, m_ConfCmd, m_Ack_Ack, m_Ack_Nak,
            m_Ack_Err, m_Ack_Other, m_Sim_0, m_Sim_1, m_Sim_2, m_Sim_3;
    }
    public struct SlotTally { public uint m_Good, m_Fail, m_Skip, m_Macro; }
    public struct RchTally
    {
        public SlotTally m_ScheduledSlotTally, m_AlohaSlotTally, m_LiAlohaSlotTally, m_LiSlotTally;
        public uint m_SubNotifyCmd, m_MemStatCmd, m_TranCtlCmd, m_McrCmd, m_ErrorCmd, m_MiscDataCmd, m_ImReq,
            m_CanMsgCmd, m_IcReq, m_ZoneRegReq, m_ChangeRegRsp, m_SubQueryRsp, m_MemStatRsp, m_TranStatRsp,
            m_MiscDataRsp, m_WruRsp, m_AckRsp, m_SauRsp;
    }
}
