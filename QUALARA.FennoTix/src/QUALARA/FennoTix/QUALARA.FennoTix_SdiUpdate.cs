/*
 * Wraps a CSdiUpdate pointer and reads its page and field numbers from it. Dispose deletes the
 * pointer through Module1.delete under a lock on this object and marks the wrapper disposed. Each
 * getter calls Dispose itself when the pointer is null, so it throws ObjectDisposedException
 * rather than reading through null.
 */
using System;
using System.Threading;


namespace QUALARA.FennoTix
{
  public partial class SdiUpdate : IDisposable
  {
    #region SdiUpdate members
    #region Fields
    private bool m_Disposed;
    unsafe private CSdiUpdate *m_Update;
    #endregion

    #region Methods
    unsafe public void Dispose()
    {
      try
      {
        Monitor.Enter(this);

        // Only the first call deletes; m_Update is cleared so the freed pointer is not deleted or
        // read again.
        if ( !m_Disposed )
        {
          if ( m_Update != null )
          {
            Module1.delete(m_Update);
            m_Update = null;
          }

          GC.SuppressFinalize( this );
          m_Disposed = true;
        }
      }
      finally
      {
        Monitor.Exit(this);
      }
    }

    protected void ReleaseFieldUpdate()
    {
      GC.SuppressFinalize(this);
      Dispose();
    }
    #endregion

    #region Properties
    public unsafe long PageNum
    {
      get
      {
        if ( m_Update == null )
        {
          Dispose();
        }

        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long result = m_Update->m_PageNum;

        return result;
      }
    }

    public unsafe long FieldNum
    {
      get
      {
        if ( m_Update == null )
        {
          Dispose();
        }

        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long result = m_Update->m_FieldNum;

        return result;
      }
    }

    #endregion
    #endregion // SdiUpdate members
  } // SdiUpdate class
}
