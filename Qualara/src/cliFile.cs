/*
 * Wraps a firmware image held in a byte segment taken from a file, an array or another instance.
 * Header fields sit at fixed offsets: a 32-bit magic value at 0, Model at 4, a four-character tag
 * at 8 and Version at 12. Verify checks the magic value and a CRC over all bytes. From offset
 * 0x100 the data holds a list of segments, each an address and a length followed by that many
 * bytes. Rewind moves the cursor there and each Next call returns one segment and steps past it,
 * so Rewind must come before the first Next.
 */
using System;
using System.IO;

namespace Qualara
{
    public class cliFile
    {
        public enum ImageTagType {Boot, Prog, Unknown}

        ArraySegment<byte> m_Data;

        public static string ImageTagText(ImageTagType Tag)
        {
            switch (Tag)
            {
                case ImageTagType.Boot: return "BOOT";
                case ImageTagType.Prog: return "PROGRAM";
                default:                return "UNKNOWN";
            }
        }

        /// <summary>
        /// ImageTag compares these ASCII tags byte by byte with the four bytes at offset 8.
        /// </summary>
        static byte[] m_ProgTag = {(byte)'P', (byte)'R', (byte)'O', (byte)'G'};
        static byte[] m_BootTag = {(byte)'B', (byte)'O', (byte)'O', (byte)'T'};
        /// <summary>
        /// Data is the image's whole underlying array and Offset is absolute within it, so a
        /// segment's bytes are Data[Offset] to Data[Offset + Length - 1], not a copy.
        /// </summary>
        public class SegmentType
        {
            public uint   Address;
            public byte[] Data;
            public int    Offset;
            public int    Length;
        }

        /// <summary>
        /// Cursor for Next, relative to the segment's start; it is 0 until Rewind sets it to 0x100.
        /// </summary>
        int   m_Index;
        public static string ModelText(uint Model)
        {
            switch (Model)
            {
                case 1503:  return "M1503";
                case 11503: return "M1503 v2";
                default:    return "UNKNOWN";
            }

        }

        public cliFile(ArraySegment<byte> Data)
        {
            m_Data = Data;
        }

        public cliFile(byte[] Data)
        {
            m_Data = new ArraySegment<byte>(Data);
        }

        /// <summary>
        /// If opening or reading the file throws, m_Data is left as the default segment, whose
        /// Array is null and Count is 0. FileShare.None keeps other handles from opening the file
        /// while it is read.
        /// </summary>
        public cliFile(string FileName)
        {

            try
            {
                using (FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    m_Data = new ArraySegment<byte>(new byte[Stream.Length]);
                    using (BinaryReader Reader = new BinaryReader(Stream))
                    {
                        try {Reader.Read(m_Data.Array, m_Data.Offset, m_Data.Count);}
                        catch{m_Data = default(ArraySegment<byte>);}
                        Reader.Close();
                    }
                }
            }
            catch
            {
                m_Data = default(ArraySegment<byte>);
            }
        }

        /// <summary>
        /// The copy shares the same underlying bytes but has its own cursor, starting at the
        /// source's current position.
        /// </summary>
        public cliFile(cliFile FileToCopy)
        {
            m_Data  = FileToCopy.m_Data;
            m_Index = FileToCopy.m_Index;
        }

        /// <summary>
        /// FileMode.Create replaces any existing file; any exception makes the method return false.
        /// </summary>
        public bool Write(string Path)
        {
            try
            {
                using (FileStream Stream = new FileStream(Path, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    using (BinaryWriter Writer = new BinaryWriter(Stream))
                    {
                        Writer.Write(m_Data.Array, m_Data.Offset, m_Data.Count);
                        Writer.Flush();
                        Writer.Close();
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool Verify()
        {
            uint Value;

            Value = ByteStream.ReadU32(m_Data.Array, m_Data.Offset + 000, false);
            if (Value != 0x5310F213)
                return false;

            // genCrc runs over every byte of the segment, and the image passes only when the
            // result is zero.
            if (crc32.genCrc(m_Data.Array, m_Data.Offset, m_Data.Count) != 0)
                return false;

            return true;
        }

        public uint Model
        {
            get{return ByteStream.ReadU32(m_Data.Array, m_Data.Offset + 004, false);}
        }

        public uint Version
        {
            get{return ByteStream.ReadU32(m_Data.Array, m_Data.Offset + 012, false);}
        }

        public ImageTagType ImageTag
        {
            get
            {
                int i;

                // BOOT is tested first; a mismatch at any of the four bytes ends the loop early,
                // leaving i below 4.
                for (i = 0; i != m_BootTag.Length; i++)
                    if (m_Data.Array[m_Data.Offset + 8 + i] != m_BootTag[i])
                        break;
                if (i == m_BootTag.Length)
                    return ImageTagType.Boot;

                for (i = 0; i != m_ProgTag.Length; i++)
                    if (m_Data.Array[m_Data.Offset + 8 + i] != m_ProgTag[i])
                        break;
                if (i == m_ProgTag.Length)
                    return ImageTagType.Prog;

                return ImageTagType.Unknown;
            }
        }

        public void Rewind()
        {
            m_Index = 0x100;
        }

        public SegmentType Next()
        {
            SegmentType Segment = new SegmentType();

            // An address of 0xFFFFFFFF ends the list and Next returns null. A segment is 8 header
            // bytes plus Length data bytes, so a first segment of length 0x20 moves the cursor
            // from 0x100 to 0x128.
            Segment.Address = ByteStream.ReadU32(m_Data.Array, m_Data.Offset + m_Index, false);
            if (Segment.Address == 0xFFFFFFFF)
                return null;

            Segment.Length = (int)ByteStream.ReadU32(m_Data.Array, m_Data.Offset + m_Index + 4, false);

            Segment.Data   = m_Data.Array;
            Segment.Offset = m_Index + m_Data.Offset + 8;

            m_Index += Segment.Length + 8;

            return Segment;
        }
    }
}
