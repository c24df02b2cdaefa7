/*
 * The StartStream transaction, finished by a general response.
 */
namespace Qualara.dci
{
    public abstract class dciTran_StartStream
        : dciTran_General
    {
        public dciTran_StartStream(dciPdu_ReqStartStream Pdu)
            : base(Pdu)
        { }
    }
}
