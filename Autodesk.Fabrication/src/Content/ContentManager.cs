using System;
using System.Runtime.InteropServices;

using Autodesk.Fabrication.APIInternal;
using Autodesk.Fabrication.Results;
using Autodesk.Fabrication.Utils;

namespace Autodesk.Fabrication.Content
{
  /// <summary>
  /// This interface supports item and job item content operations such as full deep/shallow copy, tree structure operations etc
  /// </summary>
  /// <seealso cref="Autodesk.Fabrication.Content.Item"/>
  public class ContentManager
  {
    #region FIELDS

    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static Object mLock = new Object();

    #endregion

    #region METHODS
    /// <summary>
    /// Create an item of the specified type.
    /// The item is unitialized and all properties are set to their default values
    /// </summary>
    /// <param name="CID">The CID of the new item</param>
    /// <returns>The new item or null on errors</returns>
    public static unsafe Item CreateItem(int CID)
    {
        Item newItem = null;
        // The native engine allocates the base item; a null return means the CID could not be
        // created, and null is passed back to the caller.
        ItemStruct* itemInfo = NativeConversion.CreateBaseItem(CID);
        if (itemInfo != null)
        {
            // The wrapper does not own the native data, so disposing the Item leaves the native
            // item alive.
            newItem = new Item(itemInfo, ItemType.DiskItem, /* ownsData */ false);
        }
        return newItem;
    }

    /// <summary>
    /// Loads an item from a Fabrication .itm file.
    /// </summary>
    /// <param name="fullPath">The full path of the .itm file</param>
    /// <returns>The item, or null where the file cannot be read as an item</returns>
    internal static unsafe Item LoadItem(string fullPath)
    {
        Item item = null;
        using (NativeString nativePath = new NativeString(fullPath))
        {
            ItemStruct* itemInfo = NativeConversion.LoadItemFile(nativePath.String);
            if (itemInfo != null)
            {
                item = new Item(itemInfo, ItemType.DiskItem, /* ownsData */ false);
            }
        }
        return item;
    }

    /// <summary>
    /// Saves the specified item as an Fabrication .itm file to the specified file system path.
    /// </summary>
    /// <param name="item">The item to save.</param>
    /// <param name="path">The fully qualified path in which to save the item (e.g "C:\TEST")</param>
    /// <param name="name">The new name for the item. If it exists and <paramref name="overwriteExisting"/> is <value>true</value> then the existing item will be overwritten</param>
    public unsafe static ItemOperationResult SaveItemAs(Item item, string path, string name, [MarshalAs(UnmanagedType.U1)] bool overwriteExisting)
    {
        Autodesk.Fabrication.Results.ItemOperationResult itemOperationResult = new Autodesk.Fabrication.Results.ItemOperationResult();

        // The result starts as Failed and only a successful native save changes it, so every early
        // exit reports failure.
        itemOperationResult.mStatus = Autodesk.Fabrication.Results.ResultStatus.Failed;

        if (item != null)
        {
            // Only disk items can be written to an .itm file; job items are refused with a message
            // and never reach the native save.
            if (item.ItemType == ItemType.DiskItem)
            {
                // The existence check goes through GetSafePath so long and network paths resolve
                // the same way the native call would see them.
                if (path != null && name != null && System.IO.Directory.Exists(PathUtils.GetSafePath(path)))
                {
                    // The .itm extension is always appended, so name must be given without it; for
                    // example path "C:\TEST" and name "Duct" give "C:\TEST\Duct.itm".
                    string fullName = System.IO.Path.Combine(path, name + ".itm");

                    // With overwriteExisting false, an existing file stops the save here, before
                    // any native call is made.
                    if (!overwriteExisting && System.IO.File.Exists(PathUtils.GetSafePath(fullName)))
                    {
                        itemOperationResult.mMessage = "The item file already exists";
                    }
                    else
                    {
                        NativeString nativeFullName = new NativeString(fullName);

                        // The native save reports success with a nonzero return; zero leaves the
                        // status Failed.
                        if (NativeConversion.SaveItemFileAs(item.mNativeInfo, nativeFullName.String, 0U, 2U) != 0)
                        {
                            itemOperationResult.mMessage = "The item file was saved successfully";
                            itemOperationResult.mStatus = Autodesk.Fabrication.Results.ResultStatus.Succeeded;
                        }
                        else
                        {
                            itemOperationResult.mMessage = "The Item file could not be saved";

                        }
                    }
                }
                else
                {
                    itemOperationResult.mMessage = "Invalid parameters";
                }
            }
            else
            {
                itemOperationResult.mMessage = "Job Items cannot be saved";
            }
        }
        else
        {
            itemOperationResult.mMessage = "Item to save is null";
        }

        return itemOperationResult;
    }

    #endregion
  }
}
