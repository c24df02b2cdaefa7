/*
 * Reads a file-system statistics block from a general DCI response. MakeObj accepts the response
 * only if it passes its checks, and the constructor then pulls little-endian fields at fixed
 * offsets through the dciDataStructure helpers. The average erase count is derived once at
 * construction, and the properties return the stored numbers.
 */
using System;

namespace Qualara.m1503 {
  public class dci1503_FsInfo : dciDataStructure {

    private uint m_GoodSectorCount;
    private uint m_FreeSectorCount;
    private uint m_FailSectorCount;
    private uint m_SectorSize;
    private uint m_DataPerSector;
    private uint m_FileCount;
    private uint m_MaxEraseCount;
    private uint m_MinEraseCount;
    private uint m_TotEraseCount;
    private uint m_AvgEraseCount;

    /// <summary>
    /// Returns null unless Result is zero, data is present, at least 28 bytes lie between the
    /// segment offset and the end of its array, and the first 32-bit word equals 0x5555DEAD.
    /// </summary>
    public static dci1503_FsInfo MakeObj(dci.dciPdu_RspGeneral Pdu) {
      if ( Pdu.Result == 0 && Pdu.Data != null ) {
        if ( Pdu.Data.Value.Array.Length-Pdu.Data.Value.Offset >= 28 ) {
          if ( GetU32(Pdu.Data,0) == 0x5555DEAD ) {
            return new dci1503_FsInfo(Pdu);
          }
        }
      }
      return null;
    }

    public dci1503_FsInfo(dci.dciPdu_RspGeneral Pdu) : base(Pdu) {
      m_GoodSectorCount = GetU16(4);
      m_FreeSectorCount = GetU16(6);
      m_FailSectorCount = GetU16(8);
      m_SectorSize      = GetU16(10);
      m_DataPerSector   = GetU16(12);
      m_FileCount       = GetU16(14);
      m_TotEraseCount   = GetU32(16);
      m_MaxEraseCount   = GetU32(20);
      m_MinEraseCount   = GetU32(24);
      // This is integer division: a total of 1000 over 300 good sectors gives 3, and zero good
      // sectors yields 0 rather than a divide error.
      m_AvgEraseCount   = ( m_GoodSectorCount != 0 ) ? m_TotEraseCount / (uint)m_GoodSectorCount : 0;
    }

    public uint GoodSectorCount {
      get {
        return m_GoodSectorCount;
      }
    }

    public uint FreeSectorCount {
      get {
        return m_FreeSectorCount;
      }
    }

    public uint FailSectorCount {
      get {
        return m_FailSectorCount;
      }
    }

    public uint SectorSize {
      get {
        return m_SectorSize;
      }
    }

    public uint DataPerSector {
      get {
        return m_DataPerSector;
      }
    }

    public uint FileCount {
      get {
        return m_FileCount;
      }
    }

    public uint AvgEraseCount {
      get {
        return m_AvgEraseCount;
      }
    }

    public uint MinEraseCount {
      get {
        return m_MinEraseCount;
      }
    }

    public uint MaxEraseCount {
      get {
        return m_MaxEraseCount;
      }
    }
  }
}
