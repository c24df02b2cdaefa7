/*
 * Holds a CSqiPageSet pointer and a SqiPageSet pointer, both null after the public constructor,
 * and reports how many pages the SqiPageSet has.
 */
using System;


namespace QUALARA.FennoTix
{
  public partial class SqiPageCltn : IDisposable
  {
    #region SqiPageCltn members
    #region Fields
    private bool m_Disposed;

    unsafe private CSqiPageSet *m_CSqiPageSet;
    unsafe private SqiPageSet *m_SqiPageSet;

    #endregion

    #region Methods
    unsafe public SqiPageCltn()
    {
      m_CSqiPageSet = null;
      m_SqiPageSet = null;
      m_Disposed = false;
    }
    #endregion

    #region Properties
    public unsafe long PageCount
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long pageCnt;

        // A missing page set counts as 0 pages instead of throwing; otherwise the count is read
        // from m_CurCount.
        if ( m_SqiPageSet == null )
        {
          pageCnt = 0;
        }
        else
        {
          pageCnt = m_SqiPageSet->m_CurCount;
        }

        return pageCnt;
      }
    }

    #endregion
    #endregion // SqiPageCltn members
  } // SqiPageCltn class
}
