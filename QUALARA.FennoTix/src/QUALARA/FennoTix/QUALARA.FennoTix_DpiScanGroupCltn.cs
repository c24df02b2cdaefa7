/*
 * Wraps a pointer to an IndexEntry record. CurRowCnt and MaxRowCnt read its m_CurRowCnt and
 * m_MaxRowCnt fields directly, and AddRow passes the pointer to Module1.IndexEntry_AddRow. GetCltn
 * hands the same pointer to other code in the assembly. AddRow and both properties throw
 * ObjectDisposedException once m_Disposed is set, while GetCltn returns the pointer without that
 * check.
 */
using System;


namespace QUALARA.FennoTix
{
  public partial class DpiScanGroupCltn : IDisposable
  {
    #region DpiScanGroupCltn members
    #region Fields
    private bool m_Disposed;
    unsafe private IndexEntry *m_CltnP;

    #endregion
    #region Methods
    #endregion

    #region Methods
    unsafe public void AddRow()
    {
      if ( m_Disposed )
      {
        throw new ObjectDisposedException(ToString());
      }

      Module1.IndexEntry_AddRow(m_CltnP);
    }

    unsafe internal IndexEntry *GetCltn()
    {
      IndexEntry* tmpP = m_CltnP;
      
      return tmpP;
    }

    protected void ReleaseScanGroupCollection()
    {
      // Finalization is suppressed before Dispose runs, so the finalizer cannot run for this
      // object afterwards.
      GC.SuppressFinalize(this);
      Dispose();
    }
    #endregion

    #region Properties
    unsafe public long CurRowCnt
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long retVal = m_CltnP->m_CurRowCnt;;

        return retVal;
      }
    }

    unsafe public long MaxRowCnt
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long retVal = m_CltnP->m_MaxRowCnt;;

        return retVal;
      }
    }
    #endregion
    #endregion // DpiScanGroupCltn members
  } // DpiScanGroupCltn class
}
