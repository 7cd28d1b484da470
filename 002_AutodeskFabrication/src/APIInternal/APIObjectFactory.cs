using System.Collections.Generic;

namespace Autodesk.Fabrication.APIInternal
{
  /// <summary>
  /// Fills the API's lists with managed wrappers of the engine's records.
  /// </summary>
  internal static partial class APIObjectFactory
  {
    /// <summary>
    /// Adds a folder for each of the engine's item folders, each with its subfolders.
    /// </summary>
    internal static unsafe void TranslateNativeToManagedItemFolderObjectCollection(ref List<Content.ItemFolder> folders, ItemDirectories* nativeFolders)
    {
      int count = NativeConversion.GetItemFolderCount(nativeFolders);
      for (int index = 0; index < count; index++)
      {
        Content.ItemFolder folder = new Content.ItemFolder();
        folder.mNativeInfo = NativeConversion.GetItemFolder(nativeFolders, index);
        folder.mDirectory = new string(NativeConversion.GetItemFolderDirectory(folder.mNativeInfo));
        folder.mSubFolders = new List<Content.ItemFolder>();
        TranslateNativeToManagedItemFolderObjectCollection(ref folder.mSubFolders, NativeConversion.GetItemSubFolders(folder.mNativeInfo));
        folders.Add(folder);
      }
    }
  }
}
