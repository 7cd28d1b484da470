using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.DB;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// Represents a seam.
    /// </summary>
    /// <remarks>To examine seams applied to a part, use SeamCollection</remarks>
    /// <seealso cref="SeamCollection"/>
    /// <seealso cref="SeamCatalog"/>
    /// <seealso cref="SeamInfo"/>
    public class Seam : APIObject
    {
        /// <summary>
        /// Pointer to complete Seam struct
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe SeamDef* mNativeInfo;

        /// <summary>
        /// Seam catalog information for this seam
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal SeamInfo mSeamInfo;

        /// <summary>
        /// Seam Catalog information about this seam
        /// </summary>
        public SeamInfo Info {
            // Returns the catalog info reference held by the seam; it may be the shared None
            // instance.
            get {
                return mSeamInfo;
            }
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Drops the borrowed native seam pointer without freeing it, because the seam does not
            // own that memory.
            mNativeInfo = null;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On finalization only the unmanaged pointer is cleared, since managed references may
            // already be collected.
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    // The base dispose always runs, even if releasing resources throws.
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
    }
}
