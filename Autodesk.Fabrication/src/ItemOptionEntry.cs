/*
 * Holds one choice of an item option: the name and numeric value are copied in at construction,
 * and the native pattern option is kept as a pointer. ItemOptionValueEntry derives from it to
 * expose the value, and disposal only drops the pointer.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using Autodesk.Fabrication.Native;


namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents a choice of an item option range
   /// </summary>
   /// <seealso cref="ItemComboOption.Options"/>
   /// <seealso cref="ItemSelectOption.Options"/>
   /// <seealso cref="ItemMinMaxNumericOption"/>
   public class ItemOptionEntry : APIObject
   {
      /// <summary>
      /// The name of option entry
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string mName;

      /// <summary>
      /// Option value
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double mValue;


      /// <summary>
      /// Native member
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal unsafe PatternOption* mNativeInfo = null;

 
      /// <summary>
      /// The name of the option entry
      /// </summary>
      public string Name {
         get { return mName; }
      }

      protected override void ReleaseManagedResources()
      {
      }

      protected override unsafe void ReleaseUnmanagedResources()
      {
         // Only the pointer is cleared; mName and mValue keep their values, so Name still returns
         // the stored name after disposal.
         mNativeInfo = null;
      }

      /// <summary>
      /// Name and value are stored as given, with no check against the native option, so a null
      /// name comes back as null from Name.
      /// </summary>
      internal unsafe ItemOptionEntry(string name, double value, PatternOption* nativePatternOption)
        : base()
      {
         bool allAOK = false;
         try {
            mName = name;
            mValue = value;
            mNativeInfo = nativePatternOption;
            allAOK = true;
         }
         finally {
            if (!allAOK) {
               base.Dispose(true);
            }
         }
      }

      /// <summary>
      /// Both paths clear the pointer, and the finally block still runs the base disposal if a
      /// release step throws.
      /// </summary>
      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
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
