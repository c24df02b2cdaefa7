/*
 * Read-only pair of a time total and a message count, filled by SqiPage from queue or processing
 * figures.
 */
namespace QUALARA.FennoTix
{
  public struct SqiHoldTime
  {
    internal long m_Time;
    internal long m_MsgCnt;

    #region Properties
    public long Time { get { return m_Time; } }
    public long MsgCnt { get { return m_MsgCnt; } }
    #endregion
  } // SqiHoldTime
}
