using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents an item option that only allows a restricted list of options
   /// </summary>
   /// <remarks>See also <seealso cref="ItemOption"/></remarks>
   /// <seealso cref="Item.Options"/>
   /// <seealso cref="Family.Options"/>
   public class ItemComboOption : ItemOptionBase
   {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal List<ItemOptionEntry> mOptions;

      /// <summary>
      /// Iterate through the available options
      /// </summary>
      public ReadOnlyCollection<ItemOptionEntry> Options {
         get {
            // The read-only view still tracks the underlying list, so it shows any entries added
            // later.
            ReadOnlyCollection<ItemOptionEntry> returnValue = mOptions.AsReadOnly();
            GC.KeepAlive(this);
            return returnValue;
         }
      }

      /// <summary>
      /// Gets the selected option name or String.Empty if none are selected
      /// </summary>
      public string SelectedOption {
        get {
          String value = String.Empty;
          // The first selected entry wins; if none is selected, String.Empty is returned.
          foreach (ItemOptionEntry option in Options) {
            if (option.IsSelected) {
               value = option.mName;
               break;
            }
          }
          // Keeps this wrapper reachable until enumeration of its own list has completed.
          GC.KeepAlive(this);
          return value;
        }
      }

      /// <summary>
      /// Only for internal constructor use
      /// </summary>
      internal unsafe ItemComboOption(PatternOption* nativeItemOption, ItemStruct *nativeItem)
        : base(nativeItemOption, nativeItem)
      {
         bool allAOK = false;

         // A failure while building the list disposes the partly constructed option before the
         // exception propagates.
         try {
            mOptions = new List<ItemOptionEntry>();
            allAOK = true;
         }
         finally {
            if (allAOK == false) Dispose(true);
         }
      }
   }
}
