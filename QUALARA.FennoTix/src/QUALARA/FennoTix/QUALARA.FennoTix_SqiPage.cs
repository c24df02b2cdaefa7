/*
 * Gives a read-only view of one SgfStatData_Subzone record, reached through the pointer passed to
 * the internal constructor. Every property first throws ObjectDisposedException after Dispose,
 * then copies fields out of the record into new managed values. These are one message tally chosen
 * by type from a run of MsgTally entries at the start of the record, arrays of eight SqiFchTally
 * and eight SqiRchTally entries, and two time-and-count pairs. Dispose only marks the object
 * disposed and never frees m_PageData. The pointer therefore has to stay valid for as long as
 * properties are read, and each result reflects the record at the moment of the call.
 */
using System;
using System.Threading;


namespace QUALARA.FennoTix
{
  public class SqiPage : IDisposable
  {
    #region SqiPage members
    #region Fields
    /// <summary>
    /// Pointer to the statistics record; the getters only read through it and never write to it,
    /// and nothing in this class releases it.
    /// </summary>
    unsafe private SgfStatData_Subzone*
      m_PageData;

    /// <summary>
    /// Set once by Dispose and never cleared; every getter checks it before touching m_PageData.
    /// </summary>
    private bool m_Disposed;
    #endregion

    #region Methods
    /// <summary>
    /// Locks on this object so two concurrent calls set the flag only once; a later call finds
    /// m_Disposed true and does nothing, and finalization is suppressed only on the first call.
    /// </summary>
    public void Dispose()
    {
      try
      {
        Monitor.Enter(this);

        if ( !m_Disposed )
        {
          GC.SuppressFinalize( this );
          m_Disposed = true;
        }
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// IndexerName gives the indexer the name SqiMsgTally for languages that call indexed
    /// properties by name; C# callers write page[type].
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("SqiMsgTally")]
    public unsafe SqiMsgTally this[SqiMsgTallyType type]
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        // Will point at the chosen MsgTally entry; the record is read as if it begins with
        // consecutive MsgTally entries, indices 0 to 28, in the order of the cases below.
        SgfStatData_Subzone.MsgTally* pMsgTallyP = null;

        SqiMsgTally msgTally = new SqiMsgTally();

        // Each case adds a fixed index to the start of the record. The addition is on a MsgTally
        // pointer, so it advances in whole entries: FcMsgNumeric adds 4 and lands 4 times
        // sizeof(MsgTally) bytes past m_PageData. Reordering the entries in the record means
        // renumbering these offsets.
        switch( type )
        {
          case SqiMsgTallyType.FcMsgTone:
            // FcMsgTone uses index 0, the very first bytes of the record.
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData;
            break;

          case SqiMsgTallyType.FcMsgShData:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 1;
            break;

          case SqiMsgTallyType.FcMsgShNumS:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 2;
            break;

          case SqiMsgTallyType.FcMsgShNumSpecFmt:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 3;
            break;

          case SqiMsgTallyType.FcMsgNumeric:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 4;
            break;

          case SqiMsgTallyType.FcMsgAlpha:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 5;
            break;

          case SqiMsgTallyType.FcMsgBinary:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 6;
            break;

          // Indices 0 to 6 are the FcMsg types; FcSpecial at 7 and the remaining Fc types up to
          // FcAbortTran at 18 follow in sequence.
          case SqiMsgTallyType.FcSpecial:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 7;
            break;

          case SqiMsgTallyType.FcWru:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 8;
            break;

          case SqiMsgTallyType.FcChangeReg:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 9;
            break;

          case SqiMsgTallyType.FcRegGrant:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 10;
            break;

          case SqiMsgTallyType.FcSubzoneQ:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 11;
            break;

          case SqiMsgTallyType.FcMemStatQ:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 12;
            break;

          case SqiMsgTallyType.FcHixQ:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 13;
            break;

          case SqiMsgTallyType.FcTranStatQ:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 14;
            break;

          case SqiMsgTallyType.FcAdvMsn:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 15;
            break;

          case SqiMsgTallyType.FcRelMsn:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 16;
            break;

          case SqiMsgTallyType.FcMsgPendClr:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 17;
            break;

          case SqiMsgTallyType.FcAbortTran:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 18;
            break;

          // Types prefixed Rc continue without a gap from 19, right after FcAbortTran at 18, up to
          // RcAck at 28, giving 29 entries in all.
          case SqiMsgTallyType.RcMcr:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 19;
            break;

          case SqiMsgTallyType.RcCan:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 20;
            break;

          case SqiMsgTallyType.RcMiscData:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 21;
            break;

          case SqiMsgTallyType.RcLongData:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 22;
            break;

          case SqiMsgTallyType.RcLongAloha:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 23;
            break;

          case SqiMsgTallyType.RcSubzoneNotify:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 24;
            break;

          case SqiMsgTallyType.RcTranCtrl:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 25;
            break;

          case SqiMsgTallyType.RcError:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 26;
            break;

          case SqiMsgTallyType.RcZoneReg:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 27;
            break;

          case SqiMsgTallyType.RcAck:
            pMsgTallyP = (SgfStatData_Subzone.MsgTally*)m_PageData + 28;
            break;
          default:
            break;
        }

        // Copies the four counters into the new SqiMsgTally, so later changes in the record are
        // not seen through the returned value.
        msgTally.m_MsgCnt = pMsgTallyP->m_MsgCnt;
        msgTally.m_FcPayloadBitCnt = pMsgTallyP->m_FcPayloadBitCnt;
        msgTally.m_FcGrossCwCnt = pMsgTallyP->m_FcGrossCwCnt;
        msgTally.m_RcGrossSlotCount = pMsgTallyP->m_RcGrossSlotCount;

        return msgTally;
      }
    }

    /// <summary>
    /// A new array is built on each read, so page.SqiFchTally[3] copies all eight entries to return
    /// one; storing the array once avoids the repeated copies.
    /// </summary>
    public unsafe SqiFchTally[] SqiFchTally
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        // The length of 8 matches the loop bound below and assumes the record's m_FchTally holds
        // at least eight entries.
        SqiFchTally[] fchTally = new SqiFchTally[8];

        fchTally.Initialize();

        for ( int i = 0; i < 8; ++i )
        {
          // Fields are copied one by one, by matching name, because the managed SqiFchTally and
          // the record entry are separate types; a field added to one must also be added here or
          // it keeps its default value.
          fchTally[i].m_Frame16002    = m_PageData->m_FchTally[i].m_Frame16002;
          fchTally[i].m_Frame16004    = m_PageData->m_FchTally[i].m_Frame16004;
          fchTally[i].m_Frame32002    = m_PageData->m_FchTally[i].m_Frame32002;
          fchTally[i].m_Frame32004    = m_PageData->m_FchTally[i].m_Frame32004;
          fchTally[i].m_FrameSilent   = m_PageData->m_FchTally[i].m_FrameSilent;
          fchTally[i].m_Idle          = m_PageData->m_FchTally[i].m_Idle;
          fchTally[i].m_Biw           = m_PageData->m_FchTally[i].m_Biw;
          fchTally[i].m_Address       = m_PageData->m_FchTally[i].m_Address;
          fchTally[i].m_Vector        = m_PageData->m_FchTally[i].m_Vector;
          fchTally[i].m_Data          = m_PageData->m_FchTally[i].m_Data;
          fchTally[i].m_Empty         = m_PageData->m_FchTally[i].m_Empty;
          fchTally[i].m_Wru           = m_PageData->m_FchTally[i].m_Wru;
          fchTally[i].m_ChangeReg     = m_PageData->m_FchTally[i].m_ChangeReg;
          fchTally[i].m_RegGrant      = m_PageData->m_FchTally[i].m_RegGrant;
          fchTally[i].m_RegDeny       = m_PageData->m_FchTally[i].m_RegDeny;
          fchTally[i].m_RegStandby    = m_PageData->m_FchTally[i].m_RegStandby;
          fchTally[i].m_SubzoneQ      = m_PageData->m_FchTally[i].m_SubzoneQ;
          fchTally[i].m_MemStatQ      = m_PageData->m_FchTally[i].m_MemStatQ;
          fchTally[i].m_HixQ          = m_PageData->m_FchTally[i].m_HixQ;
          fchTally[i].m_TranStatQ     = m_PageData->m_FchTally[i].m_TranStatQ;
          fchTally[i].m_AdvMsn        = m_PageData->m_FchTally[i].m_AdvMsn;
          fchTally[i].m_RelMsn        = m_PageData->m_FchTally[i].m_RelMsn;
          fchTally[i].m_MsgPendClr    = m_PageData->m_FchTally[i].m_MsgPendClr;
          fchTally[i].m_AbortTran     = m_PageData->m_FchTally[i].m_AbortTran;
          fchTally[i].m_ConfCmd       = m_PageData->m_FchTally[i].m_ConfCmd;
          fchTally[i].m_Ack_Ack       = m_PageData->m_FchTally[i].m_Ack_Ack;
          fchTally[i].m_Ack_Nak       = m_PageData->m_FchTally[i].m_Ack_Nak;
          fchTally[i].m_Ack_Err       = m_PageData->m_FchTally[i].m_Ack_Err;
          fchTally[i].m_Ack_Other     = m_PageData->m_FchTally[i].m_Ack_Other;
          fchTally[i].m_Sim_0         = m_PageData->m_FchTally[i].m_Sim_0;
          fchTally[i].m_Sim_1         = m_PageData->m_FchTally[i].m_Sim_1;
          fchTally[i].m_Sim_2         = m_PageData->m_FchTally[i].m_Sim_2;
          fchTally[i].m_Sim_3         = m_PageData->m_FchTally[i].m_Sim_3;
        }

        return fchTally;
      }
    }

    public unsafe SqiRchTally[] SqiRchTally
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        // Same pattern as SqiFchTally: a new eight-element array on each read, filled from
        // m_RchTally indices 0 to 7.
        SqiRchTally[] rchTally = new SqiRchTally[8];

        rchTally.Initialize();

        for ( int i = 0; i < 8; ++i )
        {
          // Each of the four slot groups copies good, fail, skip and macro counts. The record
          // names them ScheduledSlotTally, AlohaSlotTally, LiAlohaSlotTally and LiSlotTally, while
          // the managed struct drops the SlotTally suffix.
          rchTally[i].m_Scheduled.m_Good     = m_PageData->m_RchTally[i].m_ScheduledSlotTally.m_Good;
          rchTally[i].m_Scheduled.m_Fail     = m_PageData->m_RchTally[i].m_ScheduledSlotTally.m_Fail;
          rchTally[i].m_Scheduled.m_Skip     = m_PageData->m_RchTally[i].m_ScheduledSlotTally.m_Skip;
          rchTally[i].m_Scheduled.m_Macro    = m_PageData->m_RchTally[i].m_ScheduledSlotTally.m_Macro;

          rchTally[i].m_Aloha.m_Good         = m_PageData->m_RchTally[i].m_AlohaSlotTally.m_Good;
          rchTally[i].m_Aloha.m_Fail         = m_PageData->m_RchTally[i].m_AlohaSlotTally.m_Fail;
          rchTally[i].m_Aloha.m_Skip         = m_PageData->m_RchTally[i].m_AlohaSlotTally.m_Skip;
          rchTally[i].m_Aloha.m_Macro        = m_PageData->m_RchTally[i].m_AlohaSlotTally.m_Macro;

          rchTally[i].m_LiAloha.m_Good       = m_PageData->m_RchTally[i].m_LiAlohaSlotTally.m_Good;
          rchTally[i].m_LiAloha.m_Fail       = m_PageData->m_RchTally[i].m_LiAlohaSlotTally.m_Fail;
          rchTally[i].m_LiAloha.m_Skip       = m_PageData->m_RchTally[i].m_LiAlohaSlotTally.m_Skip;
          rchTally[i].m_LiAloha.m_Macro      = m_PageData->m_RchTally[i].m_LiAlohaSlotTally.m_Macro;

          rchTally[i].m_Li.m_Good            = m_PageData->m_RchTally[i].m_LiSlotTally.m_Good;
          rchTally[i].m_Li.m_Fail            = m_PageData->m_RchTally[i].m_LiSlotTally.m_Fail;
          rchTally[i].m_Li.m_Skip            = m_PageData->m_RchTally[i].m_LiSlotTally.m_Skip;
          rchTally[i].m_Li.m_Macro           = m_PageData->m_RchTally[i].m_LiSlotTally.m_Macro;

          // The ten command and request counters are copied by matching name.
          rchTally[i].m_SubNotifyCmd         = m_PageData->m_RchTally[i].m_SubNotifyCmd;
          rchTally[i].m_MemStatCmd           = m_PageData->m_RchTally[i].m_MemStatCmd;
          rchTally[i].m_TranCtlCmd           = m_PageData->m_RchTally[i].m_TranCtlCmd;
          rchTally[i].m_McrCmd               = m_PageData->m_RchTally[i].m_McrCmd;
          rchTally[i].m_ErrorCmd             = m_PageData->m_RchTally[i].m_ErrorCmd;
          rchTally[i].m_MiscDataCmd          = m_PageData->m_RchTally[i].m_MiscDataCmd;
          rchTally[i].m_ImReq                = m_PageData->m_RchTally[i].m_ImReq;
          rchTally[i].m_CanMsgCmd            = m_PageData->m_RchTally[i].m_CanMsgCmd;
          rchTally[i].m_IcReq                = m_PageData->m_RchTally[i].m_IcReq;
          rchTally[i].m_ZoneRegReq           = m_PageData->m_RchTally[i].m_ZoneRegReq;

          // The eight response counters follow, also copied by matching name.
          rchTally[i].m_ChangeRegRsp         = m_PageData->m_RchTally[i].m_ChangeRegRsp;
          rchTally[i].m_SubQueryRsp          = m_PageData->m_RchTally[i].m_SubQueryRsp;
          rchTally[i].m_MemStatRsp           = m_PageData->m_RchTally[i].m_MemStatRsp;
          rchTally[i].m_TranStatRsp          = m_PageData->m_RchTally[i].m_TranStatRsp;
          rchTally[i].m_MiscDataRsp          = m_PageData->m_RchTally[i].m_MiscDataRsp;
          rchTally[i].m_WruRsp               = m_PageData->m_RchTally[i].m_WruRsp;
          rchTally[i].m_AckRsp               = m_PageData->m_RchTally[i].m_AckRsp;
          rchTally[i].m_SauRsp               = m_PageData->m_RchTally[i].m_SauRsp;
        }

        return rchTally;
      }
    }

    /// <summary>
    /// Pairs the record's m_QueueTime with m_QueueMsgCnt as stored, with no average taken. A caller
    /// wanting time per message divides Time by MsgCnt (e.g. 500 over 20 gives 25) and has to
    /// handle a MsgCnt of 0.
    /// </summary>
    public unsafe SqiHoldTime QueueTime
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        SqiHoldTime holdTime = new SqiHoldTime();
        holdTime.m_Time = m_PageData->m_QueueTime;;
        holdTime.m_MsgCnt = m_PageData->m_QueueMsgCnt;;

        return holdTime;
      }
    }

    /// <summary>
    /// Same pairing as QueueTime, taken from m_ProcTime and m_ProcMsgCnt.
    /// </summary>
    public unsafe SqiHoldTime ProcTime
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        SqiHoldTime holdTime = new SqiHoldTime();
        holdTime.m_Time = m_PageData->m_ProcTime;;
        holdTime.m_MsgCnt = m_PageData->m_ProcMsgCnt;;

        return holdTime;
      }
    }

    #endregion

    #region Ctors
    /// <summary>
    /// Stores the pointer as given, with no null check; m_Disposed starts false, so the page is
    /// usable at once. Being internal, it lets only code in this assembly create pages.
    /// </summary>
    internal unsafe SqiPage(
      SgfStatData_Subzone *pageData)
    {
      m_PageData = pageData;
    }

    #endregion
    #endregion // SqiPage members
  } // SqiPage class
}
