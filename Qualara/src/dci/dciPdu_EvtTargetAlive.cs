/*
 * Defines an event PDU with opcode 0xA1. It adds no fields or overrides, so all its encoding comes
 * from dciPdu_TypeA.
 */
namespace Qualara.dci
{
    public class dciPdu_EvtTargetAlive
        : dciPdu_TypeA
    {
        /// <summary>
        /// The event operation code
        /// </summary>
        public const byte OpCode = 0xA1;

        public dciPdu_EvtTargetAlive()
            : base(OpCode)
        {}

        public dciPdu_EvtTargetAlive(dciPacket Packet)
            : base(OpCode)
        {
            Decode(Packet);
        }
    }
}
