/*
 * Steps through a CSdiUpdateList. NextUpdate wraps each pointer returned by
 * Module1.CSdiUpdateList_NextUpdate in a new SdiUpdate, returning null when that call gives null.
 * Rewind passes the list to Module1.CSdiUpdateList_Rewind, and two properties report a field count
 * and a sequence number. Every member calls Dispose first when the list pointer is null, then
 * throws ObjectDisposedException once m_Disposed is set.
 */
using System;


namespace QUALARA.FennoTix
{
  public partial class SdiUpdateList : IDisposable
  {
    #region SdiUpdateList members
    #region Fields
    private bool m_Disposed;
    unsafe private CSdiUpdateList *m_List;
    #endregion

    #region Methods
    unsafe public SdiUpdate NextUpdate()
    {
      if ( m_List == null )
      {
        Dispose();
      }

      if ( m_Disposed )
      {
        throw new ObjectDisposedException(ToString());
      }

      SdiUpdate retVal;
      CSdiUpdate *update = Module1.CSdiUpdateList_NextUpdate(m_List);

      if ( update != null )
      {
        retVal = new SdiUpdate ( update );
      }
      else
      {
        retVal = null;
      }

      return retVal;
    }

    unsafe public void Rewind()
    {
      if ( m_List == null )
      {
        Dispose();
      }

      if ( m_Disposed )
      {
        throw new ObjectDisposedException(ToString());
      }

      Module1.CSdiUpdateList_Rewind(m_List);
    }

    protected void ReleaseFieldUpdateList()
    {
      GC.SuppressFinalize(this);
      Dispose();
    }
    #endregion

    #region Properties
    unsafe public long FieldCount
    {
      get
      {
        if ( m_List == null )
        {
          Dispose();
        }

        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        // The field count comes through Module1, whereas SequenceNumber below reads
        // m_SequenceNumber straight from the list record.
        long result = Module1.CSdiUpdateList_FieldCount(m_List);

        return result;
      }
    }

    unsafe public long SequenceNumber
    {
      get
      {
        if ( m_List == null )
        {
          Dispose();
        }

        if ( m_Disposed )
        {
          throw new ObjectDisposedException(ToString());
        }

        long result = m_List->m_SequenceNumber;;

        return result;
      }
    }
    #endregion
    #endregion // SdiUpdateList members
  } // SdiUpdateList class
}
