/*
 * Parses a signal strength line into current and previous readings in dBm plus a raw converter
 * value.
 */
using System;
using System.Text;

namespace Qualara.m1503 {
  public sealed class siRSSI : MachineCode {
    private int m_ThisRssi;
    private int m_LastRssi;
    private UInt16 m_RawAD;
    public siRSSI(string s) {
      UInt16 v;
      // Four hex digits are reinterpreted as a signed 16-bit value, so "FFB0" gives -80; the raw
      // value takes all the text from index 13.
      v = Convert.ToUInt16(s.Substring(3,4),16);
      m_ThisRssi = (Int16)v;
      v = Convert.ToUInt16(s.Substring(8,4),16);
      m_LastRssi = (Int16)v;
      v = Convert.ToUInt16(s.Substring(13),16);
      m_RawAD = v;
    }
    public override string GetMessageString() {
      StringBuilder S = new StringBuilder();
      S.Append("STK RSSI:");
      S.Append(m_ThisRssi.ToString());
      S.Append("dbm (Last:");
      S.Append(m_LastRssi.ToString());
      S.Append("dbm");
      S.Append(" adval:");
      S.Append(m_RawAD.ToString());
      S.Append(')');
      return S.ToString();
    }
  }
}
