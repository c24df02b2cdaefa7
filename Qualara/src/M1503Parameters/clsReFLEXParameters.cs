/*
 * Holds a device's configuration and converts it between fixed-layout byte blocks and public
 * fields. Each Set method parses one block starting at its segment's Offset and records that
 * block's bit in ReadBlocks. The matching Get method writes the same fields into a fresh
 * zero-filled buffer from position 0 and returns a segment covering the bytes laid out. The core
 * block must be parsed before the extended and settings blocks, because those merge names,
 * alert-lock bits and per-address alerting into AddrList by list position or by address value.
 * Settings_Version, read first in the settings block, selects the alert record layout for both
 * reading and writing. ParseLogEntries is a static helper that splits a raw log area into 256-byte
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Qualara.M1503Parameters
{
    [Serializable]
    public class clsReFLEXParameters
    {
        #region Parameter Tables
        /// <summary>
        /// Bit set of the blocks parsed so far. Each Set method ORs in its own bit, the constructor
        /// starts it at None, and nothing here clears it.
        /// </summary>
        public DeviceDataBlocks ReadBlocks;
        [Flags]
        public enum DeviceDataBlocks
        {
            None = 0,
            Esn = 0x01,
            Core = 0x02,
            Extended = 0x04,
            Spl = 0x08,
            Settings = 0x10,
            FalseEsn = 0x20,
            Hardware = 0x40,
            /// <summary>
            /// All is 0x01|0x02|0x04|0x08|0x10|0x20 = 0x3F, the six bits from Esn through FalseEsn;
            /// Hardware (0x40) lies outside it.
            /// </summary>
            All = 0x3F,
        }

        public string InputPassword;
        public Int32 PAddr;
        public Int32 Hix;
        /// <summary>
        /// Filled from the core block's 16 address slots, skipping zero slots. The extended block
        /// later adds names and alert-lock flags by list position, and the settings block attaches
        /// Alerting by matching addr.
        /// </summary>
        public List<AddrType> AddrList;
        public List<GslType> ScanList;
        public List<Spid> SpidList;
        public byte Mri_Flags;
        public byte MaxPower;
        public UInt16 rssi;
        public byte hl;
        public byte ul;
        public byte dl;
        public byte ln;
        public byte mc;
        public byte UserThreshold;
        public byte SuperThreshold;
        public byte gotowait;
        public byte retry;
        public byte timeout;
        public byte waittimeout;
        public byte compulsory;
        public byte compulsoryframecount;
        
        /// <summary>
        /// Set only from the ESN block; the constructor leaves it null until that block is read.
        /// </summary>
        public string TrueSerialNumber;
        /// <summary>
        /// Written by both the false-ESN block and the hardware block as a 16-byte field, so
        /// whichever is parsed last supplies the value.
        /// </summary>
        public string SerialNumber;
        public string DisplayStr1;
        public string DisplayStr2;
        /// <summary>
        /// MCR entries occupy 16-byte slots in the extended block, while the other string lists use
        /// 32-byte slots.
        /// </summary>
        public List<string> MCRList;
        public List<string> CannedAddrList;
        public List<string> CannedMsgList;
        /// <summary>
        /// Read and written only by the longer extended layout, which has eight status message
        /// slots.
        /// </summary>
        public List<string> StatusMsgList;
        public byte StatusAvailable;
        /// <summary>
        /// LockFlags and DeviceMode share one 32-bit word in the extended block: DeviceMode is bits
        /// 4-6 and LockFlags keeps every other bit.
        /// </summary>
        public CodePlugFlags LockFlags;
        public CodePlugMode DeviceMode;

        /// <summary>
        /// Compared against 3 in the alert record readers and writers to choose between the
        /// one-byte and two-byte music ID layouts.
        /// </summary>
        public UInt32 Settings_Version;
        public SettingsFlags Settings_Flags;
        public byte Contrast;
        public byte BacklightTimeout;
        public byte UITimeout;
        public SetHeadMode HeaderMode;
        public RemInterval ReminderInterval;
        public RemAction ReminderAction;
        public SnzInterval SnoozeInterval;
        public FolderSortMode FolderSort;
        public AlarmInfo Alarm1;
        public AlarmInfo Alarm2;
        public AlertInfo DefaultGroupAlertingInfo;
        public AlertInfo PersonalAlert;
        public SetAlertMode AlertMode;
        public byte CurrentTimezone;

        /// <summary>
        /// SetSPLConfig fills only KeyIndex, while GetSPLConfig emits only entries whose KeyValue
        /// holds exactly 16 bytes.
        /// </summary>
        public List<EncryptionKeyType> KeyList;

        public UInt32 HW_MagicNum;
        public UInt32 HW_Model;
        public UInt32 HW_Assembly;
        public HardwareFlags HW_Flags;
        public UInt32 HW_SoundTimeOn;

        #endregion

        /// <summary>
        /// Starts with no blocks read and with empty strings and lists, so the Set methods can
        /// append to or clear them without null checks. TrueSerialNumber and the numeric fields
        /// keep their defaults.
        /// </summary>
        public clsReFLEXParameters()
        {
            ReadBlocks = DeviceDataBlocks.None;

            InputPassword = "";

            SerialNumber = "";
            DisplayStr1 = "";
            DisplayStr2 = "";

            ScanList = new List<GslType>();
            SpidList = new List<Spid>();

            AddrList = new List<AddrType>();
            MCRList = new List<string>();
            CannedAddrList = new List<string>();
            CannedMsgList = new List<string>();
            StatusMsgList = new List<string>();
            KeyList = new List<EncryptionKeyType>();
        }

        /// <summary>
        /// Console diagnostic that prints, as two-digit hex, the bytes of the underlying array
        /// before the segment and then the segment itself. A line break follows each byte whose
        /// absolute array index is a nonzero multiple of 32. The first row therefore holds indices
        /// 0 to 32 (33 bytes), and later rows hold 32 bytes each. The second loop uses the same
        /// absolute indices, so its rows don't start at the segment's first byte.
        /// </summary>
        public void SegmentHexDump(ArraySegment<byte> Config, string Type)
        {
            Console.WriteLine("-------" + Type + " -----------");
            Console.WriteLine("Offset: " + Config.Offset.ToString());
            Console.WriteLine("Length: " + Config.Count.ToString());
            Console.WriteLine("-------------------------");

            for (int i = 0; i < Config.Offset; i++)
            {
                if ((i % 32 == 0) && (i != 0))
                    Console.Write(Config.Array[i].ToString("X2") + "\n");
                else
                    Console.Write(Config.Array[i].ToString("X2") + " ");
            }

            Console.WriteLine("\n-------------------------");
            Console.WriteLine(Type);

            for (int i = Config.Offset; i < Config.Count + Config.Offset; i++)
            {
                if ((i % 32 == 0) && (i != 0))
                    Console.Write(Config.Array[i].ToString("X2") + "\n");
                else
                    Console.Write(Config.Array[i].ToString("X2") + " ");
            }

            Console.WriteLine("\n-------------------------");
        }

        #region Config Conversion
        public void SetESNConfig(ArraySegment<byte> Config)
        {
            ReadBlocks |= DeviceDataBlocks.Esn;
            // Reads a 16-byte string at the segment start as the device's own serial number.
            TrueSerialNumber = ByteStream.ReadString(Config.Array, Config.Offset, 16);
        }

        public void SetFalseESNConfig(ArraySegment<byte> Config)
        {
            ReadBlocks |= DeviceDataBlocks.FalseEsn;
            // Same 16-byte string read as SetESNConfig, but stored in SerialNumber.
            SerialNumber = ByteStream.ReadString(Config.Array, Config.Offset, 16);
        }

        public void SetHardwareConfig(ArraySegment<byte> Config)
        {
            ReadBlocks |= DeviceDataBlocks.Hardware;

            int offset = Config.Offset;
            int tmpOffset = 0;

            // Header: magic number (4), model (4), a 16-bit version and two reserved bytes, 12
            // bytes in all.
            HW_MagicNum = ByteStream.ReadU32(Config.Array, offset, false);
            offset += 4;

            HW_Model = ByteStream.ReadU32(Config.Array, offset, false);
            offset += 4;

            UInt16 Ver = ByteStream.ReadU16(Config.Array, offset, false);
            offset += 2;

            // Reserved 2 bytes
            offset += 2;

            // Only version 0x3003 is parsed further. Otherwise the method returns with the
            // Hardware bit, HW_MagicNum and HW_Model already set and the remaining fields
            // unchanged.
            if (Ver != 0x3003)              // Unsupported version!
                return;

            // The body is a 4080-byte region starting right after the header. tmpOffset walks the
            // 28 bytes of fields at its start (4 assembly, 4 flags, 2 sound time, 2 reserved, 16
            // serial), while offset moves past the whole region to 12 + 4080 = 4092.
            tmpOffset = offset;
            offset += 4080;

            HW_Assembly = ByteStream.ReadU32(Config.Array, tmpOffset, false); tmpOffset += 4;
            HW_Flags = (HardwareFlags)(int)ByteStream.ReadU32(Config.Array, tmpOffset, false); tmpOffset += 4;
            // HW_SoundTimeOn is a UInt32 field, but only 16 bits are stored in the block.
            HW_SoundTimeOn = ByteStream.ReadU16(Config.Array, tmpOffset, false); tmpOffset += 2;
            tmpOffset += 2; //Reserved

            SerialNumber = ByteStream.ReadString(Config.Array, tmpOffset, 16); tmpOffset += 16;
        }

        /// <summary>
        /// Builds the hardware block in a zeroed 5120-byte buffer with the same header and
        /// 4080-byte region that SetHardwareConfig reads. It always tags version 0x3003, so the
        /// reader accepts it.
        /// </summary>
        public ArraySegment<byte> GetHardwareConfig()
        {
            byte[] BytesToWrite = new byte[5120];
            int offset = 0;
            int tmpOffset = 0;

            ByteStream.Write(BytesToWrite, offset, HW_MagicNum, false); offset += 4;
            ByteStream.Write(BytesToWrite, offset, HW_Model, false); offset += 4;
            ByteStream.Write(BytesToWrite, offset, (ushort)12291, false); offset += 2; //Version, always 0x3003
            offset += 2; //Reserved

            // The region's bytes after the serial number stay zero because the buffer is freshly
            // allocated.
            tmpOffset = offset;
            offset += 4080;

            ByteStream.Write(BytesToWrite, tmpOffset, HW_Assembly, false); tmpOffset += 4;
            ByteStream.Write(BytesToWrite, tmpOffset, (uint)HW_Flags, false); tmpOffset += 4;
            ByteStream.Write(BytesToWrite, tmpOffset, (ushort)HW_SoundTimeOn, false); tmpOffset += 2;
            tmpOffset += 2; //Reserved
            ByteStream.Write(BytesToWrite, tmpOffset, SerialNumber, 16); tmpOffset += 16;

            // Calculate and append CRC value
            crc32.appendCrc(BytesToWrite, 0, offset);

            // The CRC covers bytes 0 to 4091; its four bytes are counted here, so the returned
            // block is 4092 + 4 = 4096 bytes long.
            offset += 4;
            ArraySegment<byte> Config = new ArraySegment<byte>(BytesToWrite, 0, offset);

            return Config;
        }

        /// <summary>
        /// Parses the fixed core layout, 364 bytes in all: a 20-byte password area, three option
        /// bytes and a pad, the response mask, rssi, PAddr and Hix. Three 16-slot tables follow
        /// (addresses of 4 bytes each, scan entries of 8, SPIDs of 8), then eight trailing bytes.
        /// Each table is rebuilt from scratch. A zero value marks an empty slot, which is skipped
        /// but still consumed so the next slot stays aligned.
        /// </summary>
        public void SetCoreConfig(ArraySegment<byte> Config)
        {
            ReadBlocks |= DeviceDataBlocks.Core;

            int offset = Config.Offset;

            // Core Block
            InputPassword = ByteStream.ReadString(Config.Array, offset, 10); offset += 20;  // Core Password

            Mri_Flags = ByteStream.ReadU8(Config.Array, offset++);
            MaxPower = ByteStream.ReadU8(Config.Array, offset++);
            compulsoryframecount = ByteStream.ReadU8(Config.Array, offset++);
            // Pad byte, so the mask and rssi start at offset 24.
            offset++;

            // tmp16 is a 16-bit mask, one bit per group address slot; bit i set marks slot i as
            // RspEnabled (storage ack). GetCoreConfig writes this word back at RSSIlocation after the address
            // loop.
            UInt16 tmp16 = ByteStream.ReadU16(Config.Array, offset, false); offset += 2;
            rssi = ByteStream.ReadU16(Config.Array, offset, false); offset += 2;

            PAddr = (Int32)ByteStream.ReadU32(Config.Array, offset, false); offset += 4;
            Hix = (Int32)ByteStream.ReadU32(Config.Array, offset, false); offset += 4;

            AddrList.Clear();
            for(int i = 0; i < 16; i++)
            {
                Int32 tmp32 = (Int32)ByteStream.ReadU32(Config.Array, offset, false); offset += 4;

                if (tmp32 != 0)
                {
                    AddrType Addr = new AddrType();
                    // index records the slot number, so after skipped slots it can differ from the
                    // list position. For example, nonzero slots 0 and 3 give list positions 0 and
                    // 1 with index 0 and 3.
                    Addr.index = i;
                    Addr.addr = tmp32;

                    // Takes bit i of the mask; for example, mask 0x0009 flags slots 0 and 3.
                    Addr.flag |= (((tmp16 & (1 << i)) != 0) ? AddrFlags.RspEnabled : 0);

                    Console.WriteLine("Read GroupAddr: " + tmp32.ToString() + " " + Addr.flag.ToString());

                    AddrList.Add(Addr);
                }
            }

            ScanList.Clear();
            for (int i = 0; i < 16; i++)
            {
                Int32 tmp32 = (Int32)ByteStream.ReadU32(Config.Array, offset, false); offset += 4;

                if (tmp32 != 0)
                {
                    GslType Gsl = new GslType();
                    Gsl.index = i;
                    Gsl.freq = tmp32;
                    // A used scan slot holds 4 bytes of frequency, a flags byte, a spacing byte
                    // and two pad bytes; an empty slot skips its remaining 4 bytes.
                    Gsl.flags = (GslFlags)ByteStream.ReadU8(Config.Array, offset++);
                    Gsl.spacing = ByteStream.ReadU8(Config.Array, offset++);
                    offset += 2;

                    ScanList.Add(Gsl);
                }
                else
                    offset += 4;
            }

            SpidList.Clear();
            for (int i = 0; i < 16; i++)
            {
                UInt16 spidValue = ByteStream.ReadU16(Config.Array, offset, false); offset += 2;

                if ((Int32)spidValue != 0)
                {
                    Spid sp = new Spid();
                    sp.index = i;
                    sp.spid = (Int32)spidValue;
                    // A used SPID slot holds spid (2), zone id (2), flag (1), type (1) and two pad
                    // bytes; the empty branch skips the 6 bytes after the zero spid.
                    sp.zoneid = ByteStream.ReadU16(Config.Array, offset, false); offset += 2;
                    sp.flag = (SpidFlags)ByteStream.ReadU8(Config.Array, offset++);
                    sp.SType = (SpidType)ByteStream.ReadU8(Config.Array, offset++);
                    offset += 2;

                    SpidList.Add(sp);
                }
                else
                    offset += 6;
            }

            hl = ByteStream.ReadU8(Config.Array, offset++);
            ul = ByteStream.ReadU8(Config.Array, offset++);
            dl = ByteStream.ReadU8(Config.Array, offset++);
            ln = ByteStream.ReadU8(Config.Array, offset++);
            mc = ByteStream.ReadU8(Config.Array, offset++);
            // Pad byte between mc and the two thresholds.
            offset++;

            UserThreshold = ByteStream.ReadU8(Config.Array, offset++);
            SuperThreshold = ByteStream.ReadU8(Config.Array, offset++);
        }

        /// <summary>
        /// Writes the same 364-byte core layout into a zeroed 1024-byte buffer. Table entries are
        /// written in list order, so list position i lands in slot i whatever its index field
        /// holds. After each loop the offset jumps over the unused slots, so later fields keep
        /// fixed offsets.
        /// </summary>
        public ArraySegment<byte> GetCoreConfig()
        {
            byte[] BytesToWrite = new byte[1024];
            int offset = 0;
            // The password fills both 10-byte fields; SetCoreConfig reads back only the first.
            ByteStream.Write(BytesToWrite, offset, InputPassword, 10); offset += 10;  // Core Password
            ByteStream.Write(BytesToWrite, offset, InputPassword, 10); offset += 10;  // Core Password

            ByteStream.Write(BytesToWrite, offset++, Mri_Flags);
            ByteStream.Write(BytesToWrite, offset++, MaxPower);
            ByteStream.Write(BytesToWrite, offset++, compulsoryframecount);
            offset++;

            // The response mask is only known after the address loop, so its 2-byte spot is
            // reserved here and filled in afterwards.
            int RSSIlocation = offset;
            UInt16 tmp16 = 0;
            offset += 2;
            ByteStream.Write(BytesToWrite, offset, rssi, false); offset += 2;

            ByteStream.Write(BytesToWrite, offset, (uint)PAddr, false); offset += 4;
            ByteStream.Write(BytesToWrite, offset, (uint)Hix, false); offset += 4;

            int i;
            for (i = 0; i < AddrList.Count; i++)
            {
                if (AddrList[i].addr != 0)
                {
                    ByteStream.Write(BytesToWrite, offset, (uint)AddrList[i].addr, false); offset += 4;

                    // The mask bit follows list position; for example, positions 0 and 2 with
                    // RspEnabled give tmp16 = 0x0005.
                    if ((AddrList[i].flag & AddrFlags.RspEnabled) != 0)
                        tmp16 |= (UInt16)(1 << i);
                }
                else
                    offset += 4;
            }
            // Written into the reserved spot now that every list entry has contributed its bit.
            ByteStream.Write(BytesToWrite, RSSIlocation, tmp16, false);
            // Skips the unused address slots. With 3 addresses, 12 bytes were written and (16 - 3)
            // * 4 = 52 more are skipped, so the table spans 64 bytes.
            offset += (16 - i) * 4;

            for (i = 0; i < ScanList.Count; i++)
            {
                if (ScanList[i].freq != 0)
                {
                    ByteStream.Write(BytesToWrite, offset, (uint)ScanList[i].freq, false); offset += 4;
                    ByteStream.Write(BytesToWrite, offset++, (byte)ScanList[i].flags);
                    ByteStream.Write(BytesToWrite, offset++, (byte)ScanList[i].spacing);
                    offset += 2;
                }
                else 
                    offset += 8;

            }
            // Same padding rule for the 8-byte scan slots. A zero-frequency entry also leaves its
            // 8 bytes zero.
            offset += (16 - i) * 8;

            for (i = 0; i < SpidList.Count; i++)
            {
                if (SpidList[i].spid != 0)
                {
                    ByteStream.Write(BytesToWrite, offset, (ushort)SpidList[i].spid, false); offset += 2;
                    ByteStream.Write(BytesToWrite, offset, (ushort)SpidList[i].zoneid, false); offset += 2;
                    ByteStream.Write(BytesToWrite, offset++, (byte)SpidList[i].flag);
                    ByteStream.Write(BytesToWrite, offset++, (byte)SpidList[i].SType);
                    offset += 2;
                }
                else
                    offset += 8;
            }
            // Same padding for the SPID table, which ends at offset 356 before the trailing bytes.
            offset += (16 - i) * 8;


            ByteStream.Write(BytesToWrite, offset++, hl);
            ByteStream.Write(BytesToWrite, offset++, ul);
            ByteStream.Write(BytesToWrite, offset++, dl);
            ByteStream.Write(BytesToWrite, offset++, ln);
            ByteStream.Write(BytesToWrite, offset++, mc);
            offset++;

            ByteStream.Write(BytesToWrite, offset++, UserThreshold);
            ByteStream.Write(BytesToWrite, offset++, SuperThreshold);

            // When every table holds at most 16 entries, offset is 364 here, matching what
            // SetCoreConfig consumes.
            ArraySegment<byte> Config = new ArraySegment<byte>(BytesToWrite, 0, offset);

            return Config;
        }

        /// <summary>
        /// Parses the extended block, 3144 bytes in all. It holds two 32-byte display strings, 16
        /// address names of 32 bytes, 32 MCR entries of 16 bytes, and 32 canned messages and 32
        /// canned addresses of 32 bytes. An alert-lock word and a lock/mode word follow. Names and
        /// lock bits are merged into AddrList by list position, so SetCoreConfig has to run first.
        /// The string lists are appended to, and empty slots are dropped.
        /// </summary>
        public void SetExtendedConfig(ArraySegment<byte> Config)
        {
            ReadBlocks |= DeviceDataBlocks.Extended;

            int offset = Config.Offset;

            DisplayStr1 = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;
            DisplayStr2 = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

            for (int i = 0; i < 16; i++)                            // Index to MDA
            {
                string str = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

                // An empty name leaves the list entry untouched. Name slot i applies to list
                // position i, not to the entry's slot index.
                if (str.Length > 0)
                {
                    if (i < AddrList.Count)
                    {
                        AddrType Addr = AddrList[i];
                        Addr.name = str;
                        // The element is copied out, changed and put back at the same position, so
                        // the list keeps its order.
                        AddrList.RemoveAt(i);
                        AddrList.Insert(i, Addr);
                    }
                    else
                    {
                        //It shouldn't be possible to get in here because the extended block has to get set after the core
                        AddrType Addr = new AddrType();
                        Addr.name = str;
                        AddrList.Add(Addr);
                    }
                }
            }

            for (int i = 0; i < 32; i++)                            // MCR, index to MDB
            {                                                       // MCRs contain newline separated canned responses
                string str = ByteStream.ReadString(Config.Array, offset, 16); offset += 16;

                if (str.Length > 0)
                    MCRList.Add(str);
            }

            for (int i = 0; i < 32; i++)
            {
                string str = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

                if (str.Length > 0)
                    CannedMsgList.Add(str);
            }

            for (int i = 0; i < 32; i++)
            {
                string str = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

                if (str.Length > 0)
                    CannedAddrList.Add(str);
            }

            // Holds two bits per list position: 1 adds AlertLockDefault, 2 adds AlertLocked, and 0
            // or 3 add nothing. For example, tmp32 = 0x9 gives position 0 the value 1 and position
            // 1 the value 2.
            UInt32 tmp32 = ByteStream.ReadU32(Config.Array, offset, false); offset += 4;
            int j;
            byte b;
            AddrType dest;
            for (int i = 0; i < AddrList.Count; i++)
            {
                j = i * 2;
                b = (byte)((tmp32 >> j) & 3);
                dest = AddrList[i];

                if(b == 1)
                    dest.flag |= AddrFlags.AlertLockDefault;

                else if (b == 2)
                    dest.flag |= AddrFlags.AlertLocked;

                AddrList.RemoveAt(i);
                AddrList.Insert(i, dest);
            }

            tmp32 = ByteStream.ReadU32(Config.Array, offset, false); offset += 4;
            // Bits 4-6 form DeviceMode and every other bit goes to LockFlags; for example, 0x25
            // yields DeviceMode 2 and LockFlags 0x05.
            LockFlags = (CodePlugFlags)(tmp32 & 0xFFFFFF8F);
            DeviceMode = (CodePlugMode)((tmp32 & 0x70) >> 4);
        }

        /// <summary>
        /// Writes the 3144-byte extended layout into a zeroed 4096-byte buffer. Each list is
        /// written in order and then padded to its full slot count, so the fields after it stay at
        /// fixed offsets.
        /// </summary>
        public ArraySegment<byte> GetExtendedConfig()
        {
            byte[] BytesToWrite = new byte[4096];
            int offset = 0;

            ByteStream.Write(BytesToWrite, offset, DisplayStr1, 32); offset += 32;
            ByteStream.Write(BytesToWrite, offset, DisplayStr2, 32); offset += 32;

            int i;
            for (i = 0; i < AddrList.Count; i++)
            {
                // Every address entry gets a name slot. An entry without a name is written as
                // "Unknown", so a later read gives it that name.
                if(AddrList[i].name != null && AddrList[i].name.Length > 0)
                    ByteStream.Write(BytesToWrite, offset, AddrList[i].name, 32);
                else
                    ByteStream.Write(BytesToWrite, offset, "Unknown", 32);

                offset += 32;
            }
            offset += (16 - i) * 32;

            for (i = 0; i < MCRList.Count; i++)
            {
                // An empty string leaves its slot zero, which the reader treats as empty and
                // drops.
                if (MCRList[i].Length > 0)
                    ByteStream.Write(BytesToWrite, offset, MCRList[i], 16);

                offset += 16;
            }
            offset += (32 - i) * 16;

            for (i = 0; i < CannedMsgList.Count; i++)
            {
                if (CannedMsgList[i].Length > 0)
                    ByteStream.Write(BytesToWrite, offset, CannedMsgList[i], 32);

                offset += 32;
            }
            offset += (32 - i) * 32;

            for (i = 0; i < CannedAddrList.Count; i++)
            {
                if (CannedAddrList[i].Length > 0)
                    ByteStream.Write(BytesToWrite, offset, CannedAddrList[i], 32);

                offset += 32;
            }
            offset += (32 - i) * 32;

            UInt32 tmp32 = 0;
            for (i = 0; i < AddrList.Count; i++)
            {
                int j = i * 2;
                UInt32 b = 0;
                AddrType dest = AddrList[i];

                // AlertLockDefault is checked first, so an entry with both flags encodes 1. The
                // entries add disjoint bit pairs, so the sum equals a bitwise OR. For example,
                // position 0 with AlertLockDefault and position 1 with AlertLocked give 1 + (2 <<
                // 2) = 9.
                if ((AddrList[i].flag & AddrFlags.AlertLockDefault) != 0)
                    b = 1;

                else if ((AddrList[i].flag & AddrFlags.AlertLocked) != 0)
                    b = 2;

                tmp32 += (b << j);
            }
            ByteStream.Write(BytesToWrite, offset, tmp32, false); offset += 4;

            // Inverse of the split in SetExtendedConfig: DeviceMode returns to bits 4-6 and
            // LockFlags is ORed in unshifted.
            tmp32 = (UInt32)((UInt32)LockFlags | ((UInt32)DeviceMode << 4));
            ByteStream.Write(BytesToWrite, offset, tmp32, false); offset += 4;

            ArraySegment<byte> Config = new ArraySegment<byte>(BytesToWrite, 0, offset);

            return Config;
        }

        /// <summary>
        /// Parses the longer extended layout, 3401 bytes in all. It matches SetExtendedConfig up to
        /// the canned addresses, then adds eight 32-byte status messages, the alert-lock and
        /// lock/mode words, and a StatusAvailable byte. It sets the same Extended bit, so
        /// ReadBlocks doesn't show which layout was read.
        /// </summary>
        public void SetExtendedConfig2(ArraySegment<byte> Config)//For Bearer 2 products
        {
            ReadBlocks |= DeviceDataBlocks.Extended;

            int offset = Config.Offset;

            DisplayStr1 = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;
            DisplayStr2 = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

            for (int i = 0; i < 16; i++)                            // Index to MDA
            {
                string str = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

                if (str.Length > 0)
                {
                    if (i < AddrList.Count)
                    {
                        AddrType Addr = AddrList[i];
                        Addr.name = str;
                        AddrList.RemoveAt(i);
                        AddrList.Insert(i, Addr);
                    }
                    else
                    {
                        //It shouldn't be possible to get in here because the extended block has to get set after the core
                        AddrType Addr = new AddrType();
                        Addr.name = str;
                        AddrList.Add(Addr);
                    }
                }
            }

            for (int i = 0; i < 32; i++)                            // MCR, index to MDB
            {                                                       // MCRs contain newline separated canned responses
                string str = ByteStream.ReadString(Config.Array, offset, 16); offset += 16;

                if (str.Length > 0)
                    MCRList.Add(str);
            }

            for (int i = 0; i < 32; i++)
            {
                string str = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

                if (str.Length > 0)
                    CannedMsgList.Add(str);
            }

            for (int i = 0; i < 32; i++)
            {
                string str = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

                if (str.Length > 0)
                    CannedAddrList.Add(str);
            }

            // The status messages sit between the canned addresses and the alert-lock word,
            // placing those two words 256 bytes later than in the shorter layout.
            for (int i = 0; i < 8; i++ )
            {
                string str = ByteStream.ReadString(Config.Array, offset, 32); offset += 32;

                if (str.Length > 0)
                    StatusMsgList.Add(str);
            }

            UInt32 tmp32 = ByteStream.ReadU32(Config.Array, offset, false); offset += 4;
            int j;
            byte b;
            AddrType dest;
            for (int i = 0; i < AddrList.Count; i++)
            {
                j = i * 2;
                b = (byte)((tmp32 >> j) & 3);
                dest = AddrList[i];

                if (b == 1)
                    dest.flag |= AddrFlags.AlertLockDefault;

                else if (b == 2)
                    dest.flag |= AddrFlags.AlertLocked;

                AddrList.RemoveAt(i);
                AddrList.Insert(i, dest);
            }

            tmp32 = ByteStream.ReadU32(Config.Array, offset, false); offset += 4;
            LockFlags = (CodePlugFlags)(tmp32 & 0xFFFFFF8F);
            DeviceMode = (CodePlugMode)((tmp32 & 0x70) >> 4);
            StatusAvailable = ByteStream.ReadU8(Config.Array, offset++);
        }

        /// <summary>
        /// Writes the longer extended layout into a zeroed 4096-byte buffer. Its tables and words
        /// line up with SetExtendedConfig2.
        /// </summary>
        public ArraySegment<byte> GetExtendedConfig2()//For Bearer 2 products
        {
            byte[] BytesToWrite = new byte[4096];
            int offset = 0;

            ByteStream.Write(BytesToWrite, offset, DisplayStr1, 32); offset += 32;
            ByteStream.Write(BytesToWrite, offset, DisplayStr2, 32); offset += 32;

            int i;
            for (i = 0; i < AddrList.Count; i++)
            {
                if (AddrList[i].name != null && AddrList[i].name.Length > 0)
                    ByteStream.Write(BytesToWrite, offset, AddrList[i].name, 32);
                else
                    ByteStream.Write(BytesToWrite, offset, "Unknown", 32);

                offset += 32;
            }
            offset += (16 - i) * 32;

            for (i = 0; i < MCRList.Count; i++)
            {
                if (MCRList[i].Length > 0)
                    ByteStream.Write(BytesToWrite, offset, MCRList[i], 16);

                offset += 16;
            }
            offset += (32 - i) * 16;

            for (i = 0; i < CannedMsgList.Count; i++)
            {
                if (CannedMsgList[i].Length > 0)
                    ByteStream.Write(BytesToWrite, offset, CannedMsgList[i], 32);

                offset += 32;
            }
            offset += (32 - i) * 32;

            for (i = 0; i < CannedAddrList.Count; i++)
            {
                if (CannedAddrList[i].Length > 0)
                    ByteStream.Write(BytesToWrite, offset, CannedAddrList[i], 32);

                offset += 32;
            }
            offset += (32 - i) * 32;

            for (i = 0; i < StatusMsgList.Count; i++)
            {
                if (StatusMsgList[i].Length > 0)
                    ByteStream.Write(BytesToWrite, offset, StatusMsgList[i], 32);

                offset += 32;
            }
            // Pads the status table to its eight slots; for example, 3 messages leave (8 - 3) * 32
            // = 160 bytes skipped.
            offset += (8 - i) * 32;

            UInt32 tmp32 = 0;
            for (i = 0; i < AddrList.Count; i++)
            {
                int j = i * 2;
                UInt32 b = 0;
                AddrType dest = AddrList[i];

                if ((AddrList[i].flag & AddrFlags.AlertLockDefault) != 0)
                    b = 1;

                else if ((AddrList[i].flag & AddrFlags.AlertLocked) != 0)
                    b = 2;

                tmp32 += (b << j);
            }
            ByteStream.Write(BytesToWrite, offset, tmp32, false); offset += 4;

            tmp32 = (UInt32)((UInt32)LockFlags | ((UInt32)DeviceMode << 4));
            ByteStream.Write(BytesToWrite, offset, tmp32, false); offset += 4;

            // StatusAvailable is written as a 16-bit value and four bytes are counted, giving a
            // 3404-byte block. SetExtendedConfig2 reads one byte at this position.
            ByteStream.Write(BytesToWrite, offset, (ushort)StatusAvailable, false); offset += 4;

            ArraySegment<byte> Config = new ArraySegment<byte>(BytesToWrite, 0, offset);

            return Config;
        }

        /// <summary>
        /// Parses nothing and leaves ReadBlocks unchanged, so no factory bit is recorded.
        /// </summary>
        public void SetFactoryConfig(ArraySegment<byte> Config)
        {
            //No Factory Config yet.
        }

        /// <summary>
        /// Returns null rather than a segment, unlike the other Get methods.
        /// </summary>
        public byte[] GetFactoryConfig()
        {
            return null;
        }

        /// <summary>
        /// Treats every byte of the segment as one key index and appends a key holding only that
        /// index to KeyList, without clearing the list first. For example, a 3-byte segment adds
        /// three keys.
        /// </summary>
        public void SetSPLConfig(ArraySegment<byte> Config)
        {
            ReadBlocks |= DeviceDataBlocks.Spl;

            int offset = Config.Offset;

            for (int i = 0; i < Config.Count; i++)
            {
                EncryptionKeyType Key = new EncryptionKeyType();
                Key.KeyIndex = ByteStream.ReadU8(Config.Array, offset++);
                KeyList.Add(Key);
            }
        }

        /// <summary>
        /// Writes one 17-byte record, an index byte followed by the 16-byte key value, for each key
        /// whose KeyValue is exactly 16 bytes; other keys are skipped. For example, two such keys
        /// give a 34-byte segment.
        /// </summary>
        public ArraySegment<byte> GetSPLConfig()
        {
            byte[] BytesToWrite = new byte[512];
            int offset = 0;

            for (int i = 0; i < KeyList.Count; i++)
            {
                if (KeyList[i].KeyValue != null && KeyList[i].KeyValue.Length == 16)
                {
                    ByteStream.Write(BytesToWrite, offset++, (byte)KeyList[i].KeyIndex);
                    KeyList[i].KeyValue.CopyTo(BytesToWrite, offset);
                    offset += 16;
                }
            }
            
            ArraySegment<Byte> Config = new ArraySegment<byte>(BytesToWrite, 0, offset);
            return Config;
        }
        
        /// <summary>
        /// Reads one 16-byte alert record at Pos and advances Pos past it: address (4), folder word
        /// (4), priority music IDs (2), priority flags (2), normal music IDs (2) and normal flags
        /// (2). When Settings_Version is above 3, each music field holds two one-byte IDs.
        /// Otherwise it holds one 16-bit ID, and the dock ID is set to -1. Settings_Version must be
        /// loaded before this is called.
        /// </summary>
        private AlertInfo ReadAlertInfo(ArraySegment<byte> Config, ref int Pos)
        {
            AlertInfo AInfo;
            AInfo = new AlertInfo();
            UInt16 Flags;
            UInt32 tmp32;

            AInfo.Addess = (Int32)ByteStream.ReadU32(Config.Array, Pos, false); Pos += 4;

            tmp32 = ByteStream.ReadU32(Config.Array, Pos, false); Pos += 4;

            // Folder word bits: 0 is use global alert, 1 is obey quiet time, 2-4 is folder view,
            // and 5-7 is update alert. Update alert is used only above version 3; otherwise it is
            // set to Normal.
            AInfo.FolderParameters.UseGlobalAlert = ((tmp32 & 0x00000001) != 0);
            AInfo.FolderParameters.ObeyQuietTime = ((tmp32 & 0x00000002) != 0);
            AInfo.FolderParameters.FolderView = (MsgListType)((tmp32 & 0x0000001c) >> 2);

            if (Settings_Version > 3)
                AInfo.FolderParameters.UpdateAlert = (MsgUpdateAlert)((tmp32 & 0x000000e0) >> 5);
            else
                AInfo.FolderParameters.UpdateAlert = MsgUpdateAlert.Normal;

            if (Settings_Version > 3)   //Version 3 moved down to allow for more music ID's
            {
                AInfo.Priority.MusicID = ByteStream.ReadU8(Config.Array, Pos); Pos += 1;
                AInfo.Priority.MusicID_Dock = ByteStream.ReadU8(Config.Array, Pos); Pos += 1;
            }
            else
            {
                AInfo.Priority.MusicID = ByteStream.ReadU16(Config.Array, Pos, false); Pos += 2;
                AInfo.Priority.MusicID_Dock = -1;
            }
            // Flags word bits: 0-1 dock volume, 2-3 dock repeat, 4-5 free volume, 6-7 free repeat,
            // 8 dock reminder, 9 free reminder, 10-11 UI, 12 LED, 13 serial out, 14 closure and 15
            // vibrate first. For example, 0x1405 gives dock volume 1, dock repeat 1, UI 1 and LED
            // set.
            Flags = ByteStream.ReadU16(Config.Array, Pos, false); Pos += 2;

            AInfo.Priority.DockVolume = (byte)(Flags & 0x0003);
            AInfo.Priority.DockRepeat = (byte)((Flags & 0x000c) >> 2);
            AInfo.Priority.FreeVolume = (byte)((Flags & 0x0030) >> 4);
            AInfo.Priority.FreeRepeat = (byte)((Flags & 0x00c0) >> 6);
            AInfo.Priority.DockReminder = ((Flags & 0x0100) != 0);
            AInfo.Priority.FreeReminder = ((Flags & 0x0200) != 0);
            AInfo.Priority.Ui = (AlertUi)((Flags & 0x0c00) >> 10);
            AInfo.Priority.LED = ((Flags & 0x1000) != 0);
            AInfo.Priority.SerialOut = ((Flags & 0x2000) != 0);
            AInfo.Priority.Closure = ((Flags & 0x4000) != 0);
            AInfo.Priority.VibrateFirst = ((Flags & 0x8000) != 0);

            if (Settings_Version > 3)   //Version 3 moved down to allow for more music ID's
            {
                AInfo.Normal.MusicID = ByteStream.ReadU8(Config.Array, Pos); Pos += 1;
                AInfo.Normal.MusicID_Dock = ByteStream.ReadU8(Config.Array, Pos); Pos += 1;
            }
            else
            {
                AInfo.Normal.MusicID = ByteStream.ReadU16(Config.Array, Pos, false); Pos += 2;
                AInfo.Normal.MusicID_Dock = -1;
            }

            // Same bit layout as the priority flags word.
            Flags = ByteStream.ReadU16(Config.Array, Pos, false); Pos += 2;

            AInfo.Normal.DockVolume = (byte)(Flags & 0x0003);
            AInfo.Normal.DockRepeat = (byte)((Flags & 0x000c) >> 2);
            AInfo.Normal.FreeVolume = (byte)((Flags & 0x0030) >> 4);
            AInfo.Normal.FreeRepeat = (byte)((Flags & 0x00c0) >> 6);
            AInfo.Normal.DockReminder = ((Flags & 0x0100) != 0);
            AInfo.Normal.FreeReminder = ((Flags & 0x0200) != 0);
            AInfo.Normal.Ui = (AlertUi)((Flags & 0x0c00) >> 10);
            AInfo.Normal.LED = ((Flags & 0x1000) != 0);
            AInfo.Normal.SerialOut = ((Flags & 0x2000) != 0);
            AInfo.Normal.Closure = ((Flags & 0x4000) != 0);
            AInfo.Normal.VibrateFirst = ((Flags & 0x8000) != 0);

            return AInfo;
        }

        /// <summary>
        /// Reads an 8-byte alarm record at Pos and advances Pos: hour, minute, 16-bit flags, 16-bit
        /// music ID, free volume and dock volume.
        /// </summary>
        private AlarmInfo ReadAlarmInfo(ArraySegment<byte> Config, ref int Pos)
        {
            AlarmInfo AInfo;
            AInfo = new AlarmInfo();

            AInfo.Hour = ByteStream.ReadU8(Config.Array, Pos++);
            AInfo.Minute = ByteStream.ReadU8(Config.Array, Pos++);
            AInfo.Flags = (AlarmFlags)ByteStream.ReadU16(Config.Array, Pos, false); Pos += 2;
            AInfo.MusicID = ByteStream.ReadU16(Config.Array, Pos, false); Pos += 2;
            AInfo.FreeVolume = ByteStream.ReadU8(Config.Array, Pos++);
            AInfo.DockVolume = ByteStream.ReadU8(Config.Array, Pos++);

            return AInfo;
        }

        /// <summary>
        /// Parses the settings block, 336 bytes in all. It holds the version and flags words, ten
        /// one-byte settings, 14 reserved bytes, two alarms, the default group and personal alert
        /// records, and then 16 per-address alert records. Settings_Version is stored before any
        /// alert record is read, so ReadAlertInfo picks the right layout.
        /// </summary>
        public void SetSettingsConfig(ArraySegment<byte> Config)
        {
            ReadBlocks |= DeviceDataBlocks.Settings;

            int offset = Config.Offset;

            Settings_Version = ByteStream.ReadU32(Config.Array, offset, false); offset += 4;
            Settings_Flags = (SettingsFlags)ByteStream.ReadU32(Config.Array, offset, false); offset += 4;
            CurrentTimezone = ByteStream.ReadU8(Config.Array, offset++);
            Contrast = ByteStream.ReadU8(Config.Array, offset++);
            BacklightTimeout = ByteStream.ReadU8(Config.Array, offset++);
            UITimeout = ByteStream.ReadU8(Config.Array, offset++);
            AlertMode = (SetAlertMode)ByteStream.ReadU8(Config.Array, offset++);
            HeaderMode = (SetHeadMode)ByteStream.ReadU8(Config.Array, offset++);
            ReminderInterval = (RemInterval)ByteStream.ReadU8(Config.Array, offset++);
            ReminderAction = (RemAction)ByteStream.ReadU8(Config.Array, offset++);
            SnoozeInterval = (SnzInterval)ByteStream.ReadU8(Config.Array, offset++);
            FolderSort = (FolderSortMode)ByteStream.ReadU8(Config.Array, offset++);
            offset += 14; //Reserved

            Alarm1 = ReadAlarmInfo(Config, ref offset);
            Alarm2 = ReadAlarmInfo(Config, ref offset);

            DefaultGroupAlertingInfo = ReadAlertInfo(Config, ref offset);

            PersonalAlert = ReadAlertInfo(Config, ref offset);

            // Each per-address record is attached to the first AddrList entry with the same addr.
            // Records with address 0 or no match are dropped, so the core block has to be parsed
            // first for them to be kept.
            for (int i = 0; i < 16; i++)
            {
                AlertInfo AInfo = ReadAlertInfo(Config, ref offset);
                if (AInfo.Addess != 0)
                {
                    for (int j = 0; j < AddrList.Count; j++)
                    {
                        if (AddrList[j].addr == AInfo.Addess)
                        {
                            AddrType ai = AddrList[j];
                            ai.Alerting = AInfo;
                            AddrList[j] = ai;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one 16-byte alert record at Pos, matching ReadAlertInfo for the current
        /// Settings_Version, and advances Pos past it.
        /// </summary>
        private void WriteAlertInfo(byte[] BytesToWrite, AlertInfo AInfo, ref int Pos)
        {
            ByteStream.Write(BytesToWrite, Pos, (uint)AInfo.Addess, false);
            Pos += 4;

            UInt32 d = 0;
            UInt16 Flags;

            d |= (UInt32)(AInfo.FolderParameters.UseGlobalAlert == true ? 1 : 0);
            d |= (UInt32)(AInfo.FolderParameters.ObeyQuietTime == true ? 2 : 0);
            // Above version 3, folder view gets bits 2-4 and update alert gets bits 5-7. Older
            // versions keep only two bits of folder view and don't store update alert.
            if (Settings_Version > 3)
            {
                d |= ((byte)AInfo.FolderParameters.FolderView & 0x7u) << 2;
                d |= ((byte)AInfo.FolderParameters.UpdateAlert & 0x7u) << 5;
            }
            else
            {
                d |= ((byte)AInfo.FolderParameters.FolderView & 0x3u) << 2;
            }

            ByteStream.Write(BytesToWrite, Pos, d, false);
            Pos += 4;

            // In the newer layout, the priority music IDs are cut to one byte each and take two
            // bytes in total, matching the reader. The older layout stores a single 16-bit ID and
            // drops MusicID_Dock.
            if (Settings_Version > 3)   //Version 3 moved down to allow for more music ID's
            {
                ByteStream.Write(BytesToWrite, Pos, (ushort)(byte)AInfo.Priority.MusicID, false); Pos += 1;
                ByteStream.Write(BytesToWrite, Pos, (ushort)(byte)AInfo.Priority.MusicID_Dock, false); Pos += 1;
            }
            else
            {
                ByteStream.Write(BytesToWrite, Pos, (ushort)AInfo.Priority.MusicID, false); Pos += 2;
            }

            Flags = 0;
            // Each field is masked to its bit width before shifting, so it can't spill into
            // neighbouring bits; for example, DockVolume 5 is stored as 1.
            Flags = (UInt16)(AInfo.Priority.DockVolume & 0x3);
            Flags |= (UInt16)((AInfo.Priority.DockRepeat & 0x3) << 2);
            Flags |= (UInt16)((AInfo.Priority.FreeVolume & 0x3) << 4);
            Flags |= (UInt16)((AInfo.Priority.FreeRepeat & 0x3) << 6);
            Flags |= (UInt16)(AInfo.Priority.DockReminder ? 0x0100 : 0);
            Flags |= (UInt16)(AInfo.Priority.FreeReminder ? 0x0200 : 0);
            Flags |= (UInt16)(((byte)AInfo.Priority.Ui & 0x3) << 10);
            Flags |= (UInt16)(AInfo.Priority.LED ? 0x1000 : 0);
            Flags |= (UInt16)(AInfo.Priority.SerialOut ? 0x2000 : 0);
            Flags |= (UInt16)(AInfo.Priority.Closure ? 0x4000 : 0);
            Flags |= (UInt16)(AInfo.Priority.VibrateFirst ? 0x8000 : 0);
            ByteStream.Write(BytesToWrite, Pos, Flags, false);
            Pos += 2;

            if (Settings_Version > 3)   //Version 3 moved down to allow for more music ID's
            {
                ByteStream.Write(BytesToWrite, Pos, (ushort)(byte)AInfo.Normal.MusicID, false); Pos += 1;
                ByteStream.Write(BytesToWrite, Pos, (ushort)(byte)AInfo.Normal.MusicID_Dock, false); Pos += 1;
            }
            else
            {
                ByteStream.Write(BytesToWrite, Pos, (ushort)AInfo.Normal.MusicID, false); Pos += 2;
            }

            Flags = 0;
            Flags = (UInt16)(AInfo.Normal.DockVolume & 0x3);
            Flags |= (UInt16)((AInfo.Normal.DockRepeat & 0x3) << 2);
            Flags |= (UInt16)((AInfo.Normal.FreeVolume & 0x3) << 4);
            Flags |= (UInt16)((AInfo.Normal.FreeRepeat & 0x3) << 6);
            Flags |= (UInt16)(AInfo.Normal.DockReminder ? 0x0100 : 0);
            Flags |= (UInt16)(AInfo.Normal.FreeReminder ? 0x0200 : 0);
            Flags |= (UInt16)(((byte)AInfo.Normal.Ui & 0x3) << 10);
            Flags |= (UInt16)(AInfo.Normal.LED ? 0x1000 : 0);
            Flags |= (UInt16)(AInfo.Normal.SerialOut ? 0x2000 : 0);
            Flags |= (UInt16)(AInfo.Normal.Closure ? 0x4000 : 0);
            Flags |= (UInt16)(AInfo.Normal.VibrateFirst ? 0x8000 : 0);
            ByteStream.Write(BytesToWrite, Pos, Flags, false);
            Pos += 2;
        }

        /// <summary>
        /// Writes the 8-byte alarm record that ReadAlarmInfo reads, advancing Pos by one for each
        /// volume.
        /// </summary>
        private void WriteAlarmInfo(byte[] BytesToWrite, AlarmInfo AInfo, ref int Pos)
        {
            ByteStream.Write(BytesToWrite, Pos++, AInfo.Hour);
            ByteStream.Write(BytesToWrite, Pos++, AInfo.Minute);
            ByteStream.Write(BytesToWrite, Pos, (ushort)AInfo.Flags, false); Pos += 2;
            ByteStream.Write(BytesToWrite, Pos, (ushort)AInfo.MusicID, false); Pos += 2;
            ByteStream.Write(BytesToWrite, Pos++, (ushort)AInfo.FreeVolume, false);
            ByteStream.Write(BytesToWrite, Pos++, (ushort)AInfo.DockVolume, false);
        }

        /// <summary>
        /// Writes the 336-byte settings layout into a zeroed 1024-byte buffer. Settings_Version is
        /// written first and also chooses the alert record layout.
        /// </summary>
        public ArraySegment<byte> GetSettingsConfig()
        {
            byte[] BytesToWrite = new byte[1024];
            int offset = 0;
            ByteStream.Write(BytesToWrite, offset, Settings_Version, false); offset += 4;
            ByteStream.Write(BytesToWrite, offset, (uint)Settings_Flags, false); offset += 4;
            ByteStream.Write(BytesToWrite, offset++, CurrentTimezone);
            ByteStream.Write(BytesToWrite, offset++, Contrast);
            ByteStream.Write(BytesToWrite, offset++, BacklightTimeout);
            ByteStream.Write(BytesToWrite, offset++, UITimeout);
            ByteStream.Write(BytesToWrite, offset++, (byte)AlertMode);
            ByteStream.Write(BytesToWrite, offset++, (byte)HeaderMode);
            ByteStream.Write(BytesToWrite, offset++, (byte)ReminderInterval);
            ByteStream.Write(BytesToWrite, offset++, (byte)ReminderAction);
            ByteStream.Write(BytesToWrite, offset++, (byte)SnoozeInterval);
            ByteStream.Write(BytesToWrite, offset++, (byte)FolderSort);
            offset += 14; // for reserved

            WriteAlarmInfo(BytesToWrite, Alarm1, ref offset);
            WriteAlarmInfo(BytesToWrite, Alarm2, ref offset);

            WriteAlertInfo(BytesToWrite, DefaultGroupAlertingInfo, ref offset);
            WriteAlertInfo(BytesToWrite, PersonalAlert, ref offset);

            int i;
            for(i = 0; i < AddrList.Count; i++)
            {
                // Records follow list order, and each carries its own address, so the reader
                // matches them back by addr rather than by position.
                WriteAlertInfo(BytesToWrite, AddrList[i].Alerting, ref offset);
            }
            // Each missing record is 16 skipped zero bytes, which the reader drops because their
            // address is 0. For example, 5 addresses leave 11 * 16 = 176 bytes, and the block ends
            // at 336.
            while (i < 16)
            {
                offset += 16;
                i++;
            }


            ArraySegment<byte> Config = new ArraySegment<byte>(BytesToWrite, 0, offset);

            return Config;
        }
        #endregion

        #region NvLog

        /// <summary>
        /// Splits a raw log area into 256-byte entries: a type byte plus three unused bytes, a
        /// 32-bit timestamp, and 248 bytes of payload. Trailing bytes that don't fill an entry are
        /// ignored; for example, 1000 bytes give 3 entries.
        /// </summary>
        public static NVLogEntry[] ParseLogEntries(ArraySegment<byte> RawNVLog)
        {
            int count = RawNVLog.Count / 256;
            int offset = RawNVLog.Offset;
            NVLogEntry[] Log = new NVLogEntry[count];

            // Any exception stops parsing, and the array is returned as filled so far, with later
            // entries left at their defaults.
            try
            {
                for (int i = 0; i < count; i++)
                {
                    Log[i].Type = (NVLogType)RawNVLog.Array[offset];
                    offset += 4;
                    
                    uint timestamp = ByteStream.ReadU32(RawNVLog.Array, offset, false);
                    offset += 4;
                    // A zero timestamp is replaced with the current local time instead of being
                    // converted.
                    if (timestamp != 0)
                    {
                        Log[i].Timestamp = Qualara.Timestamp.FromUtc(timestamp).Value;
                    }
                    else
                        Log[i].Timestamp = DateTime.Now;

                    switch (Log[i].Type)
                    {
                        case NVLogType.Text:
                            Log[i].Entry = ByteStream.ReadString(RawNVLog.Array, offset, 248);
                            offset += 248;
                            break;
                        case NVLogType.Blank:
                            Log[i].Entry = "";
                            offset += 248;
                            break;
                        case NVLogType.s1c33Coredump:
                            Log[i].Entry = "";
                            // Core dump payloads are rendered as hex, two characters per byte,
                            // giving a 496-character string.
                            for (int j = 0; j < 248; j++, offset++)
                            {
                                Log[i].Entry += RawNVLog.Array[offset].ToString("X2");
                            }
                            break;
                        
                        default:
                            Log[i].Entry = "";
                            offset += 248;
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }

            return Log;
        }
        #endregion //Nvlog functions
    }
}
