/*
 * Holds a record's payload as raw bytes: the constructor copies DataLength bytes starting 12 bytes
 * into the segment, and EncodeData writes them back at that same offset.
 */
using System;

namespace Qualara.dciTarget.file
{
    public sealed class HwConfigBlob
        : HwConfigBase
    {
        private byte[] m_Data;

        public HwConfigBlob(ArraySegment<byte> Data)
            : base(Data)
        {
            m_Data = new byte[DataLength];
            Array.Copy(Data.Array, Data.Offset + 12, m_Data, 0, DataLength);
        }

        protected override void EncodeData(byte[] Data)
        {
            Array.Copy(m_Data, 0, Data, 12, DataLength);
        }
    }
}
