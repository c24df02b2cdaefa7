/*
 * Parses system status lines; only battery reports, "sb" followed by five hex digits, are
 * recognised, and anything else gives null.
 */
using System;
using System.Text;

namespace Qualara.m1503 {
  public abstract class mcSystemStatus : MachineCode {

    public static MachineCode MakeObj(string s) {
      switch ( s[0] ) {
      case 's':   // System Status
        switch ( s[1] ) {
        case 'b':   // Battery voltage
          return (s.Length >= 7) ? new mcSystemStatus_Battery(s) : null;
        }
        break;
      }
      return null;
    }
  }

  public sealed class mcSystemStatus_Battery : mcSystemStatus {
    private double m_Voltage;
    private uint m_Bars;
    public mcSystemStatus_Battery(string s) {
      // Four hex digits of millivolts come first, then one of bars; "sb0FA03" gives 4000 mV, shown
      // as 4 V, and 3 bars.
      uint vr = Convert.ToUInt32(s.Substring(2,4),16);
      m_Voltage = vr / 1000.0;
      m_Bars = Convert.ToUInt16(s.Substring(6,1),16);
    }
    public override string GetMessageString() {
      StringBuilder S = new StringBuilder();
      S.Append("SYS BAT:");
      S.Append(m_Voltage);
      S.Append("V (");
      S.Append(m_Bars);
      S.Append(" bars)");
      return S.ToString();
    }
  }
}
