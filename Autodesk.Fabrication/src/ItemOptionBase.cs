/*
 * Wraps a native pattern option and the native item it belongs to, as the shared base for item
 * option types. The constructor stores both pointers, IsLocked reads the lock flag through the
 * option pointer, and this class's own release steps only set both pointers to null.
 */
using System;
using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.DB;
using Autodesk.Fabrication.Results;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
  public abstract class ItemOptionBase : APIObject
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal unsafe PatternOption* mNativeInfo = null;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    internal unsafe ItemStruct* mNativeItem = null;

    /// <summary>
    /// Indicates if the option is locked
    /// </summary>
    public unsafe bool IsLocked
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        // Any nonzero flag counts as locked, so a flag of 2 reads as true and 0 as false.
        bool value = NativePatternOption.getLockFlag(mNativeInfo) != 0;
        // Keeps this wrapper reachable until the native read has returned.
        GC.KeepAlive(this);
        return value;
      }
    }

    protected override void ReleaseManagedResources()
    {
    }

    protected override unsafe void ReleaseUnmanagedResources()
    {
      mNativeInfo = null;
      mNativeItem = null;
    }

    internal unsafe ItemOptionBase(PatternOption* nativeItemOption, ItemStruct* nativeItem)
      : base()
    {
      bool allAOK = false;

      try
      {
        mNativeInfo = nativeItemOption;
        mNativeItem = nativeItem;
        allAOK = true;
      }
      finally
      {
        if (!allAOK)
        {
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// Explicit disposal releases managed then unmanaged state, while the finalizer path releases
    /// only unmanaged state; the finally blocks make the base class dispose even if a release step
    /// throws.
    /// </summary>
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
  }
}
