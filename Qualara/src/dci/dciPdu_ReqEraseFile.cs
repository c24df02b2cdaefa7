/*
 * The EraseFile request, opcode 0x04, naming one file.
 */
namespace Qualara.dci
{
    public class dciPdu_ReqEraseFile
        : dciPdu_TypeB
    {
        public const byte OpCode = 0x04;

        public dciPdu_ReqEraseFile()
            : base(OpCode)
        {}
    }
}
