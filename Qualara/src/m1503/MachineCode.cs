/*
 * Turns one text line from the device into a MachineCode object whose GetMessageString gives a
 * readable summary and whose Update can pass state to an rfxStatus handler. Decode chooses a
 * parser by the first one or two characters, testing the branches in the order written.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Qualara.m1503 {
  public abstract class MachineCode {

    public abstract string GetMessageString();

    public virtual void Update(rfxStatus.IHandler Handler) {

    }

    /// <summary>
    /// Most branches read s[1], so the line needs at least two characters. A sub-parser's null
    /// result is returned as is, so callers can get null, for example for "DC" followed by anything
    /// but 'A'. Prefixes that no branch matches fall through to UnknownCode, including an unknown
    /// second letter after 'D'.
    /// </summary>
    public static MachineCode Decode(string s) {
      if ( s[0] == 'D' ) {                                    // Decoder
        if ( s[1] == '0' || s[1] == '1' ) {                   // Biw
          return mcBiw.MakeObj(s);
        } else if ( s[1] == 'V' ) {                           // Vector
          return diVecData.MakeObj(s);
        } else if ( s[1] == 'M' ) {                           // Message
          return diMsgData.MakeObj(s);
        } else if ( s[1] == 'X' ) {                           // Interface
          return diInterface.MakeObj(s);
        } else if ( s[1] == 'C' ) {                           // Config
          return diConfig.MakeObj(s);
        } else if ( s[1] == 'S' ) {                           // Status
          return diStatus.MakeObj(s);
        }
      } else if ( s[0] == 'M' && s[1] == 'R' ) {              // Reader system message
        return new UnknownCode(s);
      } else if ( s.Length >= 11 && s[0] == 'S' && s[1] == 'F') {                       // STK Frequency
        // The text from index 3 on is parsed as one hex number, so 11 characters carry eight hex
        // digits.
        UInt32 Freq = Convert.ToUInt32(s.Substring(3),16);
        return new siFreq(Freq);
      } else if ( s.Length >= 11 && s[0] == 'S' && s[1] == 'r' ) {   // STK RSSI
        return new siRSSI(s);
      } else if ( s[0] == 'R' ) {                                   // REFLEX Stack message
        return mcReflexStack.MakeObj(s);
      } else if ( s.Length >= 5 && s[0] == 'S' && s[1] == 'c') {                          // Biw CRC
        return new siBiwCrc(s);
      } else if ( s[0] == 'S' && s[1] == 'S' ) {                    // Schedule
        return siSchedule.MakeObj(s);
      } else if ( s[0] == 'S' && s[1] == 'V' ) {                    // Vector
        // The four vector parsers are tried in this order and the first non-null result wins; if
        // all of them return null, control reaches the UnknownCode fallback.
        MachineCode Mc;
        Mc = mcVectBad.MakeObj(s);  if ( Mc != null ) {
          return Mc;
        }
        Mc = mcVect1.MakeObj(s);    if ( Mc != null ) {
          return Mc;
        }
        Mc = mcVect23.MakeObj(s);   if ( Mc != null ) {
          return Mc;
        }
        Mc = mcVect4.MakeObj(s);    if ( Mc != null ) {
          return Mc;
        }
      } else if ( s[0] == 's') {                                   // System status
        return mcSystemStatus.MakeObj(s);
      } else if ( s[0] == 'm' ) {                                   // MRI Diagnostic
        return mcMRI.MakeObj(s);
      } 
      return new UnknownCode(s);
    }
  }

  public sealed class UnknownCode : MachineCode {
    private string m_String;
    public UnknownCode(string String) {
      m_String = "unknown " + String;
    }
    public override string GetMessageString() {
      return m_String;
    }
  }
}
