/*
 * Reassembles one framed packet from a byte stream with a state machine that hands the caller
 * buffer segments to fill. The caller calls StartReceive to learn where the next bytes go, reads
 * into that segment, reports the count through EndReceive, and repeats until an empty segment
 * comes back. It then checks Failed, or reads RxCode, RxLength and Payload. A frame is an 8-byte
 * header, then a payload of the length the header gives, then a 2-byte tail; a partly filled
 * segment is offered again for its remainder.
 */
using System;

namespace Qualara
{
    class SPacketRx
    {
        /// <summary>
        /// RxComplete and RxFault both fall to the default case, so an instance handles a single
        /// packet and any later StartReceive marks it failed.
        /// </summary>
        private enum RxStateType { RxInit, RxHeader, RxPayload, RxTail, RxComplete, RxFault }
        private RxStateType m_RxState;
        private uint m_RxCode;
        private uint m_RxLength;
        private byte[] m_Header = new byte[8];
        private byte[] m_Payload;
        private byte[] m_Tail = new byte[2];
        private uint m_CurrentCount;
        private uint m_ExpectedCount;
        public bool Failed
        {
            get { return m_RxState == RxStateType.RxFault; }
        }

        public uint RxCode
        {
            get { return m_RxCode; }
        }
        public uint RxLength
        {
            get { return m_RxLength; }
        }
        public byte[] Payload
        {
            get { return m_Payload; }
        }
        public SPacketRx()
        {
            m_RxState = RxStateType.RxInit;
        }
        /// <summary>
        /// Only advances the count; the next StartReceive compares it with m_ExpectedCount to
        /// decide whether the current part is full.
        /// </summary>
        public void EndReceive(uint Count)
        {
            m_CurrentCount = m_CurrentCount + Count;
        }
        public System.ArraySegment<byte> StartReceive()
        {
            switch (m_RxState)
            {
                case RxStateType.RxInit:
                    m_RxState = RxStateType.RxHeader;
                    m_CurrentCount = 0;
                    m_ExpectedCount = (uint)m_Header.Length;
                    return new System.ArraySegment<byte>(m_Header, 0, m_Header.Length);
                // Byte 0 of the header must be 1, bytes 1 to 4 hold the payload length, bytes 5
                // and 6 hold the code, and byte 7 must be 2. For example, 01 00 00 00 05 00 2A 02
                // gives length 5 and code 42.
                case RxStateType.RxHeader:
                    if (m_CurrentCount == m_ExpectedCount)
                    {
                        if (m_Header[0] != 1 || m_Header[7] != 2)
                        {
                            m_RxState = RxStateType.RxFault;
                            return new System.ArraySegment<byte>();
                        }
                        // big endian, as SPacketTx writes it
                        m_RxLength = ByteStream.ReadU32(m_Header, 1, true);
                        m_RxCode = ByteStream.ReadU16(m_Header, 5, true);
                        // A length over 1048576 fails here, before any payload buffer is
                        // allocated.
                        if (m_RxLength > 1048576u)
                        {
                            m_RxState = RxStateType.RxFault;
                            return new System.ArraySegment<byte>();
                        }
                        else if (m_RxLength == 0)
                        {
                            // An empty payload goes straight to the tail, and Payload is never
                            // assigned, so it stays null.
                            m_RxState = RxStateType.RxTail;
                            m_ExpectedCount = (uint)m_Tail.Length;
                            m_CurrentCount = 0;
                            return new System.ArraySegment<byte>(m_Tail);
                        }
                        else
                        {
                            m_Payload = new byte[m_RxLength];
                            m_RxState = RxStateType.RxPayload;
                            m_ExpectedCount = (uint)m_Payload.Length;
                            m_CurrentCount = 0;
                            return new System.ArraySegment<byte>(m_Payload, 0, (int)m_ExpectedCount);
                        }
                    }
                    else
                    {
                        // A partial header, for example 3 of 8 bytes received, gives a segment at
                        // offset 3 with count 5.
                        return new System.ArraySegment<byte>(m_Header, (int)m_CurrentCount, (int)(m_ExpectedCount - m_CurrentCount));
                    }
                case RxStateType.RxPayload:
                    if (m_CurrentCount == m_ExpectedCount)
                    {
                        m_ExpectedCount = (uint)m_Tail.Length;
                        m_CurrentCount = 0;
                        m_RxState = RxStateType.RxTail;
                        return new System.ArraySegment<byte>(m_Tail);
                    }
                    else
                    {
                        return new System.ArraySegment<byte>(m_Payload, (int)m_CurrentCount, (int)(m_ExpectedCount - m_CurrentCount));
                    }
                case RxStateType.RxTail:
                    if (m_CurrentCount == m_ExpectedCount)
                    {
                        // The tail must be the bytes 3 and 23. The empty segment returned in both
                        // cases tells the caller to stop, and Failed tells the two outcomes apart.
                        if (m_Tail[0] != 3 || m_Tail[1] != 23)
                        {
                            m_RxState = RxStateType.RxFault;
                        }
                        else
                        {
                            m_RxState = RxStateType.RxComplete;
                        }
                        return new System.ArraySegment<byte>();
                    }
                    else
                    {
                        return new System.ArraySegment<byte>(m_Tail, (int)m_CurrentCount, (int)(m_ExpectedCount - m_CurrentCount));
                    }
                default:
                    m_RxState = RxStateType.RxFault;
                    return new System.ArraySegment<byte>();
            }
        }
    }
}
