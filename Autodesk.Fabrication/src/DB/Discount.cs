using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Autodesk.Fabrication.Exceptions;
using COLORREF = DWORD;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Class defining supplier group discount entry
    /// </summary>
    #region Class Definition
    public class Discount : APIManagedObject
    {
        #region Internal Variables
        /// <summary>
        /// Unique identifier of supplier group.
        /// </summary>
        #region SupplierGroupId
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mNativeSupplierGroupId;
        #endregion
        #region Index
        /// <summary>
        /// This is a position in the supplier group's native discount array, not a stable id, so it
        /// must be updated whenever entries shift.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mNativeIndex;
        #endregion
        #endregion

        #region Constructors
        #region ClassFunctionsForIDispose
        /// <summary>
        /// Frees managed and unmanaged resources.
        /// </summary>
        private void ReleaseResources()
        {
            // Both release steps are empty, because the discount holds only an index and a group
            // id.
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

        #region Discount Constructors
        /// <summary>
        /// Constructor for supplier group discount.
        /// </summary>
        /// <param name="nativeDiscountIndex">index in native array.</param>
        /// <param name="nativeSupplierGroupId">id of supplier group.</param>
        internal Discount(int nativeDiscountIndex, int nativeSupplierGroupId)
        {
            // The constructor only stores integers and allocates nothing native.
            bool initOK = false;
            try
            {
                // The index must lie within the group's discount array, because nothing here
                // checks the range.
                mNativeIndex = nativeDiscountIndex;
                mNativeSupplierGroupId = nativeSupplierGroupId;
                initOK = true;
            }
            finally
            {
                // This branch is unreachable with the present assignments.
                if (!initOK)
                    base.Dispose(true);
            }
        }
        #endregion

        /// <summary>
        /// Update table and index position.
        /// </summary>
        /// <param name="newIndex">new discount index.</param>
        internal void UpdateNativeIndex(int newIndex)
        {
            // The caller must call this after insertions or removals before an earlier index to
            // this wrapper, or the wrapper points at a different discount.
            mNativeIndex = newIndex;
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
                    // Base disposal runs regardless of release errors.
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
                    // The finalizer path also always reaches the base class.
                    base.Dispose(false);
                }
            }
        }
        #endregion
    }
    #endregion
}
