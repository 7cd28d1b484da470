/*
 * Represents one row of an item product list by its index and a reference to the owning list, plus
 * dimension and option lists that start empty. Native CatLibList access is not done here: the row
 * forwards get and update calls to mProductList, so both calls need the parent to be set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.Results;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents a single data row for an Item Product List
   /// </summary>
   public class ItemProductListDataRow : APIObject
   {
      /// <summary>
      /// Reference for parent
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal ItemProductList mProductList;

      /// <summary>
      /// Dimensions
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal List<ItemProductListDimensionEntry> mRowDimensions;

      /// <summary>
      /// Options
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal List<ItemProductListOptionEntry> mRowOptions;

      /// <summary>
      /// Index
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal int mRowIndex;

      protected override void ReleaseManagedResources()
      {
      }

      protected override void ReleaseUnmanagedResources()
      {
      }      

      /// <summary>
      /// Only usable from within the API
      /// </summary>
      internal ItemProductListDataRow(ItemProductList parentTable, int index)
      {
         bool allAOK = false;
         try {
            mRowIndex = index;
            mProductList = parentTable;
            // Both lists start empty rather than null, so callers can add entries directly.
            mRowDimensions = new List<ItemProductListDimensionEntry>();
            mRowOptions = new List<ItemProductListOptionEntry>();
            allAOK = true;
         }
         finally {
            if (!allAOK) {
               base.Dispose(true);
            }
         }
      }

      internal unsafe CatLibList* GetCatLibListExistingOrCopy()
      {
         // Always passes false, so the pointer returned is whatever the parent's method produces
         // for that argument; a null parent raises NullReferenceException here.
         CatLibList* result = mProductList.GetCatLibListExistingOrCopy(false);
         GC.KeepAlive(this);
         return result;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      internal unsafe bool UpdateCatLibList(CatLibList* catLibList)
      {
         // Returns the parent's result unchanged, unlike ItemProductListDataTemplate, which
         // reports true whenever it has a parent.
         bool result = mProductList.UpdateCatLibList(catLibList);
         GC.KeepAlive(this);
         return result;
      }

      /// <summary>
      /// No row state needs releasing, so both paths fall through to the base disposal, which the
      /// finally block still runs.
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
