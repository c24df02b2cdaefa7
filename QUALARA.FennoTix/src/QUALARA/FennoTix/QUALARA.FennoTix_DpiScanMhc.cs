/*
 * Defines two value types with no disposal or pointers. DpiZodVal packs a 14-bit Spid and two flag
 * bits into the single int m_Spid, beside a zone number. DpiScanFreq keeps a frequency, flags and
 * a collapse byte behind pass-through properties.
 */
using System;


namespace QUALARA.FennoTix
{
  public struct DpiZodVal
  {
    #region DpiZodVal members
    #region Fields
    internal int m_Spid;
    internal int m_Zone;
    #endregion

    #region Methods
    #endregion

    #region Properties
    public int Zone
    {
      get
      {
        int retVal = m_Zone;;

        return retVal;
      }

      set
      {
        m_Zone = value;;;
      }
    }

    public int Spid
    {
      get
      {
        // The low 14 bits hold the Spid, so it ranges from 0 to 16383; e.g. an m_Spid of 0xC005
        // reads as 5.
        int retVal = m_Spid & 0x3FFF;

        return retVal;
      }

      set
      {
        // Keeps bits 14 and 15 and replaces only the low 14 bits; larger values wrap, so 16385
        // stores 1.
        m_Spid = (m_Spid & 0xC000) |
                 (value & 0x3FFF);
      }
    }

    public DpiSpidType SpidFlags
    {
      get
      {
        // Returns bits 14 and 15 still in place, so an m_Spid of 0xC005 yields flags 0xC000.
        DpiSpidType retVal = (DpiSpidType)(m_Spid & 0xC000);

        return retVal;
      }

      set
      {
        // Bits of value outside 0xC000 are dropped, and the Spid bits stay as they were.
        m_Spid = ((int)value & 0xC000) |
                 (m_Spid & 0x3FFF);
      }
    }

    #endregion
    #endregion // DpiZodVal members
  } // DpiZodVal struct


  public struct DpiScanFreq
  {
    #region DpiScanFreq members
    #region Fields
    internal long m_Freq;
    internal DpiFreqFlag m_Flags;
    internal byte m_Collapse;
    #endregion

    #region Methods
    #endregion

    #region Properties
    public long Freq
    {
      get
      {
        long retVal = m_Freq;;

        return retVal;
      }
      set
      {
        m_Freq = value;;;
      }
    }

    public DpiFreqFlag Flags
    {
      get
      {
        DpiFreqFlag retVal = m_Flags;;

        return retVal;
      }
      set
      {
        m_Flags = value;;;
      }
    }

    public byte Collapse
    {
      get
      {
        byte retVal = m_Collapse;;

        return retVal;
      }
      set
      {
        m_Collapse = value;;;
      }
    }
    #endregion
    #endregion // DpiScanFreq members
  } // DpiScanFreq struct
}
