/*
 * Parses schedule lines, prefix "SS", into frequency, frame-map, auto-collapse and current-frame
 * records. MakeObj picks a class by the third character and returns null when the line is shorter
 * than that class's fixed hex fields need. The frame classes override Update to pass an rfxStatus
 * action to the handler. The current-frame and auto-collapse classes skip that update when a frame
 * number is 128 or more.
 */
using System;
using System.Text;

namespace Qualara.m1503 {
  public abstract class siSchedule : MachineCode {

    public static siSchedule MakeObj(string s) {
      switch ( s[2] ) {
      case 'f':           // Frequency
        if ( s.Length >= 15 ) {
          return new siSchedule_Freq(s);
        }
        break;
      case 'm':           // Frame Map
        if ( s.Length >= 132 ) {
          return new siSchedule_FrameMap(s);
        }
        break;
      case 'a':           // Frame Auto
        if ( s.Length >= 9 ) {
          return new siSchedule_FrameAuto(s);
        }
        break;
      case 'c':           // Frame Current
        if ( s.Length >= 9 ) {
          return new siSchedule_FrameCurrent(s);
        }
        break;
      }
      return null;
    }
  }

  public sealed class siSchedule_FrameCurrent : siSchedule {
    private uint m_Frame;
    private uint m_Action;
    public siSchedule_FrameCurrent(string s) {
      // Two hex digits of frame at 4 and two of action at 7, hence the 9-character minimum.
      m_Frame   = Convert.ToUInt32(s.Substring(4,2),16);
      m_Action  = Convert.ToUInt32(s.Substring(7,2),16);
    }

    public override void Update(rfxStatus.IHandler Handler) {
      if ( m_Frame < 128 ) {
        rfxStatus.actCurrentFrame UA = new rfxStatus.actCurrentFrame();
        // The action number becomes a FrameAction by a numeric cast.
        UA.Action = (rfxStatus.FrameAction)m_Action;
        UA.FrameNum = m_Frame;
        Handler.Update(UA);
      }
    }

    public override string GetMessageString() {
      StringBuilder S = new StringBuilder();
      S.Append("Current Frame ");
      S.Append(m_Frame);
      S.Append('(');
      S.Append("action:");
      S.Append(m_Action);
      S.Append(')');
      return S.ToString();
    }
  }

  public sealed class siSchedule_FrameMap : siSchedule {
    /// <summary>
    /// There is one entry per frame, 128 in all, each a single hex digit from index 4, so 132
    /// characters are needed.
    /// </summary>
    private byte[] m_FrameMap = new byte[128];
    public siSchedule_FrameMap(string s) {
      for ( int ix=0;ix!=128;ix++) {
        m_FrameMap[ix] = Convert.ToByte(s.Substring(4+ix,1),16);
      }
    }

    public override void Update(rfxStatus.IHandler Handler) {
      rfxStatus.actBaseFrameInfo UA = new rfxStatus.actBaseFrameInfo();
      UA.FrameMap = m_FrameMap;
      Handler.Update(UA);
    }

    public override string GetMessageString() {
      // Gives no text; this record's content reaches callers only through Update.
      return null;

    }
  }

  public sealed class siSchedule_FrameAuto : siSchedule {
    private uint m_sf;
    private uint m_ef;
    public siSchedule_FrameAuto(string s) {
      // Start and end frames, two hex digits each at 4 and 7.
      m_sf = Convert.ToByte(s.Substring(4,2),16);
      m_ef = Convert.ToByte(s.Substring(7,2),16);

    }

    public override void Update(rfxStatus.IHandler Handler) {
      // The handler receives the range only when both ends are below 128.
      if ( m_sf < 128 && m_ef < 128 ) {
        rfxStatus.actBaseFrameAuto UA = new rfxStatus.actBaseFrameAuto();
        UA.sf = m_sf;
        UA.ef = m_ef;
        Handler.Update(UA);
      }
    }

    public override string GetMessageString() {
      StringBuilder S = new StringBuilder();
      S.Append("autocollapse (frames ");
      S.Append(m_sf);
      S.Append(" - ");
      S.Append(m_ef);
      S.Append(")");
      return S.ToString();
    }
  }

  public sealed class siSchedule_Freq : siSchedule {
    private uint m_FrameIndex;
    private uint m_Freq;
    public siSchedule_Freq(string s) {
      // Frame index is two hex digits at 4 and frequency eight digits at 7, ending at index 15.
      m_FrameIndex = Convert.ToUInt32(s.Substring(4,2),16);
      m_Freq = Convert.ToUInt32(s.Substring(7,8),16);
    }

    public override string GetMessageString() {
      StringBuilder S = new StringBuilder();
      S.Append("Schedule (fn:");
      S.Append(m_FrameIndex);
      S.Append(" freq:");
      S.Append(m_Freq);
      S.Append("Hz)");
      return S.ToString();
    }
  }

}
