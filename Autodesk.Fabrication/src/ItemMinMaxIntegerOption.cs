using System;
using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.Results;

using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents an item option that can have integer choices selected
   /// within a range.
   /// </summary>
   /// <seealso cref="ItemOption"/>
   public class ItemMinMaxIntegerOption : ItemOptionBase
   {
      /// <summary>
      /// Pointer to native member type
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal unsafe PatternRealOption* mNativeInfo;



      /// <summary>
      /// Functionality is only available in Family Editor.
      /// Change the current value of an integer range option and update all patterned geometry
      /// In a static context, rather than using these method calls repeatedly
      /// we recommend you group all changes into a single operation for performance reasons.
      /// </summary>
      /// <param name="newValue">New value for the integer option</param>
      /// <remark>Functionality is only available for Family Editor</remark>
      /// <returns>The result of changing the value</returns>
      public unsafe ItemOperationResult ChangeValue(int newValue)
      {
         // The int argument is implicitly converted to double, the same way ChangeMinMaxValue is
         // called for numeric options.
         ItemOperationResult result = ItemOperationResultHelper.ChangeMinMaxValue(newValue, mNativeInfo);
         // Keeps the wrapper alive until the native call returns, so its pointer stays valid.
         GC.KeepAlive(this);
         return result;
      }

      protected override void ReleaseManagedResources()
      {
      }

      protected override unsafe void ReleaseUnmanagedResources()
      {
         // Clears only this class's typed pointer; the base class clears its own pointer.
         mNativeInfo = null;
      }

      /// <summary>
      /// Internal use only constructor
      /// </summary>
      internal unsafe ItemMinMaxIntegerOption(PatternRealOption* nativeItemOption, ItemStruct* nativeItem)
      : base((PatternOption*)nativeItemOption, nativeItem) {
         // The base constructor already stored the same native pointer cast to PatternOption.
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
         // Releases managed state only on an explicit dispose; finalization releases only
         // unmanaged state.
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
