/*
 * Wraps a decoder message word and its position data from one text line, then formats the word's
 * bit fields for display.
 */
using System;
using System.Text;

namespace Qualara.m1503 {
  public sealed class diMsgData : DecoderInfo {
    public static MachineCode MakeObj(string s) {
      return new diMsgData(s);
    }

    uint WordNum; // (1-32)
    uint WordMax; // (1-32)
    uint Msn;     // (0-63)
    uint AddrI;   // (0-31)

    /// <summary>
    /// After the three-character prefix come eight hex digits of raw word at 3, three each of word
    /// number and count at 11 and 14, two of Msn at 17 and two of AddrI at 19, 21 characters in
    /// all.
    /// </summary>
    public diMsgData(string s) : base(Convert.ToUInt32(s.Substring(3,8),16),WordType.wtMSG) {
      this.WordNum  = Convert.ToUInt32(s.Substring(11,3),16);
      this.WordMax  = Convert.ToUInt32(s.Substring(14,3),16);
      this.Msn      = Convert.ToUInt32(s.Substring(17,2),16);
      this.AddrI     = Convert.ToUInt32(s.Substring(19,2),16);
    }

    public uint f_Data {
      get {
        return bf(21,0);
      }
    }

    public uint f_ERR {
      get {
        return bf(1,21);
      }
    }

    public uint f_MADD {
      get {
        return bf(5,22);
      }
    }

    public uint f_Rsrv1 {
      get {
        return bf(3,27);
      }
    }

    public override string GetMessageString() {
      uint MADD = f_MADD;
      StringBuilder S = SetupString();
      S.Append("DEC (MSG) (");
      S.Append("Dat:");
      S.Append(f_Data.ToString("X6"));
      S.Append(" F_AD:");
      // The 5-bit MADD splits into its top two bits and its low three bits; MADD 27 prints F_AD:3
      // VFRAG:3.
      S.Append(MADD/8);
      S.Append(" VFRAG:");
      S.Append(MADD%8);

      S.Append(" E:");
      S.Append(f_ERR);
      S.Append(" WORD:");
      S.Append(WordNum);
      S.Append('/');
      S.Append(this.WordMax);
      S.Append(" ADDR_I:");
      S.Append(AddrI);
      S.Append(" MSN:");
      S.Append(Msn);
      S.Append(')');
      return S.ToString();
    }
  }
}
