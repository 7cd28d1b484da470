/*
 * Pairs a dimension name and numeric value with a pointer to the native PatternDim they belong to.
 * Name is public, while the value is reachable here only through the internal InternalValue;
 * ItemComboDimensionValueEntry exposes the same field publicly. Disposal sets the pointer field to
 * null without calling native code, so this object never frees the native dimension.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Autodesk.Fabrication
{
    using ApiDll = Autodesk.Fabrication.Database.ApiDll;
    

    public class ItemComboDimensionEntry : APIObject
    {
        #region INTERNAL MEMBER VARIABLES
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string mName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double mValue;

        /// <summary>
        /// Pointer passed in by the constructor; ReleaseUnmanagedResources sets it to null, so it
        /// is null after disposal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe ApiDll.PatternDim* mNativeInfo;
        #endregion
        #region PUBLIC PROPERTIES.
        public string Name => mName;

        #endregion

        #region CONSTUCTOR/DESTRUCTOR
        /// <summary>
        /// Default constructor
        /// </summary>
        internal unsafe ItemComboDimensionEntry(string name, double value, ApiDll.PatternDim* nativeDimension)
        {
            // Remains false only if an assignment throws; the finally block then runs base
            // disposal on the partial object.
            bool initSuccessful = false;
            try
            {
                mName = name;
                mValue = value;
                mNativeInfo = nativeDimension;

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

        #region INTERNAL PROPERTIES
        /// <summary>
        /// Internal read of mValue, the same field that ItemComboDimensionValueEntry.Value returns.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double InternalValue => mValue;
        #endregion

        #region DISPOSE FUNCTIONS

        //Create a finalizer in case the user forgets to dispose of this class
        ~ItemComboDimensionEntry() => Dispose(false);

        /// <summary>
        /// Explicit disposal releases managed and then unmanaged resources; the finalizer path
        /// releases unmanaged ones only. In both cases base disposal runs in finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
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
            // Only drops the reference; no native memory is released here.
            this.mNativeInfo = null;
        }

        #endregion
    }
}
