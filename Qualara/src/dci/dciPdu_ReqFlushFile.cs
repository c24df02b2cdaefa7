/*
 * The FlushFile request, opcode 0x05, naming one file.
 */
namespace Qualara.dci
{
    public class dciPdu_ReqFlushFile
        : dciPdu_TypeB
    {
        public const byte OpCode = 0x05;

        public dciPdu_ReqFlushFile()
            : base(OpCode)
        {}
    }
}
