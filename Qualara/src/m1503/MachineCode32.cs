/*
 * Base for codes holding one raw 32-bit word and a WordType tag.
 */
using System;

namespace Qualara.m1503 {
  public abstract class MachineCode32 : MachineCode {
    protected uint m_Value;
    protected WordType m_WordType;
    public MachineCode32(uint Value,WordType wt) {
      m_Value = Value;
      m_WordType = wt;
    }

    /// <summary>
    /// Shifts the word right by Offset and keeps the low Width bits; bf(2,30) on 0xC0000000 gives
    /// 3.
    /// </summary>
    protected uint bf(int Width,int Offset) {
      return ((~((uint)UInt32.MaxValue<<Width)) & (m_Value>>Offset));
    }

    public enum WordType {
      wtST1,
      wtST2,
      wtST3,
      wtBIW,
      wtVEC,
      wtMSG,
      wtNUM,
      wtSTK,
    }
  }
}
