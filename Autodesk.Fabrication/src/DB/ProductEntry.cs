using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Autodesk.Fabrication.Exceptions;
using Autodesk.Fabrication.APIInternal;
using COLORREF = DWORD;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Class defining product entry.
    /// </summary>
    #region Class Definition
    public partial class ProductEntry : APIManagedObject
    {
        #region Properties
        #region Status
        /// <summary>
        /// Is this product entry enabled or disabled?
        /// </summary>
        public unsafe ProductEntryStatus Status
        {
            get
            {
                // The native entry is looked up afresh on every access, because only ids and an
                // index are stored.
                ProductEntryStatus status = (ProductEntryStatus)(*NativeMethods.APIProductEntryGetStatus(GetProductEntry(), 0));
                // The wrapper stays alive until the pointer read completes.
                GC.KeepAlive(this);
                return status;
            }
            set
            {
                // A write is silently ignored if the database is read-only or if the value is not
                // a defined ProductEntryStatus, such as (ProductEntryStatus)99.
                if (Database.CanEditDB && Enum.IsDefined(typeof(ProductEntryStatus), value))
                    *NativeMethods.APIProductEntryGetStatus(GetProductEntry(), 0) = (int)value;
            }
        }
        #endregion
        #region Value
        /// <summary>
        /// Product entry cost.
        /// </summary>
        public unsafe double Value
        {
            get
            {
                // The cost is read through the entry's monetary amount each time.
                double value = NativeMethods.APIMonetaryAmountGetValue(NativeMethods.APIProductEntryGetMonetaryAmount(GetProductEntry(), 0));
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                // The write is silently dropped when the database cannot be edited.
                if (Database.CanEditDB)
                    NativeMethods.APIMonetaryAmountSetValue(NativeMethods.APIProductEntryGetMonetaryAmount(GetProductEntry(), 0), value);
            }
        }
        #endregion
        #region Date
        /// <summary>
        /// Product entry date.
        /// </summary>
        public unsafe DateTime? Date
        {
            // There is a setter only; null marks the native date invalid instead of storing a
            // value.
            set
            {
                if (Database.CanEditDB)
                {
                    // The entry is fetched once and reused for all three parts.
                    global::ProductEntry* Entry = GetProductEntry();
                    // For null the date is marked invalid and the method returns before any part
                    // is written.
                    if (!value.HasValue)
                    {
                        NativeMethods.APIDateSetInvalid(NativeMethods.APIProductEntryGetDate(Entry, 0));
                        return;
                    }
                    
                    // The year, month and day are written as three separate calls, so a failure
                    // partway leaves a mixed date.
                    NativeMethods.APIDateSetYear(NativeMethods.APIProductEntryGetDate(Entry, 0), value.Value.Year);
                    NativeMethods.APIDateSetMonth(NativeMethods.APIProductEntryGetDate(Entry, 0), value.Value.Month);
                    NativeMethods.APIDateSetDay(NativeMethods.APIProductEntryGetDate(Entry, 0), value.Value.Day);
                }
            }
        }
        #endregion
        #region CostedByLength
        /// <summary>
        /// Status of whether this product entry is costed by length or amount.
        /// </summary>
        public unsafe bool CostedByLength
        {
            get
            {
                // A non-zero native flag means costed by length; zero means costed by amount.
                bool isCostedByLength = Convert.ToBoolean(*NativeMethods.APIProductEntryGetCostedByLength(GetProductEntry(), 0));
                GC.KeepAlive(this);
                return isCostedByLength;
            }
            set
            {
                // The bool is stored as 1 or 0.
                if (Database.CanEditDB)
                    *NativeMethods.APIProductEntryGetCostedByLength(GetProductEntry(), 0) = Convert.ToInt32(value);
            }
        }
        #endregion
        #region DiscountCode
        /// <summary>
        /// User defined discount code for this product entry.
        /// </summary>
        public unsafe string DiscountCode
        {
            get
            {
                // The native wide string is copied into a new managed string.
                string discountCode = new String(NativeMethods.StdWStringPtrGetData(NativeMethods.APIProductEntryGetDiscountCode(GetProductEntry(), 0)));
                // This keeps the wrapper alive through the copy.
                GC.KeepAlive(this);
                return discountCode;
            }
            set
            {
                // An empty, null or whitespace-only code releases the native string instead of
                // storing blanks, so "  " clears the code.
                if (Database.CanEditDB)
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        // no discount code
                        NativeMethods.StdWStringPtrRelease(NativeMethods.APIProductEntryGetDiscountCode(GetProductEntry(), 0));
                    }
                    else
                    {
                        // The managed text is marshalled to a native string before it is stored.
                        NativeString nativeDiscountCode = new NativeString(value);
                        NativeMethods.StdWStringPtrSetData(NativeMethods.APIProductEntryGetDiscountCode(GetProductEntry(), 0), nativeDiscountCode.String);
                    }
            }
        }
        #endregion
        #region Internal Variables
        /// <summary>
        /// Unique identifier of supplier group.
        /// </summary>
        #region SupplierGroupId
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mSupplierGroupId;
        #endregion

        /// <summary>
        /// Unique identifier of price list.
        /// </summary>
        #region PriceListId
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mPriceListId;
        #endregion

        /// <summary>
        /// index of product entry in parent container.
        /// </summary>
        #region EntryIndex
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mEntryIndex;
        #endregion

        /// <summary>
        /// Unique identifier of times table.
        /// </summary>
        #region TimesTableId
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mTimesTableId;
        #endregion

        /// <summary>
        /// Flag to determine associated type (times table vs price list).
        /// </summary>
        #region IsInstallTable
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mIsInstallTable;
        #endregion
        
        /// <summary>
        /// Flag to determine associated table (times table vs price list).
        /// </summary>
        #region IsPriceList
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mIsPriceList;
        #endregion
        #endregion
        #endregion

        #region Constructors
        #region ClassFunctionsForIDispose
        /// <summary>
        /// Frees managed and unmanaged resources.
        /// </summary>
        private void ReleaseResources()
        {
            // Both release steps are empty here; only ids and an index are held.
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Frees unmanaged resources only.
        /// </summary>
        private void ReleaseNativeResources()
        {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// This is a Dispose method supporting function that is enables the option to dispose of any child classes.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// This is a Dispose method supporting function for unmanaged native resources.
        /// Do not get or set properties after calling this method.
        /// </summary>
        protected override void ReleaseUnmanagedResources()
        {
        }
        #endregion

        #region ProductEntry Constructors
        /// <summary>
        /// Constructor for product entry for times table.
        /// </summary>
        /// <param name="TimesTableId">Id of times table.</param>
        /// <param name="EntryIndex">Index of product entry.</param>
        /// <param name="IsInstallTable">Whether the times table is an installation table.</param>
        internal ProductEntry(int TimesTableId, int EntryIndex, bool IsInstallTable)
        {
            // This constructor is for the times-table form; the supplier group and price list ids
            // stay 0.
            bool initOK = false;
            try
            {
                mTimesTableId = TimesTableId;
                mEntryIndex = EntryIndex;
                mIsInstallTable = IsInstallTable;
                // This flag tells which id set GetProductEntry should use to find the native
                // entry.
                mIsPriceList = false;
                initOK = true;
            }
            finally
            {
                if (!initOK)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Constructor for product entry for price list.
        /// </summary>
        /// <param name="SupplierGroupId">Id of supplier group.</param>
        /// <param name="PriceListId">Id of price list.</param>
        /// <param name="EntryIndex">Index of product entry.</param>
        internal ProductEntry(int SupplierGroupId, int PriceListId, int EntryIndex)
        {
            // This constructor is for the price-list form; mTimesTableId stays 0 and
            // mIsInstallTable stays false.
            bool initOK = false;
            try
            {
                mSupplierGroupId = SupplierGroupId;
                mPriceListId = PriceListId;
                mEntryIndex = EntryIndex;
                // This marks the entry as price-list based.
                mIsPriceList = true;
                initOK = true;
            }
            finally
            {
                if (!initOK)
                    base.Dispose(true);
            }
        }
        #endregion

        /// <summary>
        /// Gets the native product entry, of the price list or of the times table.
        /// </summary>
        internal unsafe global::ProductEntry* GetProductEntry()
        {
            global::ProductEntry* Entry = mIsPriceList
                ? NativeMethods.APIPriceListGetProductEntry(mSupplierGroupId, mPriceListId, mEntryIndex)
                : NativeMethods.APITimesTableGetProductEntry(mTimesTableId, mEntryIndex, mIsInstallTable ? 1 : 0);
            GC.KeepAlive(this);
            return Entry;
        }

        /// <summary>
        /// Sets the product entry date to the given day, month and year values, which need not form a valid date.
        /// </summary>
        /// <param name="days">The date DD value.</param>
        /// <param name="months">The date MM value.</param>
        /// <param name="years">The date YY value.</param>
        internal unsafe void setInvalidDate(int days, int months, int years)
        {
            // Unlike the Date setter, this does not check CanEditDB and does not validate the
            // values, so, for example, day 31 with month 2 is stored as given.
            global::ProductEntry* Entry = GetProductEntry();
            NativeMethods.APIDateSetYear(NativeMethods.APIProductEntryGetDate(Entry, 0), years);
            NativeMethods.APIDateSetMonth(NativeMethods.APIProductEntryGetDate(Entry, 0), months);
            NativeMethods.APIDateSetDay(NativeMethods.APIProductEntryGetDate(Entry, 0), days);
        }

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting resources.
        /// </summary>
        /// <param name="disposing"></param>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Free managed resources
                    ReleaseResources();
                }
                finally
                {
                    // The base dispose always runs last.
                    base.Dispose(true);
                }
            }
            else
            {
                // Free unmanaged objects.
                try
                {
                    ReleaseNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion
}
