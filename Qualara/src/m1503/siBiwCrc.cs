/*
 * Reports a BIW CRC check from two three-digit hex values, with PASS when they match.
 */
using System;
using System.Text;

namespace Qualara.m1503 {
  public sealed class siBiwCrc : MachineCode {
    int m_ExpCrc;
    int m_ActCrc;
    public siBiwCrc(string s) {
      UInt16 v;
      // Three hex digits at 3 and at 7 fit in 12 bits, so the Int16 cast keeps them non-negative;
      // they print as three lowercase hex digits.
      v = Convert.ToUInt16(s.Substring(3,3),16);
      m_ExpCrc = (Int16)v;
      v = Convert.ToUInt16(s.Substring(7,3),16);
      m_ActCrc = (Int16)v;
    }
    public override string GetMessageString() {
      StringBuilder S = new StringBuilder();
      S.Append("STK BIW CRC12 ");
      S.Append(( m_ExpCrc == m_ActCrc ) ? "PASS" : "FAIL");
      S.Append("(exp:0x");
      S.Append(m_ExpCrc.ToString("x3"));
      S.Append(" act:0x");
      S.Append(m_ActCrc.ToString("x3"));
      S.Append(')');
      return S.ToString();
    }
  }
}
