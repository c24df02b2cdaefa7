/*
 * The StopStream request, opcode 0x0A, naming one file.
 */
namespace Qualara.dci
{
    public class dciPdu_ReqStopStream
        : dciPdu_TypeB
    {
        public const byte OpCode = 0x0A;

        public dciPdu_ReqStopStream()
            : base(OpCode)
        {}
    }
}
