/*
 * The EraseFile transaction, finished by a general response.
 */
namespace Qualara.dci
{
    public abstract class dciTran_EraseFile
        : dciTran_General
    {
        public dciTran_EraseFile(dciPdu_ReqEraseFile Pdu)
            : base(Pdu)
        { }
    }
}
