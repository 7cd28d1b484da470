using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Autodesk.Fabrication.Exceptions;
using Autodesk.Fabrication.Query;
using Autodesk.Fabrication.DB;
using COLORREF = DWORD;


namespace Autodesk.Fabrication
{
    /// <summary>
    /// Class defining airturn
    /// </summary>
    #region Class Definition
    public class Airturn : APIObject
    {
        #region Properties
        /// <summary>
        /// Native airturn data.
        /// </summary>
        #region Info
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe AirturnDef* mNativeInfo;

        /// <summary>
        /// The managed copy of the airturn data is kept separately from mNativeInfo, so Info stays
        /// readable after disposal clears the pointer.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal AirturnInfo mInfo;

        /// <summary>
        /// info structure.
        /// </summary>
        public AirturnInfo Info
        {
            get { return mInfo; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Frees managed and unmanaged resources.
        /// </summary>

        #region Iternal Functions

        private void ReleaseResources()
        {
            // Managed resources go first, so child wrappers are released while the native pointer
            // is still set.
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
        /// Perform application-defined tasks associated with freeing, releasing, or resetting managed resources.
        /// </summary>
        protected override void ReleaseManagedResources() { }

        /// <summary>
        /// Releases the native airturn pointer.
        /// </summary>
        protected unsafe override void ReleaseUnmanagedResources() 
        {
            // Only the pointer is cleared; nothing native is freed here, so the wrapper never owns
            // the airturn memory.
            mNativeInfo = null;
        }
        #endregion

        #region Overridden Functions

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting resources.
        /// </summary>
        /// <param name="disposing"></param>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        protected override void Dispose(bool disposing)
        {
            // True means an explicit Dispose call; false means the finalizer, where other managed
            // objects must not be touched.
            if (disposing)
            {
                try
                {
                    // Free managed resources
                    ReleaseResources();
                }
                finally
                {
                    // The base class always runs in finally, so an exception from ReleaseResources
                    // still marks the object disposed.
                    base.Dispose(true);
                }
            }
            else
            {
                // Free unmanaged objects.
                try
                {
                    // From the finalizer, only the native pointer is cleared.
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
