/*
 * The ValidateFile request, opcode 0x06, naming one file.
 */
namespace Qualara.dci
{
    public class dciPdu_ReqValidateFile
        : dciPdu_TypeB
    {
        public const byte OpCode = 0x06;

        public dciPdu_ReqValidateFile()
            : base(OpCode)
        {}
    }
}
