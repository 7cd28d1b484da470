/*
 * Wraps a native fabrication times table, identified by an integer index, in managed objects that
 * share one base for the id, a lock object and disposal. FabricationTimesTable loads its product
 * list from native code the first time Products is read and keeps it in mProducts.
 * FabricationTimesTableWithBreakpoints instead holds a BreakPointTable, which stays null until
 * SetTable is called. Both derived constructors run the base constructor first, so mNativeId is
 * set before any native lookup uses it.
 */
using System.Collections.Generic;
using Autodesk.Fabrication.Database;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Stores the native index in the inherited mNativeId and owns a lock object; its release hooks
    /// are empty, so disposal does no table-specific cleanup at this level.
    /// </summary>
    public abstract class FabricationTimesTableBase : APIObject
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Lock object for the fabrication table
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal object mLock;

        #endregion //INTERNAL MEMBER VARIABLES

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="nativeFabricationTableIndex">The native fabrication table index for the fabrication table.</param>
        internal FabricationTimesTableBase(int nativeFabricationTableIndex)
        {
            // Stays false if any assignment throws, so the finally block disposes the partly built
            // object before the exception leaves the constructor.
            bool initSuccessful = false;
            try
            {
                this.mNativeId = nativeFabricationTableIndex;
                this.mLock = new object();

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    // Calls APIObject's Dispose directly rather than the override below, so only
                    // the base cleanup runs for a half-built instance.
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
        /// The finalizer passes false, so only the unmanaged release step runs.
        /// </summary>
        ~FabricationTimesTableBase() => Dispose(false);

        protected override void Dispose(bool disposing)
        {
            // Explicit disposal releases managed and then unmanaged resources, and the finally
            // runs base disposal even if a release step throws.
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
                // Finalizer path: releases unmanaged resources only, and still reaches base
                // disposal if that step throws.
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
    /// Times table whose product entries are read from native code on demand and cached in
    /// mProducts.
    /// </summary>
    public class FabricationTimesTable : FabricationTimesTableBase
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Stores the list of products that contain fabrication times associated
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
                // An empty list triggers the load, so if the native table has no products the
                // factory is called again on every read. The factory fills mProducts by ref from
                // mNativeId, with false as its last argument.
                if (mProducts.Count == 0)
                    Autodesk.Fabrication.APIInternal.APIObjectFactory.TranslateNativeToManagedProductEntryObjectCollection(ref mProducts, mNativeId, false);
                var returnValue = mProducts.AsReadOnly();
                // Keeps this wrapper reachable until the read-only view exists, so the finalizer
                // cannot run while the getter still needs the object.
                System.GC.KeepAlive(this);
                return returnValue;
            }
        }

        #endregion

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default Constructor.
        /// </summary>
        internal FabricationTimesTable(int nativeFabricationTableIndex) : base(nativeFabricationTableIndex)
        {
            bool initSuccessful = false;
            try
            {
                // Starts empty so that the first read of Products triggers the native load.
                mProducts = new List<ProductEntry>();

                initSuccessful = true;
            }
            finally
            {
                if (!initSuccessful)
                {
                    // Calls the virtual Dispose, so the base override's release steps run before
                    // APIObject's disposal.
                    Dispose(true);
                }
            }
        }
        #endregion //CONSTRUCTOR/DESTRUCTOR
    }

    /// <summary>
    /// Breakpoint variant: Table is null until SetTable is called, and CurrentSet starts at 1.
    /// </summary>
    public class FabricationTimesTableWithBreakpoints : FabricationTimesTableBase
    {
        #region PUBLIC MEMBER VARIABLES

        /// <summary>
        /// Gets the BreakPointTable for the product row
        /// </summary>
        public BreakPointTable Table => mTable;

        /// <summary>
        /// The current set of the breakpoint table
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
        /// The current set stored in the fabrication breakpoint table
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mCurrentSet;
        #endregion //INTERNAL MEMBER VARIABLES

        #region CONSTRUCTOR/DESTRUCTOR

        /// <summary>
        /// Default Constructor.
        /// </summary>
        internal FabricationTimesTableWithBreakpoints(int nativeFabricationTableIndex) : base(nativeFabricationTableIndex)
        {
            bool initSuccessful = false;
            try
            {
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

        #region PUBLIC MEMBER FUNCTIONS
        /// <summary>
        /// Builds a new fabrication-times BreakPointTable from mNativeId and replaces any earlier
        /// one; it must run before Table returns a value.
        /// </summary>
        public void SetTable()
        {
            mTable = new BreakPointTable(BreakPointTable.BreakpointTableType.FabricationTimes, mNativeId);
        }

        #endregion //PUBLIC MEMBER FUNCTIONS
    }
}
