/*
 * The ReadData transaction; the bytes read arrive in the general response's Data.
 */
namespace Qualara.dci
{
    public abstract class dciTran_ReadData
        : dciTran_General
    {
        public dciTran_ReadData(dciPdu_ReqReadData Pdu)
            : base(Pdu)
        { }
    }
}
