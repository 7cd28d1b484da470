using System; 
using System.Collections.Generic;
using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.Results;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
   /// <summary>
   /// Represents a new product list data structure
   /// </summary>
   /// <remarks>
   /// You cannot call methods other than Dispose on this object
   /// after attaching it to an item. You must create a new template
   /// if you wish to repeat assignment
   /// </remarks>
   public partial class ItemProductListDataTemplate : APIObject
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
      internal List<ItemProductListDimensionDefinition> mDimensions;

      /// <summary>
      /// Options
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal List<ItemProductListOptionDefinition> mOptions;

      /// <summary>
      /// Flag to indicate if the Alias is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUseAlias;

      /// <summary>
      /// Item Alias
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string mAlias;

      /// <summary>
      /// Flag to indicate if the Area is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUseArea;

      /// <summary>
      /// Item Area
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal Nullable<double> mArea;

      /// <summary>
      /// Flag to indicate if the Weight is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUseWeight;

      /// <summary>
      /// Item Weight
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double mWeight;

      /// <summary>
      /// Flag to indicate if the Order Number is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUseOrderNumber;

      /// <summary>
      /// Item Order Number
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string mOrderNumber;

      /// <summary>
      /// Flag to indicate if the Cad Block Name is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUseCADBlockName;

      /// <summary>
      /// Item Cad Block Name
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string mCADBlockName;

      /// <summary>
      /// Flag to indicate if the Database Id is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUseDatabaseId;

      /// <summary>
      /// Item Database Id
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal string mDatabaseId;

      /// <summary>
      /// Flag to indicate if the Bought Out is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUseBoughtOut;

      /// <summary>
      /// Item Bought Out Value
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mBoughtOut;

      /// <summary>
      /// Flag to indicate if the Flow is allowed
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal bool mUseFlow;

      /// <summary>
      /// Item Minimum Flow Value
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double mMinimumFlow;

      /// <summary>
      /// Item Maximum Flow Value
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      internal double mMaximumFlow;

      /// <summary>
      /// Pass thru constructor for product lists
      /// </summary>
      internal ItemProductListDataTemplate(ItemProductList productList, List<ItemProductListDimensionDefinition> dimensionDefinitions, List<ItemProductListOptionDefinition> optionDefinitions)
      {
         // Stores the caller's lists by reference, so later changes to them are seen by the
         // template.
         bool allAOK = false;

         try {
            mProductList = productList;
            mDimensions = dimensionDefinitions;
            mOptions = optionDefinitions;
            allAOK = true;
         }
         finally {
            if (!allAOK) {
               base.Dispose(true);
            }
         }
      }

      /// <summary>
      /// Normal Constructor
      /// </summary>
      public ItemProductListDataTemplate()
      {
         // A public template starts unassigned, because mProductList stays null.
         bool allAOK = false;

         try {
            mDimensions = new List<ItemProductListDimensionDefinition>();
            mOptions = new List<ItemProductListOptionDefinition>();
            allAOK = true;
         }
         finally {
            if (!allAOK) {
               base.Dispose(true);
            }
         }
      }

      /// <summary>
      /// Query function for whether this structure has been assigned to a 
      /// product list
      /// </summary>
      public bool IsAssigned
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get {
            // Only the pass-through constructor sets a parent, so a template built with the public
            // constructor reports unassigned.
            return mProductList != null;
         }
      }

      protected override void ReleaseManagedResources()
      {
      }

      protected override void ReleaseUnmanagedResources()
      {
      }

      internal unsafe void DiscardCatLibListExistingOrCopy(CatLibList** pCatLibList)
      {
         // Assumes the template is assigned; when mProductList is null this call throws.
         mProductList.DiscardCatLibListExistingOrCopy(pCatLibList);
         GC.KeepAlive(this);
      }

      internal unsafe CatLibList* GetCatLibListExistingOrCopy()
      {
         // Assumes the template is assigned; when mProductList is null this call throws.
         CatLibList* result = mProductList.GetCatLibListExistingOrCopy(false);
         GC.KeepAlive(this);
         return result;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      internal unsafe bool UpdateCatLibList(CatLibList* pCatLibList)
      {
         bool result = false;
         // Reads the field once into a local, so the null check and the call use the same
         // reference.
         ItemProductList prod = mProductList;
         if (prod != null) {
            // The parent's own result is ignored; true only means a parent was present.
            prod.UpdateCatLibList(pCatLibList);
            // An unassigned template returns false without touching native data.
            result = true;
         }
         GC.KeepAlive(this);
         return result;
      }

      /// <summary>
      /// Makes a copy of this object
      /// </summary>
      /// <returns>copy of this object</returns>
      internal ItemProductListDataTemplate MakeCopy()
      {
         // The copy is built with the public constructor, so it is never assigned, even when this
         // template is.
         ItemProductListDataTemplate prod = new ItemProductListDataTemplate();
         // Each value is copied only when its Use flag is set, so the copy leaves disabled fields
         // at their defaults.
         if (UseAlias) {
            prod.mUseAlias = true;
            prod.mAlias = mAlias;                  
         }
         if (UseArea) {
            prod.mUseArea = true;
            prod.mArea = mArea;                  
         }
         if (UseBoughtOut) {
            prod.mUseBoughtOut = true;
            prod.mBoughtOut = mBoughtOut;                  
         }
         if (UseWeight) {
            prod.mUseWeight = true;
            prod.mWeight = mWeight;                  
         }
         if (UseCadBlockName) {
            prod.mUseCADBlockName = true;
            prod.mCADBlockName = mCADBlockName;                  
         }
         if (UseDatabaseId) {
            prod.mUseDatabaseId = true;
            prod.mDatabaseId = mDatabaseId;                  
         }
         // Both flow bounds are copied together under the single flow flag.
         if (UseFlow) {
            prod.mUseFlow = true;
            prod.mMinimumFlow = mMinimumFlow;         
            prod.mMaximumFlow = mMaximumFlow;         
         }
         if (UseOrderNumber) {
            prod.mUseOrderNumber = true;
            prod.mOrderNumber = mOrderNumber;                  
         }
         // Option and dimension definitions are copied as new objects, so editing the copy does
         // not change this template's definitions.
         foreach (ItemProductListOptionDefinition o in OptionsDefinitions) {
            ItemProductListOptionDefinition copy = new ItemProductListOptionDefinition();
            copy.mName = o.mName;
            // The source id is copied over the -1 default that the new definition starts with.
            copy.mUID = o.mUID ;
            copy.mUserMustEnter = o.mUserMustEnter;
            copy.mValue = o.mValue;
            prod.mOptions.Add(copy);
         }
         foreach (ItemProductListDimensionDefinition d in DimensionsDefinitions) {
            ItemProductListDimensionDefinition copy = new ItemProductListDimensionDefinition();
            copy.mName = d.mName;
            copy.mUID = d.mUID;
            copy.mUserMustEnter = d.mUserMustEnter;
            copy.mValue = d.mValue;
            prod.mDimensions.Add(copy);
         }
         // Keeps this template alive until all of its fields have been read.
         GC.KeepAlive(this);
         return prod;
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
