/*
 * The ExecuteFile request, opcode 0x03, naming one file.
 */
namespace Qualara.dci
{
    public class dciPdu_ReqExecuteFile
        : dciPdu_TypeB
    {
        public const byte OpCode = 0x03;

        public dciPdu_ReqExecuteFile()
            : base(OpCode)
        {}
    }
}
