using System.IO.Ports;

namespace Qualara.dci
{
    /// <summary>
    /// One packet of the DCI link, as sent and received over the dock's serial port. All values
    /// are little endian.
    ///
    /// Packet header, bytes 0-7 (sent first and on its own, see dciProxy.SendPacket):
    ///   0     start mark 0x7E
    ///   1     SeqN: 255, then 0-127 wrapping, for a request and its response; 254 for events
    ///   2     PDU opcode: requests 0x01-0x0A, a response is its request's opcode | 0x80,
    ///         events 0xA0 (file stream data) and 0xA1 (target alive)
    ///   3     0
    ///   4-5   PDU length: the bytes from offset 8 up to the check (the length given to
    ///         dciPdu.BaseEncode); the whole packet is 8 + PDU length + 2 bytes
    ///   6-7   0
    /// PDU header, bytes 8-15:
    ///   8     result of a response: 0 success, else the device's error code, which is the
    ///         number of the dciTranResultType value; 0 in requests and events
    ///   9     user access (StartSession response), else 0
    ///   10-11 0
    ///   12-15 session
    /// Payload from byte 16, then the 2-byte check: the low 16 bits of crc32 over every byte
    /// before it.
    ///
    /// Requests: 0x01 StartSession (password, 16 bytes at 16), 0x02 ReadDir (no payload),
    /// 0x03 ExecuteFile, 0x04 EraseFile, 0x05 FlushFile, 0x06 ValidateFile, 0x09 StartStream and
    /// 0x0A StopStream (file at 16, 2 bytes 0), 0x07 ReadData (file at 16, offset at 20, length
    /// at 24), 0x08 WriteData (file at 16, offset at 20, data from 24).
    /// Responses: 0x81 StartSession and 0x82 ReadDir have their own PDUs; every other response is
    /// a general response, its data from 16. Any response may carry an error result and no data.
    /// </summary>
    public class dciPacket
    {
        public const byte StartMark = 0x7E;
        public const int HeaderLength = 8;

        public byte[] Data;

        private int m_Length;

        /// <summary>
        /// Bytes held so far while receiving.
        /// </summary>
        private int m_Count;

        public dciPacket(int size)
        {
            Data = new byte[size];
        }

        /// <summary>
        /// Length of the whole packet, headers and check included.
        /// </summary>
        public int Length
        {
            get { return m_Length; }
            internal set { m_Length = value; }
        }

        public byte PduOpCode
        {
            get { return Data[2]; }
        }

        public byte SeqN
        {
            get { return Data[1]; }
            set { Data[1] = value; }
        }

        /// <summary>
        /// Writes the check; done once the PDU is encoded and SeqN set.
        /// </summary>
        public void AddCheck()
        {
            ByteStream.Write(Data, m_Length - 2, (ushort)crc32.genCrc(Data, 0, m_Length - 2), false);
        }

        /// <summary>
        /// Reads what the port holds, up to the end of the packet, and returns true once a whole
        /// packet with a good check is in. Bytes before a start mark, and packets whose length or
        /// check is bad, are dropped.
        /// </summary>
        public bool ReadBytes(SerialPort Port)
        {
            return ReadBytes(Port.BaseStream, Port.BytesToRead);
        }

        internal bool ReadBytes(System.IO.Stream Port, int Available)
        {
            while (Available > 0)
            {
                // One byte at a time while looking for the start mark, then the rest of the
                // header, then the rest of the packet.
                int Want = (m_Count == 0) ? 1 : ((m_Count < HeaderLength) ? HeaderLength : m_Length) - m_Count;
                int n = Port.Read(Data, m_Count, System.Math.Min(Want, Available));
                if (n <= 0)
                {
                    return false;
                }
                Available -= n;
                m_Count += n;

                if (m_Count == 1 && Data[0] != StartMark)
                {
                    m_Count = 0;
                }
                else if (m_Count == HeaderLength)
                {
                    m_Length = HeaderLength + ByteStream.ReadU16(Data, 4, false) + 2;
                    if (m_Length < HeaderLength + 8 + 2 || m_Length > Data.Length)
                    {
                        m_Count = 0;
                    }
                }
                else if (m_Count > HeaderLength && m_Count == m_Length)
                {
                    m_Count = 0;
                    if (ByteStream.ReadU16(Data, m_Length - 2, false) == (ushort)crc32.genCrc(Data, 0, m_Length - 2))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
