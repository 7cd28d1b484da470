using System.Collections.Generic;
using Autodesk.Fabrication.Database;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// A price list that holds product entries, as opposed to PriceListWithBreakPoints, which holds
    /// a breakpoint grid.
    /// </summary>
    public class PriceList : PriceListBase
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Stores the list of products associated with the price list.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal List<ProductEntry> mProducts;

        #endregion //INTERNAL MEMBER VARIABLES

        #region PUBLIC MEMBER VARIABLES

        /// <summary>
        /// Gets the product entries of the price list.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<ProductEntry> Products
        {
            get
            {
                if (mProducts.Count == 0)
                    Autodesk.Fabrication.APIInternal.APIObjectFactory.TranslateNativeToManagedProductEntryObjectCollection(ref mProducts, this);
                var returnValue = mProducts.AsReadOnly();
                System.GC.KeepAlive(this);
                return returnValue;
            }
        }

        #endregion

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="nativePriceListId">The native price list id to initialize with.</param>
        /// <param name="nativeSupplierGroupId">The native supplier group id to initialzie with.</param>
        internal PriceList(int nativePriceListId, int nativeSupplierGroupId) : base(nativePriceListId, nativeSupplierGroupId)
        {
            bool initSuccessful = false;
            try
            {
                mProducts = new List<ProductEntry>();

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    // Calls this class's Dispose, which runs the full release chain through the
                    // base classes.
                    Dispose(true);
                }
            }
        }
        #endregion //CONSTRUCTOR/DESTRUCTOR
    }

    /// <summary>
    /// A price list whose prices come from one breakpoint grid, not per-product entries.
    /// </summary>
    public class PriceListWithBreakPoints : PriceListBase
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Stores the default set of BreakPoints for the PriceList
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal BreakPointTable mDefaultTable;

        #endregion

        #region PUBLIC MEMBER VARIABLES

        /// <summary>
        /// Gets the BreakPointTable for the product row
        /// </summary>
        public BreakPointTable DefaultTable => mDefaultTable;

        #endregion

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="nativePriceListId">The native price list id to initialize with.</param>
        /// <param name="nativeSupplierGroupId">The native supplier group id to initialzie with.</param>
        internal PriceListWithBreakPoints (int nativePriceListId, int nativeSupplierGroupId) : base(nativePriceListId, nativeSupplierGroupId)
        {
            bool initSuccessful = false;
            try
            {
                // Argument order matters: the supplier group goes in as the primary id and the
                // price list id as the secondary id, which is how BreakPointTable stores a price
                // list.
                mDefaultTable = new BreakPointTable(BreakPointTable.BreakpointTableType.PriceList, mNativeSupplierGroupId, mNativeId);

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    Dispose(true);
                }
            }
        }
        #endregion
    }
}
