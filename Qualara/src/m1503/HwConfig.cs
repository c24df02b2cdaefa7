/*
 * Decodes and encodes the model-specific fields of a hardware config block with file ID 0x3003.
 * Assembly, Flags and SoundOnTimeMs sit at DataOffset, +4 and +8, and EncodeData writes them back
 * at the same offsets. MakeObj returns null for null input or on a failed base Check (length,
 * magic, CRC, file ID).
 */
using System;
using Qualara.dciTarget.file;

namespace Qualara.m1503
{
    public class HwConfig : HwConfigBase
    {
		public uint Assembly;
        public uint Flags;
        public UInt16 SoundOnTimeMs;

        public static HwConfig MakeObj(ArraySegment<byte>? Data)
		{
			if (Data == null)
				return null;
			
			if (!Check(Data.Value, 0x3003))
				return null;

			return new HwConfig(Data.Value);
		}

		private HwConfig(ArraySegment<byte> Data) : base(Data)
		{
			this.Assembly = ByteStream.ReadU32(Data.Array, Data.Offset + DataOffset, false);
            this.Flags = ByteStream.ReadU32(Data.Array, Data.Offset + DataOffset + 4, false);
            this.SoundOnTimeMs = ByteStream.ReadU16(Data.Array, Data.Offset + DataOffset + 8, false);
		}

        protected override void EncodeData(byte[] Data)
        {
            ByteStream.Write(Data, DataOffset, this.Assembly, false);
            ByteStream.Write(Data, DataOffset + 4, this.Flags, false);
            ByteStream.Write(Data, DataOffset + 8, this.SoundOnTimeMs, false);
        }
    }
}
