/*
 * Parses "DXP" interface-problem lines into a fixed message naming the problem code found at index
 * 3.
 */
using System.Text;

namespace Qualara.m1503 {
  public abstract class diInterface : MachineCode {
    public static MachineCode MakeObj(string s) {
      if ( s[0] == 'D' && s[1] == 'X' ) {
        switch ( s[2] ) {
        case 'P':
          // The length test guards the read of s[3] in the constructor; other third characters
          // give null.
          return (s.Length >= 4) ? new diInterface_Problem(s) : null;
        }
      }
      return null;
    }
  }

  public sealed class diInterface_Problem : diInterface {
    string m_Text;
    public diInterface_Problem(string s) {
      switch ( s[3] ) {
      case 'F':   m_Text = "Time Out"; break;
      case 'S':   m_Text = "Slow Response"; break;
      // An unrecognised code is echoed inside quotes.
      default:    m_Text = "Unknown '" + s[3] + "'"; break;
      }
    }

    public override string GetMessageString() {
      StringBuilder S = new StringBuilder(32);
      S.Append("DEC (INF) (Problem: ");
      S.Append(m_Text);
      S.Append(')');
      return S.ToString();
    }
  }
}
