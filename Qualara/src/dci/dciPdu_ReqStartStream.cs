/*
 * The StartStream request, opcode 0x09, naming one file.
 */
namespace Qualara.dci
{
    public class dciPdu_ReqStartStream
        : dciPdu_TypeB
    {
        public const byte OpCode = 0x09;

        public dciPdu_ReqStartStream()
            : base(OpCode)
        {}
    }
}
