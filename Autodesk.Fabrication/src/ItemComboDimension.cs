using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication
{
  /// <summary>
   /// Represents an item dimension that can only allow a restricted list of options
   /// </summary>
   /// <remarks>See also <seealso cref="ItemOption"/></remarks>
   /// <seealso cref="Item.Dimensions"/>
   /// <seealso cref="Family.Dimensions"/>
   public class ItemComboDimension : ItemDimensionBase
   {
      /// <summary>
       /// The available options
       /// </summary>
       [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal List<ItemComboDimensionEntry> mOptions;

      /// <summary>
      /// Iterate through the available options
      /// </summary>
      public ReadOnlyCollection<ItemComboDimensionEntry> Options {
         get {
            // AsReadOnly wraps the live list, so entries added later to mOptions show through an
            // already returned collection.
            ReadOnlyCollection<ItemComboDimensionEntry> returnValue = mOptions.AsReadOnly();
            GC.KeepAlive(this);
            return returnValue;
         }
      }

      /// <summary>
      /// Gets the selected dimension name or String.Empty if none are selected
      /// </summary>
      public string SelectedOption {
         get {
            String value = String.Empty;

            // Returns the name of the first selected entry; if several are selected the rest are
            // ignored, and an empty list yields String.Empty.
            foreach (ItemComboDimensionEntry option in Options) {
               if (option.IsSelected) {
                  value = option.mName;
                  break;
               }
            }
            // Keeps this wrapper reachable until the loop over its option list has finished.
            GC.KeepAlive(this);
            return value;
         }
      }

      /// <summary>
      /// Only for internal constructor use
      /// </summary>
      /// <param name="nativeItemDimension">Native item object</param>
      internal unsafe ItemComboDimension(PatternDim* nativeItemDimension, ItemStruct* nativeItem)
        : base(nativeItemDimension, nativeItem) {
         bool allAOK = false;

         // If the list cannot be created, the half-built dimension is disposed before the
         // exception leaves the constructor.
         try {
            mOptions = new List<ItemComboDimensionEntry>();
            allAOK = true;
         }
         finally {
            if (allAOK == false) {
               Dispose(true);
            }
         }
      }
   }
}
