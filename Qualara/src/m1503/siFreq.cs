/*
 * Holds a frequency in hertz as the whole raw 32-bit word, with no bit fields, and prints it in
 * decimal.
 */
using System.Text;

namespace Qualara.m1503 {
  public sealed class siFreq : MachineCode32 {
    public siFreq(uint Value) : base(Value,WordType.wtSTK) {

    }

    public uint f_Freq {
      get {
        return m_Value;
      }
    }

    public override string GetMessageString() {
      StringBuilder S = new StringBuilder();
      S.Append("STK Freq:");
      S.Append(f_Freq);
      S.Append(" Hz");
      return S.ToString();
    }
  }
}
