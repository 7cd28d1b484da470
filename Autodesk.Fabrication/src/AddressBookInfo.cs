/*
 * Holds a native address book record pointer given by the caller, so managed code can carry it as
 * an API object. Releasing only forgets the pointer, and disposal always passes on to the base
 * class.
 */
using System.Runtime.InteropServices;

using Autodesk.Fabrication.APIInternal;

namespace Autodesk.Fabrication
{
    public class AddressBookInfo : APIObject
    {
      #region FIELDS

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal unsafe global::AddressBookInfo* mNativeInfo;
      #endregion

      #region METHODS

      protected override void ReleaseManagedResources()
      {
      }

      protected override unsafe void ReleaseUnmanagedResources()
      {
        // Only the reference is dropped; nothing here frees the native record.
        mNativeInfo = null;
      }
      #endregion

      #region CTOR/DTOR/DISPOSE
      internal unsafe AddressBookInfo(global::AddressBookInfo* nativeAddressInfo)
      {
        bool initOk = false;
        try
        {
          mNativeInfo = nativeAddressInfo;
          initOk = true;
        }
        finally
        {
          // initOk stays false only if the assignment above throws; the base part is then disposed
          // before the exception leaves the constructor.
          if (!initOk)
          {
            base.Dispose(true);
          }
        }
      }

      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
        if (disposing)
        {
          try
          {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
          }
          finally
          {
            base.Dispose(true);
          }
        }
        else
        {
          try
          {
            ReleaseUnmanagedResources();
          }
          finally
          {
            base.Dispose(false);
          }
        }
      }
      #endregion
    }
}
