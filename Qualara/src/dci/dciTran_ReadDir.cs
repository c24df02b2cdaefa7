/*
 * Base for the ReadDir transaction. A successful response is decoded again into a new
 * dciPdu_RspReadDir, which goes to the typed Complete.
 */
namespace Qualara.dci
{
    public abstract class dciTran_ReadDir
        : dciTran
    {
        public dciTran_ReadDir(dciPdu_ReqReadDir Pdu)
            : base(Pdu)
        { }

        protected override dciPdu RspPdu(dciPdu_RspGeneral General)
        {
            return new dciPdu_RspReadDir();
        }
        protected override void Complete(dciPdu Pdu)
        {
            Complete((dciPdu_RspReadDir)Pdu);
        }

        protected abstract void Complete(dciPdu_RspReadDir Pdu);
    }
}
