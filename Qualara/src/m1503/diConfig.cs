/*
 * Parses decoder configuration lines starting "DC"; only the address record, with 'A' as the third
 * character, is recognised.
 */
using System;
using System.Text;

namespace Qualara.m1503 {
  public abstract class diConfig : MachineCode {
    public static diConfig MakeObj(string s) {
      if ( s[1] != 'C' ) { return null; }
      switch ( s[2] ) {
      case 'A':
        return new diConfigAddr(s);
      }
      return null;
    }

    public StringBuilder SetupString() {
      StringBuilder S = new StringBuilder(256);
      S.Append("DEC (CFG) ");
      return S;
    }
  }

  public class diConfigAddr : diConfig {
    private uint m_Value;
    private uint m_Flags;
    private uint m_Index;
    private bool m_I;
    /// <summary>
    /// The layout is fixed: two hex digits of index at 5, four of flags at 8 and eight of value at
    /// 13, so 21 characters are needed; 'I' at index 3 marks IADDR and anything else PADDR.
    /// </summary>
    public diConfigAddr(string s) {
      m_Index   = Convert.ToUInt32(s.Substring(5,2),16);
      m_Flags   = Convert.ToUInt32(s.Substring(8,4),16);
      m_Value   = Convert.ToUInt32(s.Substring(13,8),16);
      m_I       = s[3] == 'I';
    }

    public override string GetMessageString() {
      StringBuilder S = SetupString();
      if ( m_I ) {
        S.Append("IADDR ");
      } else {
        S.Append("PADDR ");
      }
      S.Append(m_Index.ToString("D2"));
      // The value prints as ten zero-padded decimal digits and the flags as hex of at least two
      // digits.
      S.Append(" (value=");S.Append(m_Value.ToString("D10"));
      S.Append(" flag=");S.Append(m_Flags.ToString("X2"));
      S.Append(')');
      return S.ToString();
    }
  }
}
