/*
 * Wraps a pointer to a DpiScanGroup record, kept with the IndexEntry pointer of its collection,
 * and reads its id and name straight from that record. Both properties throw
 * ObjectDisposedException once m_Disposed is set.
 */
using System;


namespace QUALARA.FennoTix
{
  public partial class DpiScanGroupVal : IDisposable
  {
    #region DpiScanGroupVal members
    #region Fields
    private bool m_Disposed;
    unsafe private DpiScanGroup *m_ScanGroupP;
    unsafe private IndexEntry *m_CltnP;
    #endregion

    #region Methods
    protected void ReleaseScanGroupValue()
    {
      GC.SuppressFinalize(this);
      Dispose();
    }
    #endregion

    #region Properties
    unsafe public long ScanGroupId
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long retVal = m_ScanGroupP->m_ScanGroupId;;

        return retVal;
      }
    }

    unsafe public string Name
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        // Copies m_Name into a new managed string, stopping at its first zero byte.
        string retVal = new string ( m_ScanGroupP->m_Name );

        return retVal;
      }
    }

    #endregion
    #endregion // DpiScanGroupVal members
  } // DpiScanGroupVal class
}
