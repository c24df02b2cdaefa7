/*
 * Wraps a pointer to a DpiHix record, kept with the HandleListEntry pointer of its collection, and
 * works on that record in place. HixId and Name read from it, and Enabled reads and writes its
 * one-byte flag, so a change is seen by anything else holding the same record. Each property
 * throws ObjectDisposedException once m_Disposed is set.
 */
using System;
using System.Runtime.InteropServices;


namespace QUALARA.FennoTix
{
  public partial class DpiHixVal : IDisposable
  {
    #region DpiHixVal members
    #region Fields
    private bool m_Disposed;
    unsafe private DpiHix *m_HixP;
    unsafe private HandleListEntry *m_CltnP;
    #endregion

    #region Methods
    protected void ReleaseHixValue()
    {
      GC.SuppressFinalize(this);
      Dispose();
    }
    #endregion

    #region Properties
    unsafe public long HixId
    {
      get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long retVal = m_HixP->m_HixId;;

        return retVal;
      }
    }

    unsafe public bool Enabled
    { [return: MarshalAs(UnmanagedType.U1)] get
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        int enabled;
        // Any nonzero byte counts as enabled, e.g. a stored 2 reads as true.
        if ( m_HixP->m_Enabled != 0 )
        {
          enabled = 1;
        }
        else
        {
          enabled = 0;
        }

        bool retVal = enabled != 0;

        return retVal;
      }
      [param: MarshalAs(UnmanagedType.U1)] set
      {
        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        int enabled;
        if ( value )
        {
          enabled = 1;
        }
        else
        {
          enabled = 0;
        }

        // Writes exactly 0 or 1 into the one-byte field, whatever was stored there before.
        m_HixP->m_Enabled = (sbyte)enabled;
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

        // Builds a new managed string from the bytes of m_Name up to the first zero byte.
        string retVal = new string ( m_HixP->m_Name );

        return retVal;
      }
    }

    #endregion
    #endregion // DpiHixVal members
  } // DpiHixVal class
}
