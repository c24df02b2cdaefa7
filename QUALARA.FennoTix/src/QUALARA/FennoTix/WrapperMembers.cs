/*
 * Gives each native-backed wrapper its Dispose. A collection's disposal deletes its block through
 * Module1.delete, nulls the pointer and sets m_Disposed, so a second Dispose does nothing; a row
 * wrapper only sets m_Disposed, because Row builds a row's pointer inside the collection's block,
 * as shown for groups and devices. The Hix and ScanGroup collections, the three lists, SqiPageCltn
 * and BdiRecordSet free inline instead of through a DisposeX body. SdiUpdate and SdiLogMsg
 * constructors only store their pointer, and DpiCanMsg.CopyData returns a shallow clone of an
 * array, or null for null.
 */
using System;

namespace QUALARA.FennoTix
{
    // Dispose runs the DisposeX body of each wrapper; FreeNative is what that body calls after
    // GC.SuppressFinalize. A collection owns its native block (header and rows); a row wrapper owns nothing.
    public partial class DpiAccountCltn { public void Dispose() { if (!m_Disposed) DisposeAccounts(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiAccountVal { public void Dispose() { if (!m_Disposed) DisposeAccount(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiDeviceCltn { public void Dispose() { if (!m_Disposed) DisposeDevices(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiDeviceVal { public void Dispose() { if (!m_Disposed) DisposeDevice(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiAliasCltn { public void Dispose() { if (!m_Disposed) DisposeAliases(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiAliasVal { public void Dispose() { if (!m_Disposed) DisposeAlias(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiServicePlanCltn { public void Dispose() { if (!m_Disposed) DisposeServicePlans(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiServicePlanVal { public void Dispose() { if (!m_Disposed) DisposeServicePlan(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiRegionCltn { public void Dispose() { if (!m_Disposed) DisposeRegions(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiRegionVal { public void Dispose() { if (!m_Disposed) DisposeRegion(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiCanGroupCltn { public void Dispose() { if (!m_Disposed) DisposeCanGroups(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiCanGroupVal { public void Dispose() { if (!m_Disposed) DisposeCanGroup(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiStatusGroupCltn { public void Dispose() { if (!m_Disposed) DisposeStatusGroups(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiStatusGroupVal { public void Dispose() { if (!m_Disposed) DisposeStatusGroup(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiGroupCltn { public void Dispose() { if (!m_Disposed) DisposeGroups(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiGroupVal { public void Dispose() { if (!m_Disposed) DisposeGroup(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiGroupCustomRspsCltn { public void Dispose() { if (!m_Disposed) DisposeGroupCustomRspsCollection(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiGroupCustomRspsVal { public void Dispose() { if (!m_Disposed) DisposeGroupCustomRsps(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiEncKeyCltn { public void Dispose() { if (!m_Disposed) DisposeEncKeys(); } private unsafe void FreeNative() { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } }
    public partial class DpiEncKeyVal { public void Dispose() { if (!m_Disposed) DisposeEncKey(); } private unsafe void FreeNative() { m_Disposed = true; } }
    public partial class DpiHixCltn { public unsafe void Dispose() { if (!m_Disposed) { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } } }
    public partial class DpiScanGroupCltn { public unsafe void Dispose() { if (!m_Disposed) { Module1.delete(m_CltnP); m_CltnP = null; m_Disposed = true; } } }
    public partial class DpiHixVal { public void Dispose() { m_Disposed = true; } }
    public partial class DpiScanGroupVal { public void Dispose() { m_Disposed = true; } }
    public partial class SdiUpdateList { public unsafe void Dispose() { if (!m_Disposed) { Module1.delete(m_List); m_List = null; m_Disposed = true; } } }
    public partial class SdiLogMsgList { public unsafe void Dispose() { if (!m_Disposed) { Module1.delete(m_List); m_List = null; m_Disposed = true; } } }
    public partial class SgStringList { public unsafe void Dispose() { if (!m_Disposed) { Module1.delete(m_List); m_List = null; m_Disposed = true; } } }
    public partial class SqiPageCltn { public unsafe void Dispose() { if (!m_Disposed) { Module1.delete(m_CSqiPageSet); m_CSqiPageSet = null; m_Disposed = true; } } }
    public partial class BdiRecordSet { public unsafe void Dispose() { if (!m_Disposed) { Module1.delete(m_BdiSet); m_BdiSet = null; m_Disposed = true; } } }
    public partial class SdiUpdate { internal unsafe SdiUpdate(CSdiUpdate* update) { m_Update = update; } }
    public partial class SdiLogMsg { internal unsafe SdiLogMsg(CSdiLogMsg* logMsg) { m_LogMsg = logMsg; } }
    public partial class DpiCanMsg { private static byte[] CopyData(byte[] data) { return data == null ? null : (byte[])data.Clone(); } }

    /// <summary>
    /// A plain value type of four internal long counters: assigning or passing it copies all four,
    /// and a default instance reads zero in each.
    /// </summary>
    public struct SqiMsgTally { internal long m_MsgCnt, m_FcPayloadBitCnt, m_FcGrossCwCnt, m_RcGrossSlotCount; }
    /// <summary>
    /// Same pattern: four long counters, copied as a unit and all zero by default.
    /// </summary>
    public struct SqiRchSlotTally { internal long m_Good, m_Fail, m_Skip, m_Macro; }
    /// <summary>
    /// A larger tally of the same kind; each counter is a separate long field rather than an array
    /// element, so code reads them by name.
    /// </summary>
    public struct SqiFchTally
    {
        /// <summary>
        /// 33 long fields, 264 bytes in all, declared together; passing the struct by value copies
        /// every one of them.
        /// </summary>
        internal long m_Frame16002, m_Frame16004, m_Frame32002, m_Frame32004, m_FrameSilent, m_Idle, m_Biw, m_Address,
            m_Vector, m_Data, m_Empty, m_Wru, m_ChangeReg, m_RegGrant, m_RegDeny, m_RegStandby, m_SubzoneQ, m_MemStatQ,
            m_HixQ, m_TranStatQ, m_AdvMsn, m_RelMsn, m_MsgPendClr, m_AbortTran, m_ConfCmd, m_Ack_Ack, m_Ack_Nak,
            m_Ack_Err, m_Ack_Other, m_Sim_0, m_Sim_1, m_Sim_2, m_Sim_3;
    }
}
