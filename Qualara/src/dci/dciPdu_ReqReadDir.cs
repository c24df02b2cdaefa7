/*
 * Defines a request PDU with opcode 0x02 that adds nothing to dciPdu_TypeA.
 */
namespace Qualara.dci
{
    public class dciPdu_ReqReadDir
        : dciPdu_TypeA
    {
        public const byte OpCode = 0x02;

        public dciPdu_ReqReadDir()
            : base(OpCode)
        {}
    }
}
