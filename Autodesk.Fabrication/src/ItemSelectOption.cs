using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.Results;


namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents an item option that can choose from a discrete set
   /// of values.  Selectable options do not append to item descriptions.
   /// </summary>
   public class ItemSelectOption : ItemOptionBase
   {
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal List<ItemOptionEntry> mOptions;

      /// <summary>
      /// Iterate through the available options
      /// </summary>
      public ReadOnlyCollection<ItemOptionEntry> Options {
         get {
            // The returned collection is a live read-only view of mOptions, not a copy.
            ReadOnlyCollection<ItemOptionEntry> returnValue = mOptions.AsReadOnly();
            GC.KeepAlive(this);
            return returnValue;
         }
      }

      /// <summary>
      /// Gets the selected option name or String.Empty if none are selected.  Selectable
      /// options do not append to item descriptions.
      /// </summary>
      public string SelectedOption {
         get {
            String value = String.Empty;
            // Stops at the first selected entry; an empty or unselected list gives String.Empty.
            foreach (ItemOptionEntry option in Options) {
               if (option.IsSelected) {
                  value = option.mName;
                  break;
               }
            }
            // Keeps the option alive through the whole loop over its list.
            GC.KeepAlive(this);
            return value;
         }
      }

      /// <summary>
      /// Internal use only constructor
      /// </summary>
      internal unsafe ItemSelectOption(PatternOption* nativeItemOption, ItemStruct *nativeItem)
        : base(nativeItemOption, nativeItem)
      {
         bool allAOK = false;

         // Disposes the partly built option if creating the list throws.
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
