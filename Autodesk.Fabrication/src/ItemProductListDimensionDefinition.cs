using Autodesk.Fabrication.Native;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
   /// <summary>
   /// Dimension definition for an item product list
   /// </summary>
   /// <seealso cref="ItemProductListDimensionEntry"/>
   /// <seealso cref="ItemProductList.Dimensions"/>
   public class ItemProductListDimensionDefinition : APIObject
   {
      /// <summary>
      /// Unique identifier for this data instance
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int mUID;

      /// <summary>
      /// Dimension Name
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string mName;

      /// <summary>
      /// Flag to indicate if the UserMustEnter is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUserMustEnter;

      /// <summary>
      /// Dimension Value
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double mValue;

      /// <summary>
      /// Hidden Constructor
      /// </summary>
      internal ItemProductListDimensionDefinition()
      {
         // If initialization throws, the definition is disposed before the exception leaves the
         // constructor.
         bool allAOK = false;

         try {
            // Initialize with false value to imitate its data structure counterpart
            mUserMustEnter = false;

            // Initialize with -1 value to imitate its data structure counterpart
            mUID = -1;
            // Both defaults are set here, so MakeCopy must overwrite mUID and mUserMustEnter
            // explicitly on each copy.
            allAOK = true;
         }
         finally {
            if (!allAOK) {
               base.Dispose(true);
            }
         }
      }

      /// <summary>
      /// Dimension Name
      /// </summary>
      public string Name {
         // Null until the name is assigned, because the constructor leaves mName unset.
         get { return mName; }
      }

      /// <summary>
        /// Flag to indicate if the user must enter value, UserMustEnter type
        /// </summary>
        public bool UserMustEnter
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mUserMustEnter; }
        }

      /// <summary>
      /// Unique Dimension Id
      /// </summary>
      public int Id
      {
         // Returns -1 for a definition whose id has not been set.
         get { return mUID; }
      }

      /// <summary>
      /// Creates a new dimension entry object with a given dimension
      /// </summary>
      public ItemProductListDimensionEntry CreateDimensionEntry(double value)
      {
         // The entry keeps a reference to this definition and does not copy it, so later changes
         // to the definition show through Definition.
         return new ItemProductListDimensionEntry(this, value);
      }

      protected override void ReleaseManagedResources()
      {
      }

      protected override void ReleaseUnmanagedResources()
      {
      }

      protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         // Explicit dispose releases managed and unmanaged state; finalization releases only
         // unmanaged state.
         if (disposing) {
            try {
               ReleaseManagedResources();
               ReleaseUnmanagedResources();
            }
            finally {
               // Runs in finally so the base dispose happens even if a release step throws.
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

   /// <summary>
   /// Represents a specific instance of a dimension for a product list
   /// </summary>
   /// <seealso cref="ItemProductListDimensionDefinition"/>
   public class ItemProductListDimensionEntry : APIObject
   {
      /// <summary>
      /// Dimension definition reference
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ItemProductListDimensionDefinition mDefinition;

      /// <summary>
      /// Dimension value
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double mValue;

      /// <summary>
      /// The value
      /// </summary>
      public double Value {
         get { return mValue; }
      }

      /// <summary>
      /// Definition
      /// </summary>
      public ItemProductListDimensionDefinition Definition {
         get { return mDefinition; }
      }

      /// <summary>
      /// Only usable from within the API
      /// </summary>
      internal ItemProductListDimensionEntry(ItemProductListDimensionDefinition definition, double value)
      {
         // A definition of null is accepted; nothing here checks it.
         bool allAOK = false;

         try {
            mDefinition = definition;
            mValue = value;
            allAOK = true;
         }
         finally {
            // Disposes the entry if assigning the fields throws partway through.
            if (!allAOK) {
               Dispose(true);
            }
         }
      }
   }
}
