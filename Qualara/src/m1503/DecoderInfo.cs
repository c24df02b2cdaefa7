/*
 * Base for decoder words held as 32-bit values; f_Flag reads the top two bits, bits 30 and 31.
 */
using System.Text;

namespace Qualara.m1503 {
  public abstract class DecoderInfo : MachineCode32 {
    protected DecoderInfo(uint Value,WordType wt) : base(Value,wt) {

    }

    public uint f_Flag {
      get {
        return bf(2,30);
      }
    }

    protected StringBuilder SetupString() {
      StringBuilder S = new StringBuilder(256);
      return S;
    }
  }
}
