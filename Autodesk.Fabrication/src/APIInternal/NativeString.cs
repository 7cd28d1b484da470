using System;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.APIInternal
{
  /// <summary>
  /// This class is used internally for marshaling a managed string to a native unicode string
  /// EVERY instance of this class must be disposed after use or unmanaged memory will be leaked
  /// </summary>
  internal class NativeString : IDisposable
  {
    #region FIELDS

    /// <summary>
    /// This points to unmanaged HGlobal memory owned by this instance, or is null for a null or
    /// empty source string.
    /// </summary>
    unsafe char* mNativeString;

    #endregion

    #region PROPERTIES

    /// <summary>
    /// Returns a reference to the underlying unmanaged memory buffer - this should not be freed
    /// </summary>
    internal unsafe char* String
    {
      get
      {
        return mNativeString;
      }
    }
    #endregion

    #region METHODS

    /// <summary>
    /// Used to marshal a native unicode string to a managed string type
    /// As this does not allocate any memory, using Dispose() on this instance is optional and there is no requirement to do so
    /// </summary>
    /// <returns>The managedString string or empty (not null) if the native string handle is 0</returns>
    internal unsafe string ConvertToManagedString()
    {
        char* nativeUnicodeString = mNativeString;
        if(nativeUnicodeString == null)
            return string.Empty;
        // The native buffer is read up to its terminating null character and copied, so the result
        // does not depend on the buffer staying alive.
        return new string(nativeUnicodeString);
    }
    #endregion

    #region CTOR/DTOR/DISPOSE
    /// <summary>
    /// Marshals a managed managed string to a native unicode string
    /// </summary>
    /// <param name="managedString"></param>
    internal unsafe NativeString(string managedString)
    {
      // Its valid to pass a null string - in which case we just pass through an Empty native string handle (i.e 0
      if (string.IsNullOrEmpty(managedString))
      {
          // A null or empty input allocates nothing, so String returns null and the native side
          // receives a zero handle.
          mNativeString = (char*)(void*)IntPtr.Zero;
      
      }
      else
      {
        // StringToHGlobalUni allocates a null-terminated UTF-16 copy, which
        // ReleaseUnmanagedResources frees with FreeHGlobal.
        IntPtr buffer = Marshal.StringToHGlobalUni(managedString);
        mNativeString = (char*)buffer.ToPointer();
      }
      GC.KeepAlive(this);
    }

    ~NativeString()
    {
      Dispose(false);
    }

    virtual protected void ReleaseManagedResources() {}

    virtual protected unsafe void ReleaseUnmanagedResources()
    {
      // The pointer is set to null after freeing, so a second Dispose or a later finalizer run
      // does not free it twice.
      if (mNativeString != null)
      {
        Marshal.FreeHGlobal((IntPtr)mNativeString);
        mNativeString = null;
      }
    }

    virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseManagedResources();
        ReleaseUnmanagedResources();
      }
      else
      {
        ReleaseUnmanagedResources();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // The buffer is already freed at this point, so the finalizer is suppressed to avoid running
      // it again.
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
    #endregion
  }
}
