/*
 * Abstract base for message-word codes, adding nothing to MachineCode.
 */
namespace Qualara.m1503 {
  public abstract class mcMsgWord : MachineCode {
    protected mcMsgWord() {
    }
  }
}
