/*
 * Exposes the discounts stored natively under one id as a read-only managed list, loaded the first
 * time it is read while the list is empty.
 */
namespace Autodesk.Fabrication.DB
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Autodesk.Fabrication.APIInternal;

    public class SupplierGroupDiscounts : APIObject
    {
        #region Members
        /// <summary>
        /// Filled only by the Discounts getter.
        /// </summary>
        internal List<Discount> mDiscounts;
        internal Object mLock;
        #endregion

        #region Properties

        public ReadOnlyCollection<Discount> Discounts
        {
            get
            {
                // Looked up by mNativeId, which SupplierGroup sets to its own group id; if the
                // native side yields nothing, the list stays empty and the next read translates
                // again.
                if (mDiscounts.Count == 0)
                    APIObjectFactory.TranslateNativeToManagedDiscountObjectCollection(ref mDiscounts, mNativeId);

                var returnValue = mDiscounts.AsReadOnly();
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

        #region Constructors

        /// <summary>
        /// Stores the id and creates empty storage; no native call happens here.
        /// </summary>
        internal SupplierGroupDiscounts(int nativeDiscountListId)
        {
            var success = false;
            try
            {
                mNativeId = nativeDiscountListId;
                mDiscounts = new List<Discount>();
                mLock  = new Object();

                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }

        }


        #endregion

    }
}
