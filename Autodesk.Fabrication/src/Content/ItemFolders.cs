using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

using Autodesk.Fabrication.APIInternal;
using Autodesk.Fabrication.Events;

namespace Autodesk.Fabrication.Content
{
  public class ItemFolders
  {
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    internal static List<ItemFolder> mFolders = new List<ItemFolder>();

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static Autodesk.Fabrication.Workspaces.Workspace mActiveWorkspace = null;

    /// <summary>
    /// The item folders of the active workspace, or of the loaded configuration when none is active.
    /// </summary>
    public static unsafe ReadOnlyCollection<ItemFolder> Folders
    {
      get
      {
        // Filled from the engine on the first read after a change of workspace.
        if (mFolders.Count == 0)
        {
          APIObjectFactory.TranslateNativeToManagedItemFolderObjectCollection(ref mFolders, getActiveNativeFolders());
        }
        return mFolders.AsReadOnly();
      }
    }

    internal static void Clear()
    {
      CleanCollection(mFolders);
    }

    internal static void SetActive(Autodesk.Fabrication.Workspaces.Workspace workspace)
    {
      mActiveWorkspace = workspace;
      // The folders of the previous workspace are dropped; the next read lists the new ones.
      Clear();
    }

    private static void CleanCollection(List<ItemFolder> collection)
    {
      // The tree is emptied depth-first, so nested subfolder lists are cleared before their parent
      // list.
      if (collection != null &&
        collection.Count > 0)
      {
        for(int index =0; index < collection.Count; index++)
        {
          ItemFolder folder = collection[index];
          if(folder != null)
          {
            CleanCollection(folder.mSubFolders);
          }
        }
        collection.Clear();
        collection.TrimExcess();
      }
    }

    /// <summary>
    /// Returns the native item_directories - either for the acive workspce or the default 
    /// </summary>
    private static unsafe ItemDirectories* getActiveNativeFolders()
    {
      ItemDirectories* itemdirs;
      // With no active workspace, folders come from the engine's current item folders.
      if (mActiveWorkspace != null)
      {
        itemdirs = mActiveWorkspace.getNativeFolders();
      }
      else
      {
        itemdirs = Autodesk.Fabrication.APIInternal.NativeConversion.GetCurrentItemFolders();
      }

      return itemdirs;
    }
  }
}
