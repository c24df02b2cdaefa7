/*
 * Converts a 16-byte directory entry to and from its fields. Encode and Decode use the same
 * offsets and pass the caller's BigEndian flag to every read and write, so both sides must use the
 * same flag.
 */
namespace Qualara.dci
{
    /// <summary>
    /// A 16 byte directory entry: File at 0, flags at 2 (bit 0 not ready, bit 1 invalid),
    /// Version at 4, then 8 bytes of 0.
    /// </summary>
    public class FileInfo
    {
        public ushort File;
        public uint Version;
        public bool FlagNotReady;
        public bool FlagInvalid;

        public void Encode(byte[] Data, int Offset, bool BigEndian)
        {
            // Clearing first leaves bytes 6-15 and any unused flag bits at 0.
            System.Array.Clear(Data, Offset, 16);
            ByteStream.Write(Data, Offset, File, BigEndian);
            // Example: FlagNotReady false and FlagInvalid true give flags 2; both true give 3.
            ByteStream.Write(Data, Offset + 2, (ushort)((FlagNotReady ? 1 : 0) | (FlagInvalid ? 2 : 0)), BigEndian);
            ByteStream.Write(Data, Offset + 4, Version, BigEndian);
        }
        public void Decode(byte[] Data, int Offset, bool BigEndian)
        {
            File = ByteStream.ReadU16(Data, Offset, BigEndian);
            ushort Flags = ByteStream.ReadU16(Data, Offset + 2, BigEndian);
            FlagNotReady = (Flags & 1) != 0;
            FlagInvalid = (Flags & 2) != 0;
            Version = ByteStream.ReadU32(Data, Offset + 4, BigEndian);
        }
    }
}
