/*
 * Defines an abstract transaction that hands a dciPdu_ReqStopStream request to its dciTran_General
 * base.
 */
namespace Qualara.dci
{
    public abstract class dciTran_StopStream
        : dciTran_General
    {
        public dciTran_StopStream(dciPdu_ReqStopStream Pdu)
          : base(Pdu)
        { }
    }
}
