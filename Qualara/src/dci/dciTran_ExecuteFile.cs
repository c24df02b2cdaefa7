/*
 * The ExecuteFile transaction, finished by a general response.
 */
namespace Qualara.dci
{
    public abstract class dciTran_ExecuteFile
        : dciTran_General
    {
        public dciTran_ExecuteFile(dciPdu_ReqExecuteFile Pdu)
            : base(Pdu)
        { }
    }
}
