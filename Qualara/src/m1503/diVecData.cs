/*
 * Holds a decoder vector word parsed from the hex text after index 3 and shows its bit fields.
 */
using System;
using System.Text;

namespace Qualara.m1503 {
  public sealed class diVecData : DecoderInfo {
    public static Qualara.m1503.MachineCode MakeObj(string s) {
      UInt32 Value = Convert.ToUInt32(s.Substring(3),16);
      return new diVecData(Value);
    }

    public diVecData(uint Value) : base(Value,WordType.wtVEC) {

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

    /// <summary>
    /// The data takes bits 0 to 20, the error bit is 21, F_AD is bits 22 and 23, ADD is bits 24 to
    /// 28 and PRI is bit 29; bits 30 and 31 are f_Flag from DecoderInfo.
    /// </summary>
    public uint f_F_AD {
      get {
        return bf(2,22);
      }
    }

    public uint f_ADD {
      get {
        return bf(5,24);
      }
    }

    public uint f_PRI {
      get {
        return bf(1,29);
      }
    }

    public override string GetMessageString() {
      StringBuilder S = SetupString();
      S.Append("DEC (VEC) (");
      S.Append("Pri:");
      S.Append(f_PRI);
      S.Append(" Add:");
      S.Append(f_ADD);
      S.Append(" F_AD");
      S.Append(f_F_AD);
      S.Append(" E:");
      S.Append(f_ERR);
      S.Append(" Dat:");
      // The data prints as at least six uppercase hex digits, enough for 21 bits.
      S.Append(f_Data.ToString("X6"));
      S.Append(')');
      return S.ToString();
    }
  }
}
