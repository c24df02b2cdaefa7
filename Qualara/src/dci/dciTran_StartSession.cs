/*
 * Base for the StartSession transaction. A successful response is decoded again into a new
 * dciPdu_RspStartSession, which goes to the typed Complete.
 */
namespace Qualara.dci
{
    public abstract class dciTran_StartSession
        : dciTran
    {
        public dciTran_StartSession(dciPdu_ReqStartSession Pdu)
            : base(Pdu)
        { }

        protected override dciPdu RspPdu(dciPdu_RspGeneral General)
        {
            return new dciPdu_RspStartSession();
        }
        protected override void Complete(dciPdu Pdu)
        {
            Complete((dciPdu_RspStartSession)Pdu);
        }

        protected abstract void Complete(dciPdu_RspStartSession Pdu);
    }
}
