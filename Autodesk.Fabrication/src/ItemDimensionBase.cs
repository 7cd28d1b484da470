using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Autodesk.Fabrication
{
    using ApiDll = Autodesk.Fabrication.Database.ApiDll;
    
    public abstract partial class ItemDimensionBase : APIObject
    {
        #region INTERNAL MEMBER VARIABLES

        /// <summary>
        /// Borrowed native pointers; the wrapper clears its reference on release but never frees
        /// the memory.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe ApiDll.PatternDim* mNativeInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe ApiDll.ItemStruct* mNativeItem;
        #endregion

        #region PUBLIC MEMBER VARIABLES
        /// <summary>
        /// Determines whether or not the dimension is locked.  A locked dimension
        /// is displayed with a special UI and indicates the dimension is the same for
        /// all assets assigned to the industry item.
        /// </summary>
        public unsafe bool IsLocked
        {
            get
            {
                // The native call returns an integer flag; any non-zero value means true. The same
                // conversion is used by the other flags below.
                bool returnValue = ApiDll.getPatternDimLocked(mNativeInfo) != 0;
                // Keeps this wrapper alive until the native call returns, so the finalizer cannot
                // clear mNativeInfo while the call is still using it.
                GC.KeepAlive(this);
                return returnValue;
            }
        }

        /// <summary>
        /// Determines if the dimension is used to size the industry item.
        /// </summary>
        public unsafe bool IsFixed
        {
            get
            {
                bool returnValue = ApiDll.getPatternDimFixed(mNativeInfo) != 0;
                GC.KeepAlive(this);
                return returnValue;
            }
        }
        /// <summary>
        /// An item is input if the Value of the dimension can be changed directly, and
        /// output when the value is computed.  An input dim can only be used in equations/tables
        /// wherease an output dimension can also be targeted to a segment or graph location.
        /// </summary>
        public unsafe bool IsInput
        {
            get
            {
                bool returnValue = ApiDll.getPatternDimInput(mNativeInfo) != 0;
                GC.KeepAlive(this);
                return returnValue;
            }
        }

        /// <summary>
        /// Indicates if the dimension value is computed or not.  Normally this value
        /// is true if the dimension has an Equation or a table (or if it has Size_Root == true).
        /// </summary>
        public unsafe bool IsDependent
        {
            get
            {
                bool returnValue = ApiDll.getPatternDimDependent(mNativeInfo) != 0;
                GC.KeepAlive(this);
                return returnValue;
            }
        }

        /// <summary>
        /// Identifies if the user has associated a calculation with the dimension.
        /// A calculation could be either a table or an equation.
        /// </summary>
        public unsafe bool HasCalculation
        {
            get
            {
                bool returnValue = ApiDll.getPatternDimCalculation(mNativeInfo) != 0;
                GC.KeepAlive(this);
                return returnValue;

            }
        }


        #endregion

        #region CONSTRUCTOR/DESTRUCTOR
        /// <summary>
        /// Default constructor
        /// </summary>
        internal unsafe ItemDimensionBase(ApiDll.PatternDim* nativeItemDimension, ApiDll.ItemStruct* nativeItem)
        {
            bool initSuccessful = false;
            try
            {
                mNativeInfo = nativeItemDimension;
                mNativeItem = nativeItem;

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

        #endregion

        #region DISPOSE FUCNTIONS

        //Create a finalizer in case the user forgets to dispose of this class
        ~ItemDimensionBase() => Dispose(false);

        protected override void Dispose(bool disposing)
        {
            // Explicit Dispose releases managed and unmanaged resources; the finalizer releases
            // unmanaged ones only.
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

        protected override void ReleaseManagedResources()
        {
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Only the pointer is cleared, so later property reads pass null to the native calls;
            // mNativeItem is left as it is.
            this.mNativeInfo = null;
        }
        #endregion

        #region INTERNAL MEMBER VARIABLES
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe bool IsLinear
        {
            get
            {
                // Non-zero from the native call means linear.
                bool returnValue = ApiDll.getPatternDimLinear(mNativeInfo) != 0;
                GC.KeepAlive(this);
                return returnValue;
            }
        }
        #endregion
    }
}
