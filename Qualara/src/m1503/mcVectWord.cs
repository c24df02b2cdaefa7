namespace Qualara.m1503 {
  /// <summary>
  /// Base for vector codes, holding the vector type used for the three-letter label.
  /// </summary>
  public abstract class mcVectWord : MachineCode {
    //  NAME      TYPE          VALUE
    //            0000 0000 - 1001 0110   single data vector
    //            1001 0111 - 1001 1001   control word of multipoiint vector
    //            1001 1001 - 1111 1111   data object encoded with defferent encoding conventions
    //  NUMERIC   0010          02
    //  ALPHA     0011          03
    //  SCHEDULE  1011          0B
    //  WRU       1101          0D
    //  CMD       1110          0E
    //  RESPONSE  1111          0F
    // BIN       0100          04      (probably obsolete)
    // SEC       0101          05      (probably obsolete)
    public enum VectType : int {
      vtSHORT     = 0x00,
      vtNUMERIC   = 0x02,
      vtALPHA     = 0x03,
      vtBIN       = 0x04,
      vtSECURE    = 0x05,
      vtSCHEDULE  = 0x0B,
      vtWRU       = 0x0D,
      vtMCOMMAND  = 0x0E,
      vtMRESPONSE = 0x0F,
    }


    protected VectType m_vt;
    protected mcVectWord(VectType vt) {
      m_vt = vt;
    }

    protected string VectTypeString() {
      return VectTypeString(m_vt);
    }

    /// <summary>
    /// Any value not listed, including vtSHORT, gives "???".
    /// </summary>
    private static string VectTypeString(VectType vt) {
      switch ( vt ) {
      case VectType.vtNUMERIC:     return "NUM";
      case VectType.vtALPHA:       return "ALP";
      case VectType.vtBIN:         return "BIN";
      case VectType.vtSECURE:      return "SEC";
      case VectType.vtSCHEDULE:    return "SCH";
      case VectType.vtWRU:         return "WRU";
      case VectType.vtMCOMMAND:    return "CMD";
      case VectType.vtMRESPONSE:   return "RSP";
      }
      return "???";
    }
  }
}
