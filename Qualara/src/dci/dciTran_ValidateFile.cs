/*
 * The ValidateFile transaction, finished by a general response.
 */
namespace Qualara.dci
{
    public abstract class dciTran_ValidateFile
        : dciTran_General
    {
        public dciTran_ValidateFile(dciPdu_ReqValidateFile Pdu)
            : base(Pdu)
        { }
    }
}
