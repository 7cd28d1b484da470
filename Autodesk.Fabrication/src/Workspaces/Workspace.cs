/*
 * Wraps one native workspace project pointer that WorkspaceManager creates and tracks. While the
 * workspace is active, ItemFolders uses it to fetch that project's item folders. The pointer is
 * borrowed: disposing only sets it to zero, and WorkspaceManager.DestroyWorkspace also zeroes it
 * after the native project is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Fabrication.APIInternal;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.Workspaces
{
    internal class Workspace : APIObject
    {
      #region FIELDS

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      internal unsafe WorkspaceProject* mNativeInfo = (WorkspaceProject*)IntPtr.Zero;
      #endregion

      #region METHODS

      protected override void ReleaseManagedResources()
      {
      }

      protected override unsafe void ReleaseUnmanagedResources()
      {
        mNativeInfo = (WorkspaceProject*)IntPtr.Zero;
      }

      /// <summary>
      /// The item folders of this workspace's configuration.
      /// </summary>
      internal unsafe ItemDirectories* getNativeFolders()
      {
        ItemDirectories* folders = NativeConversion.WorkspaceProjectGetItemFolders(mNativeInfo);
        // Keeps this instance from being finalized, which would zero mNativeInfo, until the native
        // call that uses the pointer has returned.
        GC.KeepAlive(this);
        return folders;
      }

      /// <summary>
      /// Recursively clean folder contnents
      /// </summary>
      protected void CleanCollection(List<Autodesk.Fabrication.Content.ItemFolder> collection)
      {
        if (collection != null)
        {
          if (collection.Count > 0)
          {
            for (int index =0; index < collection.Count; index++)
            {
              Autodesk.Fabrication.Content.ItemFolder folder = collection[index];
              if(folder != null)
              {
                 // Sub-folders are emptied depth first before this level is cleared, so every
                 // nested list is released.
                 CleanCollection(folder.mSubFolders);
              }
            }
            collection.Clear();
            // TrimExcess gives back the list's spare capacity once it is empty.
            collection.TrimExcess();
          }
        }

        GC.KeepAlive(this);
      }
      #endregion

      #region CTOR/DTOR/DISPOSE
      internal unsafe Workspace(WorkspaceProject* nativeInfo)
      {
        bool initOk = false;
        try
        {
          mNativeInfo = nativeInfo;
          initOk = true;
        }
        finally
        {
          // Runs only if the assignment threw, disposing the base part before the exception
          // escapes.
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
            // In both branches the base disposal sits in finally, so it runs even when a release
            // step throws.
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
