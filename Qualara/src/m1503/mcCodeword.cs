/*
 * 32-bit codeword base; f_bch reads the top 21 bits, 11 to 31.
 */
namespace Qualara.m1503 {
  public abstract class mcCodeword : MachineCode32 {
    protected mcCodeword(uint Value,WordType wt) : base(Value,wt) {

    }

    public uint f_bch {
      get {
        return bf(21,11);
      }
    }

  }
}
