/*
 * Parses REFLEX stack lines, those whose first character is 'R', into ALOHA randomisation records
 * and queued single-slot packet records. MakeObj picks a class by the second character and checks
 * the length that class's fixed hex fields need. It returns null for short lines or other letters.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Qualara.m1503 {
  public abstract class mcReflexStack : MachineCode {
    public static MachineCode MakeObj(string s) {
      switch ( s[1] ) {
      case 'a':   // Aloha Randomizer
        if ( s.Length < 10 ) { return null; }
        return new rsAloha(s);
      case 's':   // Queue single slot message
        if ( s.Length < 21 ) { return null; }
        return new rsQueueSingleSlotMsg(s);

      }
      return null;
    }
  }

  public sealed class rsAloha : mcReflexStack {
    private uint m_Channels;
    private uint m_Frames;
    private uint m_Slots;
    private uint m_Pick;
    /// <summary>
    /// Four two-digit hex fields at 2, 4, 6 and 8; "Ra04020810" gives 4 channels, 2 frames, 8 slots
    /// and pick 16.
    /// </summary>
    public rsAloha(string s) {
      m_Channels = Convert.ToUInt32(s.Substring(2,2),16);
      m_Frames = Convert.ToUInt32(s.Substring(4,2),16);
      m_Slots = Convert.ToUInt32(s.Substring(6,2),16);
      m_Pick  = Convert.ToUInt32(s.Substring(8,2),16);
    }

    public override string GetMessageString() {
      StringBuilder S = new StringBuilder(64);
      S.Append("ALOHA randomization (slot:");
      S.Append(m_Pick);S.Append('/');S.Append(m_Slots);
      S.Append(" channels:");S.Append(m_Channels);
      S.Append(" frames:");S.Append(m_Frames);
      S.Append(")");
      return S.ToString();
    }
  }

  public sealed class rsQueueSingleSlotMsg : mcReflexStack {
    private uint m_Data;
    private uint m_Channel;
    private uint m_Frame;
    private uint m_Slot;
    private uint m_Freq;
    private uint m_Baud;
    private uint m_Msn;
    /// <summary>
    /// The fields end at index 21: four hex digits of data, two of Msn, one of channel, two of
    /// frame, two of slot and eight of frequency.
    /// </summary>
    public rsQueueSingleSlotMsg(string s) {
      m_Data = Convert.ToUInt32(s.Substring(2,4),16);
      m_Msn = Convert.ToUInt32(s.Substring(6,2),16);
      m_Channel = Convert.ToUInt32(s.Substring(8,1),16);
      m_Frame = Convert.ToUInt32(s.Substring(9,2),16);
      m_Slot = Convert.ToUInt32(s.Substring(11,2),16);
      m_Freq  = Convert.ToUInt32(s.Substring(13,8),16);
    }

    public override string GetMessageString() {
      StringBuilder S = new StringBuilder(64);
      S.Append("Queue packet (msn:");
      S.Append(m_Msn);
      S.Append(" data:0x");
      // Four hex digits of data can print as up to four characters, since X2 sets only a minimum
      // width.
      S.Append(m_Data.ToString("X2"));
      S.Append(" chan:");
      S.Append(m_Channel);
      S.Append(" frame:");
      S.Append(m_Frame);
      S.Append(" slot:");
      S.Append(m_Slot);
      S.Append(" freq:");
      S.Append(m_Freq);
      S.Append("Hz)");
      return S.ToString();
    }
  }
}
