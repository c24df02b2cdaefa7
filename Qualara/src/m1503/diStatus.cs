/*
 * Decodes decoder status words, one 32-bit hex value per line, into three display forms. MakeObj
 * reads the top two bits and two flag bits to pick ST1, ST2 or ST3. The base class holds the bit
 * fields the three share, and each subclass reads the rest of the word through bf and formats its
 * own summary.
 */
using System;
using System.Text;

namespace Qualara.m1503 {
  public abstract class diStatus : DecoderInfo {
    /// <summary>
    /// A word with either of the top two bits set becomes UnknownCode. Bit 0 is tested before bit
    /// 29, so 0x20000001 gives ST1, 0x20000000 gives ST3 and 0x00000000 gives ST2.
    /// </summary>
    public static MachineCode MakeObj(string s) {
      uint Value = Convert.ToUInt32(s.Substring(3),16);
      switch ( Value >> 30 ) {
      case 0:
        if( (Value & (1<<0)) != 0 ) {
          return new diStatus1(Value);
        } else if( (Value & (1<<29)) != 0 ) {
          return new diStatus3(Value);
        }
        return new diStatus2(Value);
      default:
        return new UnknownCode(s);
      }
    }

    protected diStatus(uint Value,WordType wt) : base(Value,wt) {

    }

    /// <summary>
    /// Bit 0 here and bit 29 below are the same bits MakeObj uses to choose the subclass.
    /// </summary>
    public uint f_Tag {
      get {
        return bf(1,0);
      }
    }

    public uint f_Serv {
      get {
        return bf(1,1);
      }
    }

    /// <summary>
    /// Seven bits, 22 to 28, so the value runs from 0 to 127.
    /// </summary>
    public uint f_FrameIdx {
      get {
        return bf(7,22);
      }
    }

    public uint f_StateWordFlag {
      get {
        return bf(1,29);
      }
    }
  }

  public class diStatus1 : diStatus {
    public diStatus1(uint Value) : base(Value,WordType.wtST1) {

    }

    public uint f_Rsrv1 {
      get {
        return bf(4,2);
      }
    }

    /// <summary>
    /// Sixteen bits, 6 through 21, printed below as four lowercase hex digits.
    /// </summary>
    public uint f_ColorCode {
      get {
        return bf(16,6);
      }
    }

    public override string GetMessageString() {
      StringBuilder S = SetupString();
      S.Append("DEC (ST1) (");
      S.Append("CC:");
      S.Append(f_ColorCode.ToString("x4"));
      S.Append(" Srv:");
      // f_Serv is one bit, so this prints 00 or 01.
      S.Append(f_Serv.ToString("X2"));
      S.Append(" Idx:");
      S.Append(f_FrameIdx);
      S.Append(')');
      return S.ToString();
    }
  }

  public class diStatus2 : diStatus {
    public diStatus2(uint Value) : base(Value,WordType.wtST2) {

    }

    uint f_Rsrv1 {
      get {
        return bf(7,2);
      }
    }

    uint f_A5 {
      get {
        return bf(1,9);
      }
    }

    uint f_DUMMY {
      get {
        return bf(1,10);
      }
    }

    uint f_PLLSET {
      get {
        return bf(1,11);
      }
    }

    uint f_T_TYP {
      get {
        return bf(1,12);
      }
    }

    uint f_B_RTE {
      get {
        return bf(1,13);
      }
    }

    uint f_LEVEL {
      get {
        return bf(1,14);
      }
    }

    uint f_C_TYP {
      get {
        return bf(1,15);
      }
    }

    /// <summary>
    /// Two bits, 16 and 17; F_CYC below takes the four bits 18 to 21.
    /// </summary>
    uint f_F_FT {
      get {
        return bf(2,16);
      }
    }

    uint F_CYC {
      get {
        return bf(4,18);
      }
    }

    /// <summary>
    /// Prints only some of the fields; the reserved bits, A5, DUMMY, T_TYP and C_TYP are not shown.
    /// </summary>
    public override string GetMessageString() {
      StringBuilder S = SetupString();
      S.Append("DEC (ST2) (");
      S.Append("PLL:");
      S.Append(f_PLLSET);
      S.Append(" BR:");
      S.Append(this.f_B_RTE);
      S.Append(" Lvl:");
      S.Append(this.f_LEVEL);
      S.Append(" Ft:");
      S.Append(this.f_F_FT);
      S.Append(" Cyc:");
      S.Append(this.F_CYC);
      S.Append(" Srv:");
      S.Append(f_Serv);
      S.Append(" Idx:");
      S.Append(f_FrameIdx);
      S.Append(')');
      return S.ToString();
    }
  }

  public class diStatus3 : diStatus {
    public diStatus3(uint Value) : base(Value,WordType.wtST3) {

    }

    uint f_Rsrv1 {
      get {
        return bf(10,2);
      }
    }

    /// <summary>
    /// In ST3 the fields from bit 12 to bit 17 are each one bit wide, unlike the two-bit F_FT and
    /// four-bit CYC of ST2.
    /// </summary>
    uint f_TxFlag {
      get {
        return bf(1,12);
      }
    }

    uint f_B_RTE {
      get {
        return bf(1,13);
      }
    }

    uint f_LEVEL {
      get {
        return bf(1,14);
      }
    }

    uint f_C_TYP {
      get {
        return bf(1,15);
      }
    }

    uint f_F_FT {
      get {
        return bf(1,16);
      }
    }

    uint f_CYC {
      get {
        return bf(1,17);
      }
    }

    public override string GetMessageString() {
      StringBuilder S = SetupString();
      S.Append("DEC (ST3) (");
      S.Append("Tx:");
      S.Append(f_TxFlag);
      S.Append(" BR:");
      S.Append(this.f_B_RTE);
      S.Append(" Lvl:");
      S.Append(this.f_LEVEL);
      S.Append(" Ft:");
      S.Append(this.f_F_FT);
      S.Append(" Cyc:");
      S.Append(this.f_CYC);
      S.Append(" Srv:");
      S.Append(f_Serv);
      S.Append(" Idx:");
      S.Append(f_FrameIdx);
      S.Append(')');
      return S.ToString();
    }
  }

}
