/*
 * The FlushFile transaction, finished by a general response.
 */
namespace Qualara.dci
{
    public abstract class dciTran_FlushFile
        : dciTran_General
    {
        public dciTran_FlushFile(dciPdu_ReqFlushFile Pdu)
            : base(Pdu)
        { }
    }
}
