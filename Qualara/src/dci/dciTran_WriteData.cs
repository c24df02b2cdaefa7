/*
 * The WriteData transaction, finished by a general response.
 */
namespace Qualara.dci
{
    public abstract class dciTran_WriteData
        : dciTran_General
    {
        public dciTran_WriteData(dciPdu_ReqWriteData Pdu)
            : base(Pdu)
        { }
    }
}
