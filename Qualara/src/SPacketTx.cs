/*
 * Builds an outgoing packet as a list of byte segments: an 8-byte header with a fixed first byte,
 * a big-endian 32-bit length and a big-endian 16-bit code, then the caller's payload slice, then a
 * fixed 2-byte trailer. The payload array is wrapped, not copied.
 */
using System;
using System.Collections.Generic;

namespace Qualara
{
    /*-------------------------------------------------------------------------
     * Transmitting Packets (push model)
     *      Segments must not overlap the packet and user data portion
     *-----------------------------------------------------------------------*/
    internal class SPacketTx
    {
        readonly List<ArraySegment<Byte>> m_Contents;

        public SPacketTx(UInt16 Code, Byte[] Payload, Int32 Offset, Int32 Length)
        {
            // Casting each shift to Byte keeps its low eight bits, e.g. Length 300 (0x12C) gives
            // bytes 1 to 4 as 00 00 01 2C.
            Byte[] Packet = new Byte[] 
            {
                0x01, 
                (Byte)(Length >> 24), 
                (Byte)(Length >> 16), 
                (Byte)(Length >> 8), 
                (Byte)(Length), 
                (Byte)(Code >> 8), 
                (Byte)(Code),
                0x02,
                0x03, 
                0x17,
            };

            m_Contents = new List<ArraySegment<Byte>>(3);
            m_Contents.Add(new ArraySegment<Byte>(Packet, 0, 8));
            m_Contents.Add(new ArraySegment<Byte>(Payload, Offset, Length));
            // Header and trailer share one array, so bytes 8 and 9 are split off to follow the
            // payload.
            m_Contents.Add(new ArraySegment<Byte>(Packet, 8, 2));
        }

        public SPacketTx(UInt16 Code)
        {
            Byte[] Packet = new Byte[]
            {
                0x01, 
                0x00, 
                0x00, 
                0x00, 
                0x00, 
                (Byte)(Code >> 8), 
                (Byte)(Code),
                0x02,
                0x03, 
                0x17,
            };

            // With no payload, all ten bytes go as one segment and the length field stays zero.
            m_Contents = new List<ArraySegment<Byte>>(1);
            m_Contents.Add(new ArraySegment<Byte>(Packet));
        }

        //Begin transmitting packet 
        public List<ArraySegment<Byte>> StartTransmit()
        {
            // Returns the stored list itself, so every call yields the same segments.
            return m_Contents;
        }
    }
}
