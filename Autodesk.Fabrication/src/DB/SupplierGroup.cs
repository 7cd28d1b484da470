/*
 * Represents one native supplier group by its id and exposes its price lists and discounts as
 * managed objects. Price lists are loaded lazily from native data, and each entry is built by
 * CreateManagedPriceList according to its native list type. AncillaryBase.GetPriceList finds a
 * group's entry by id through LocatePriceList.
 */
namespace Autodesk.Fabrication.DB
{
    using System;
    using System.Collections.Generic;
    using Autodesk.Fabrication.APIInternal;

    public partial class SupplierGroup : APIObject
    {
        #region Members
        /// <summary>
        /// Starts empty and is filled on demand by the PriceLists getter.
        /// </summary>
        internal List<PriceListBase> mPriceLists;
        /// <summary>
        /// Built in the constructor with this group's own native id.
        /// </summary>
        internal SupplierGroupDiscounts mSupplierGroupDiscounts;
        internal Object mLock;
        #endregion        

        #region Properties

        public SupplierGroupDiscounts Discounts
        {
            get { return mSupplierGroupDiscounts; }
        }

        /// <summary>
        /// The price lists of the group, each of the form of its native type.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<PriceListBase> PriceLists
        {
            get
            {
                // Filled from native data when empty, through CreateManagedPriceList.
                if (mPriceLists.Count == 0)
                    APIObjectFactory.TranslateNativeToManagedPriceListObjectCollection(ref mPriceLists, this);

                // A count of zero is the only trigger for loading, so a group with no native price
                // lists runs the translation again on every read.
                var returnValue = mPriceLists.AsReadOnly();
                GC.KeepAlive(this);
                return returnValue;
            }
        }


        #endregion

        #region Disposable

        void TidyManagedAndUnmanagedResources()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        void TidyUnmanagedResources()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override void ReleaseUnmanagedResources()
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

        #region Internal Methods
        /// <summary>
        /// Creates the discounts wrapper at once but loads no price lists; they wait for the first
        /// PriceLists read.
        /// </summary>
        internal SupplierGroup(int nativeSupplierGroupId)
        {
            var success = false;
            try
            {
                mNativeId = nativeSupplierGroupId;
                mPriceLists = new List<PriceListBase>();
                mSupplierGroupDiscounts = new SupplierGroupDiscounts(mNativeId);
                mLock = new Object();

                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }

        }

        /// <summary>
        /// Linear search by native id through PriceLists, which may trigger the first load; returns
        /// the first match, or null when none matches.
        /// </summary>
        internal PriceListBase LocatePriceList(int nativePriceListId)
        {
            foreach (PriceListBase pl in PriceLists)
            {
                if (pl.mNativeId == nativePriceListId)
                {
                    GC.KeepAlive(this);
                    return pl;
                }
            }
            GC.KeepAlive(this);
            return null;
        }

        /// <summary>
        /// Type 1 builds a PriceList, type 0 a PriceListWithBreakPoints, and any other value
        /// returns null. The ids are assigned again after construction, so both fields hold the
        /// given values whatever the constructors store.
        /// </summary>
        internal PriceListBase CreateManagedPriceList(int nativePriceListId, int nativeSupplierGroupId, int type)
        {
            PriceListBase newPriceList = null;

            if (1 == type)
            {
                newPriceList = new PriceList(nativePriceListId, nativeSupplierGroupId);
            }
            if (0 == type)
            {
                newPriceList = new PriceListWithBreakPoints(nativePriceListId, nativeSupplierGroupId);
            }

            if (newPriceList != null)
            {
                newPriceList.mNativeId = nativePriceListId; 
                newPriceList.mNativeSupplierGroupId = nativeSupplierGroupId;
            }

            return newPriceList;
        }

        #endregion

    }
}
