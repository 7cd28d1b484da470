/*
 * Wraps a native installation times table, identified by an integer id, in the same structure as
 * the fabrication times wrappers. InstallationTimesTable loads its product entries from native
 * code on first read and caches them. InstallationTimesTableWithBreakpoints builds its
 * BreakPointTable inside the constructor, so Table is set as soon as construction succeeds. Both
 * derived constructors rely on the base constructor having stored mNativeId first.
 */
using System.Collections.Generic;
using Autodesk.Fabrication.Database;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{ 
    /// <summary>
    /// Holds the native id in the inherited mNativeId plus a lock object; both release hooks are
    /// empty.
    /// </summary>
    public abstract class InstallationTimesTableBase : APIObject
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Lock object for the installation table
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal object mLock;

        #endregion //INTERNAL MEMBER VARIABLES

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default constructor.
        /// </summary>
        internal InstallationTimesTableBase(int nativeTimesTableId)
        {
            // Remains false only if an assignment throws; the finally then disposes the partial
            // object and the exception propagates.
            bool initSuccessful = false;
            try
            {
                mNativeId = nativeTimesTableId;
                this.mLock = new object();

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    // Goes straight to APIObject's Dispose, skipping this class's override.
                    base.Dispose(true);
                }
            }
        }
        #endregion //CONSTRUCTOR/DESTRUCTOR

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

        /// <summary>
        /// The finalizer path, which releases unmanaged resources only.
        /// </summary>
        ~InstallationTimesTableBase() => Dispose(false);

        protected override void Dispose(bool disposing)
        {
            // On explicit dispose, managed and then unmanaged resources are released, and base
            // disposal runs in finally whatever happens.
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

    /// <summary>
    /// Installation times table that caches its product entries after the first native load.
    /// </summary>
    public class InstallationTimesTable : InstallationTimesTableBase
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Stores the list of products associated with the installation table.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal List<ProductEntry> mProducts;

        #endregion //INTERNAL MEMBER VARIABLES

        #region PUBLIC MEMBER VARIABLES

        /// <summary>
        /// Gets the product entries of the times table.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<ProductEntry> Products
        {
            get
            {
                // Loads only while the list is empty, so an empty native result means a new
                // factory call on each read. Here the last argument is true, whereas the
                // fabrication times table passes false.
                if (mProducts.Count == 0)
                    Autodesk.Fabrication.APIInternal.APIObjectFactory.TranslateNativeToManagedProductEntryObjectCollection(ref mProducts, mNativeId, true);
                var returnValue = mProducts.AsReadOnly();
                // Keeps the object alive until the read-only wrapper has been created.
                System.GC.KeepAlive(this);
                return returnValue;
            }
        }

        #endregion

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default Constructor.
        /// </summary>
        internal InstallationTimesTable(int nativeInstallationTableId) : base (nativeInstallationTableId)
        {
            bool initSuccessful = false;
            try
            {
                // Starts empty, which is what makes the first Products read fetch from native
                // code.
                mProducts = new List<ProductEntry>();

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    // Calls the virtual Dispose, so InstallationTimesTableBase's override runs
                    // before APIObject's.
                    Dispose(true);
                }
            }
        }
        #endregion //CONSTRUCTOR/DESTRUCTOR
    }

    /// <summary>
    /// Breakpoint variant whose table is created during construction and whose current set starts
    /// at 1.
    /// </summary>
    public class InstallationTimesTableWithBreakpoints : InstallationTimesTableBase
    {
        #region PUBLIC MEMBER VARIABLES

        /// <summary>
        /// Gets the BreakPointTable for the product row
        /// </summary>
        public BreakPointTable Table => mTable;

        /// <summary>
        /// The current set in the breakpoint table
        /// </summary>
        public int CurrentSet => mCurrentSet;
        #endregion

        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Stores the rows of product specific breakpoint tables
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal BreakPointTable mTable;

        /// <summary>
        /// The current set stored in the installation breakpoint table
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mCurrentSet;
        #endregion //INTERNAL MEMBER VARIABLES

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default Constructor.
        /// </summary>
        internal InstallationTimesTableWithBreakpoints(int nativeInstallationTableId) : base(nativeInstallationTableId)
        {
            bool initSuccessful = false;
            try
            {
                // Uses mNativeId, which the base constructor has already set. If this throws,
                // initSuccessful stays false and the object is disposed.
                mTable = new BreakPointTable(BreakPointTable.BreakpointTableType.InstallationTimes, mNativeId);
                mCurrentSet = 1;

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
        #endregion //CONSTRUCTOR/DESTRUCTOR
    }
}
