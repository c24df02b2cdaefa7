/*
 * Base for transactions answered by a general response. RspPdu hands back the general PDU that
 * dciTran already built, and Complete casts it back for the subclass's typed Complete.
 */
namespace Qualara.dci
{
    /// <summary>
    /// A transaction answered by a general response.
    /// </summary>
    public abstract class dciTran_General
        : dciTran
    {
        public dciTran_General(dciPdu Pdu)
            : base(Pdu)
        { }

        protected override dciPdu RspPdu(dciPdu_RspGeneral General)
        {
            return General;
        }
        protected override void Complete(dciPdu Pdu)
        {
            Complete((dciPdu_RspGeneral)Pdu);
        }

        protected abstract void Complete(dciPdu_RspGeneral Pdu);
    }
}
