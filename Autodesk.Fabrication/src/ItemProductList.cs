/*
 * Manages an item's product list on the managed side: a link to the parent item, a cached native
 * list pointer, data rows and one data template. SetParentItem and ClearParentItem attach and
 * detach the list, and they flip mIsNew. mIsNew decides whether GetCatLibListExistingOrCopy copies
 * the native list and whether UpdateCatLibList writes a list back to the item. AddDataTemplate
 * binds a template to the list and replays the template's stored values through its setters.
 */
using System;
using System.Collections.Generic;
using Autodesk.Fabrication.APIInternal;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication
{
    public partial class ItemProductList : APIObject
    {
        /// <summary>
        /// Null after ClearParentItem; while it is set and mIsNew is false, UpdateCatLibList writes
        /// to this item's native data.
        /// </summary>
        internal Item mParentItem;
        /// <summary>
        /// Cached native list; reset to null whenever the parent changes, and replaced by any
        /// non-null list passed to UpdateCatLibList.
        /// </summary>
        internal unsafe CatLibList* mNativeProductList;
        internal List<ItemProductListDataRow> mRows;   //list of data row objects
        /// <summary>
        /// False while attached to an item and true after ClearParentItem.
        /// </summary>
        internal bool mIsNew;
        internal ItemProductListDataTemplate mDataTemplate;  //the product list data template, which defines what kind of data rows the item product list holds

        //This constructor for use with an existing Item
        internal unsafe ItemProductList(Item nativeParentItem)
        {
            var success = false;
            try
            {
                mNativeProductList = null;
                mParentItem = nativeParentItem;
                mIsNew = false;
                mRows = new List<ItemProductListDataRow>();
                // Starts with an empty template rather than null, so for lists built here
                // HasDataTemplate is true and AddDataTemplate reports that a template is already
                // assigned.
                mDataTemplate = new ItemProductListDataTemplate(this, new List<ItemProductListDimensionDefinition>() , new List<ItemProductListOptionDefinition>());

                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        public bool HasDataTemplate => mDataTemplate != null;

        public ItemProductListDataTemplate Template
        {
            get { return mDataTemplate; }
        }

        /// <summary>
        /// Adds a data template to an existing item product list.  A product list may only have one data template.  
        /// </summary>
        /// <param name="dataTemplate">A data template that defines the structure of the item product list</param>
        /// <returns>A ResutlStatus of Succeeded or Failed, with message indicating status.</returns>
        public ItemOperationResult AddDataTemplate(ItemProductListDataTemplate dataTemplate)
        {
            // The status starts as Failed, so only the successful branch changes it; both failure
            // branches set only a message.
            var opResult = new ItemOperationResult();
            opResult.mStatus = ResultStatus.Failed;

            if (dataTemplate != null)
            {
                if (mDataTemplate == null)
                {
                    // The template is pointed back at this list before its stored values are
                    // replayed.
                    dataTemplate.mProductList = this;
                    mDataTemplate = dataTemplate;

                    // Each mUse flag marks a value the template holds; only flagged values are
                    // passed to their setters, and unflagged ones are not written.
                    if (dataTemplate.mUseAlias) dataTemplate.SetAlias(dataTemplate.mAlias);
                    if (dataTemplate.mUseArea) dataTemplate.SetArea(dataTemplate.mArea);

                    if (dataTemplate.mUseWeight)
                    {
                        double? weight = dataTemplate.mWeight;
                        dataTemplate.SetWeight(weight);
                    }

                    if (dataTemplate.mUseCADBlockName) dataTemplate.SetCadBlockName(dataTemplate.mCADBlockName);
                    if (dataTemplate.mUseOrderNumber) dataTemplate.SetOrderNumber(dataTemplate.mOrderNumber);
                    if (dataTemplate.mUseDatabaseId) dataTemplate.SetDatabaseId(dataTemplate.mDatabaseId);

                    if (dataTemplate.mUseBoughtOut)
                    {
                        bool? boughtOut = dataTemplate.mBoughtOut;
                        dataTemplate.SetBoughtOut(boughtOut);
                    }

                    if (dataTemplate.mUseFlow)
                    {
                        double? maximumFlow = dataTemplate.mMaximumFlow;
                        double? minimumFlow = dataTemplate.mMinimumFlow;

                        // Minimum and maximum flow go in one call, minimum first.
                        dataTemplate.SetFlow(minimumFlow, maximumFlow);
                    }

                    if (dataTemplate.DimensionsDefinitions != null)
                    {
                        foreach (var dimensionDefinition in dataTemplate.DimensionsDefinitions)
                        {
                            // Each definition the template already lists is added again with a
                            // value of 0.0.
                            dataTemplate.AddDimensionDefinition(dimensionDefinition, 0.0);
                        }
                    }

                    if (dataTemplate.OptionsDefinitions != null)
                    {
                        foreach (var optionDefinition in dataTemplate.OptionsDefinitions)
                        {
                            dataTemplate.AddOptionDefinition(optionDefinition, 0.0);
                        }
                    }

                    opResult.mMessage = "The Data Template was successfully added to the ItemProductList";
                    opResult.mStatus = ResultStatus.Succeeded;
                }
                else
                {
                    opResult.mMessage = "The ItemProductList already has a Data Template assigned";
                }
            }
            else
            {
                opResult.mMessage = "The Data Template cannot be null";
            }
            
            GC.KeepAlive(this);
            return opResult;
        }

        #region Disposable

        private void TidyManagedAndUnmanagedResources()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        private void TidyUnmanagedResources()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseManagedResources()
        {
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    TidyManagedAndUnmanagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    TidyUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion

        /// <summary>
        /// Detaches from the item: later UpdateCatLibList calls only cache the list and return
        /// false, and GetCatLibListExistingOrCopy copies only when asked to.
        /// </summary>
        internal unsafe void ClearParentItem()
        {
            mNativeProductList = null;
            mParentItem = null;
            mIsNew = true;
        }

        /// <summary>
        /// Attaches to an item and drops the cached native list; with mIsNew false,
        /// GetCatLibListExistingOrCopy always copies and UpdateCatLibList writes to the item.
        /// </summary>
        internal unsafe void SetParentItem(Item item)
        {
            mNativeProductList = null;
            mParentItem = item;
            mIsNew = false;
        }

        /// <summary>
        /// Returns the native list from GetCatLibListInfo, copied through CopyCatLibList when the
        /// list is attached or ensureCopy is true. For example, a detached list with ensureCopy
        /// false returns the same pointer, while an attached one returns a copy; a null result
        /// stays null and is never copied.
        /// </summary>
        internal unsafe CatLibList* GetCatLibListExistingOrCopy(bool ensureCopy)
        {
            var catLibListInfo = GetCatLibListInfo();
            if (catLibListInfo != null && (!mIsNew || ensureCopy))
                catLibListInfo = InteropWrapper.CopyCatLibList(catLibListInfo, 0, 0);
            GC.KeepAlive(this);
            return catLibListInfo;
        }

        /// <summary>
        /// Returns true only when the list was written to an attached item whose native info is
        /// non-null. In every case a non-null pCatLibList becomes the cached list, so a detached
        /// list still keeps it; a null argument leaves the cache unchanged.
        /// </summary>
        internal unsafe bool UpdateCatLibList(CatLibList* pCatLibList)
        {
            var success = false;
            if (!mIsNew && mParentItem != null)
            {
                var nativeItem = mParentItem.mNativeInfo;
                if (nativeItem != null)
                {
                    InteropWrapper.SetItemCatLibList(nativeItem, pCatLibList, 0);
                    success = true;
                }
            }

            if (pCatLibList != null)
                mNativeProductList = pCatLibList;
            return success;
        }
    }
}
