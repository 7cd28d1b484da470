using System;
using Autodesk.Fabrication.Database;

namespace Autodesk.Fabrication.DB
{
    public abstract partial class PriceListBase : APIObject
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// The native price list group index
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mNativeSupplierGroupId;

        /// <summary>
        /// Lock object for the price list
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal object mLock;

        #endregion //INTERNAL MEMBER VARIABLES

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="nativePriceListId">The native price list id for initialization.</param>
        /// <param name="nativeSupplierGroupId">The native supplier group id for initialization.</param>
        internal PriceListBase(int nativePriceListId, int nativeSupplierGroupId)
        {
            // Dispose is called only if an assignment throws, so a half-built object is released
            // at once.
            bool initSuccessful = false;
            try
            {
                this.mNativeId = nativePriceListId;
                this.mNativeSupplierGroupId = nativeSupplierGroupId;
                // Each price list gets its own lock object, so locking one list does not block
                // another.
                this.mLock = new object();

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    base.Dispose(true);
                }
            }
        }
        #endregion //CONSTRUCTOR/DESTRUCTOR

        #region INTERNAL MEMBER FUNCTIONS

        /// <summary>
        /// Gets the native price list base
        /// </summary>
        internal unsafe ApiDll.PriceList* GetPriceInfo()
        {
            // Resolves the native entry on each call from the supplier info and mNativeId instead
            // of caching a pointer.
            var resultList = ApiDll.getSprRelatedEntry(GetSupplierInfo(), mNativeId, 0);
            GC.KeepAlive(this);
            return resultList;
        }

        /// <summary>
        /// Gets the native supplier group of the price list
        /// </summary>
        internal unsafe ApiDll.SupplierGroup* GetSupplierInfo()
        {
            var supplierGroup = ApiDll.getSupplierGroup(mNativeSupplierGroupId);
            GC.KeepAlive(this);
            return supplierGroup;
        }

        #endregion //INTERNAL MEMBER FUNCTIONS

        #region PROTECTED MEMBER FUNCTIONS

        /// <summary>
        /// Releases managed objects.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Releases unmanaged objects.
        /// </summary>
        protected override void ReleaseUnmanagedResources()
        {
        }

        #endregion //PROTECTED MEMBER FUNCTIONS

        #region DISPOSE FUNCTIONS

        ~PriceListBase() => Dispose(false);

        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose; the finalizer path
            // releases unmanaged ones only.
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                    ReleaseUnmanagedResources();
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
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion //DISPOSE FUNCTIONS
    }
}
