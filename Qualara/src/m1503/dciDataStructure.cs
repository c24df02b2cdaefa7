/*
 * Keeps the data segment of a DCI response and reads little-endian integers from it at offsets
 * measured from the segment start.
 */
using System;

namespace Qualara.m1503 {
  public abstract class dciDataStructure {

    private ArraySegment<byte>? m_Data;

    public dciDataStructure(dci.dciPdu_RspGeneral Pdu) {
      m_Data = Pdu.Data;
    }

    /// <summary>
    /// Assembles the bytes from highest to lowest, so bytes 78 56 34 12 give 0x12345678; a null
    /// segment, or one whose array is too short, yields 0 instead of throwing.
    /// </summary>
    protected static uint GetU32(ArraySegment<byte>? Data, int Offset) {
      uint v = 0;
      if ( Data != null && Data.Value.Array.Length >= Data.Value.Offset + Offset + 4) {
        v = (uint)(Data.Value.Array[Data.Value.Offset + Offset + 3]);
        v *= 256;
        v += (uint)(Data.Value.Array[Data.Value.Offset + Offset + 2]);
        v *= 256;
        v += (uint)(Data.Value.Array[Data.Value.Offset + Offset + 1]);
        v *= 256;
        v += (uint)(Data.Value.Array[Data.Value.Offset + Offset + 0]);
      }
      return v;
    }

    protected uint GetU32(int Offset) {
      return GetU32(m_Data, Offset);
    }

    /// <summary>
    /// The same rule applies to two bytes: 34 12 gives 0x1234.
    /// </summary>
    protected static uint GetU16(ArraySegment<byte>? Data, int Offset) {
      uint v = 0;
      if ( Data != null && Data.Value.Array.Length >= Data.Value.Offset + Offset + 2) {
        v = (uint)(Data.Value.Array[Data.Value.Offset + Offset + 1]);
        v *= 256;
        v += (uint)(Data.Value.Array[Data.Value.Offset + Offset + 0]);
      }
      return v;
    }

    protected uint GetU16(int Offset) {
      return GetU16(m_Data, Offset);
    }
  }
}
