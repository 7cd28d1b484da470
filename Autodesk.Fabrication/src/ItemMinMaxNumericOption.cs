using System;
using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.Results;

using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents an item option that can have numeric choices selected
   /// within a range.
   /// </summary>
   /// <seealso cref="ItemOption"/>
   public class ItemMinMaxNumericOption : ItemOptionBase
   {
      /// <summary>
      /// Pointer to native member type
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal unsafe PatternRealOption* mNativeInfo;



      /// <summary>
      /// Functionality is only available for Family Editor 
      /// Change the current value of a numeric range option and update all patterned geometry
      /// In a static context, rather than using these method calls repeatedly we recommend you group all changes into a single operation for performance reasons.
      /// </summary>
      /// <param name="newValue">New value for the Numeric option</param>
      /// <remark>Functionality is only available for Family Editor</remark>
      /// <returns>The result of changing the value</returns>
      public unsafe ItemOperationResult ChangeValue(double newValue)
      {
         // This field is the typed real-option pointer and hides the base class pointer of the
         // same name; both are set to the same native object in the constructor.
         ItemOperationResult result = ItemOperationResultHelper.ChangeMinMaxValue(newValue, mNativeInfo);
         // Keeps the wrapper alive until the native change has finished using the pointer.
         GC.KeepAlive(this);
         return result;
      }

      protected override void ReleaseManagedResources()
      {
      }

      protected override unsafe void ReleaseUnmanagedResources()
      {
         // Clears only this class's pointer; the hidden base pointer is cleared by the base
         // release.
         mNativeInfo = null;
      }

      /// <summary>
      /// Internal use only constructor
      /// </summary>
      internal unsafe ItemMinMaxNumericOption(PatternRealOption* nativeItemOption, ItemStruct *nativeItem)
      : base((PatternOption*)nativeItemOption, nativeItem) {
         // The base constructor has already stored the same pointer cast to PatternOption.
         bool allAOK = false;
         try {
            mNativeInfo = nativeItemOption;
            allAOK = true;
         }
         finally {
            if (!allAOK) {
               base.Dispose(true);
            }
         }
      }

      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         // Managed cleanup is skipped during finalization; unmanaged cleanup always runs.
         if (disposing) {
            try {
               ReleaseManagedResources();
               ReleaseUnmanagedResources();
            }
            finally {
               base.Dispose(true);
            }
         }
         else {
            try {
               ReleaseUnmanagedResources();
            }
            finally {
               base.Dispose(false);
            }
         }
      }
   }
}
