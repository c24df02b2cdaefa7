/*
 * Read-only copy of one m_RchTally entry of an SgfStatData_Subzone record, filled field by field
 * by SqiPage.SqiRchTally.
 */
namespace QUALARA.FennoTix
{
  public struct SqiRchTally
  {
    /// <summary>
    /// Four slot tallies, each holding the good, fail, skip and macro counts of the record's
    /// matching SlotTally group.
    /// </summary>
    internal SqiRchSlotTally m_Scheduled;
    internal SqiRchSlotTally m_Aloha;
    internal SqiRchSlotTally m_LiAloha;
    internal SqiRchSlotTally m_Li;

    /// <summary>
    /// Ten command and request counters, copied by matching name.
    /// </summary>
    internal long m_SubNotifyCmd;
    internal long m_MemStatCmd;
    internal long m_TranCtlCmd;
    internal long m_McrCmd;
    internal long m_ErrorCmd;
    internal long m_MiscDataCmd;
    internal long m_ImReq;
    internal long m_CanMsgCmd;
    internal long m_IcReq;
    internal long m_ZoneRegReq;

    /// <summary>
    /// Eight response counters, copied by matching name.
    /// </summary>
    internal long m_ChangeRegRsp;
    internal long m_SubQueryRsp;
    internal long m_MemStatRsp;
    internal long m_TranStatRsp;
    internal long m_MiscDataRsp;
    internal long m_WruRsp;
    internal long m_AckRsp;
    internal long m_SauRsp;

    #region Properties
    /// <summary>
    /// Each property returns its field as stored. With no setters and only internal fields, only
    /// code in this assembly can fill the values, and the long properties of a default instance
    /// read 0.
    /// </summary>
    public SqiRchSlotTally Scheduled { get { return m_Scheduled; } }
    public SqiRchSlotTally Aloha { get { return m_Aloha; } }
    public SqiRchSlotTally LiAloha { get { return m_LiAloha; } }
    public SqiRchSlotTally Li { get { return m_Li; } }

    public long SubNotifyCmd { get { return m_SubNotifyCmd; } }
    public long MemStatCmd { get { return m_MemStatCmd; } }
    public long TranCtlCmd { get { return m_TranCtlCmd; } }
    public long McrCmd { get { return m_McrCmd; } }
    public long ErrorCmd { get { return m_ErrorCmd; } }
    public long MiscDataCmd { get { return m_MiscDataCmd; } }
    public long ImReq { get { return m_ImReq; } }
    public long CanMsgCmd { get { return m_CanMsgCmd; } }
    public long IcReq { get { return m_IcReq; } }
    public long ZoneRegReq { get { return m_ZoneRegReq; } }

    public long ChangeRegRsp { get { return m_ChangeRegRsp; } }
    public long SubQueryRsp { get { return m_SubQueryRsp; } }
    public long MemStatRsp { get { return m_MemStatRsp; } }
    public long TranStatRsp { get { return m_TranStatRsp; } }
    public long MiscDataRsp { get { return m_MiscDataRsp; } }
    public long WruRsp { get { return m_WruRsp; } }
    public long AckRsp { get { return m_AckRsp; } }
    public long SauRsp { get { return m_SauRsp; } }
    #endregion
  } // SqiRchTally
}
