using System;
using System.Diagnostics;
using Autodesk.Fabrication.Native;
using Autodesk.Fabrication.DB;

using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// Represents a Damper based on a DamperDef.
    /// </summary>
    public class Damper : APIObject
    {
        /// <summary>
        /// Pointer to complete Damper struct
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe DamperDef* mNativeInfo;

        /// <summary>
        /// Damper catalog information for this damper
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DamperInfo mInfo;

        /// <summary>
        /// Returns true if the Damper Type is used.  This indicates that the Damper
        /// is linked in some way to damper.
        /// </summary>
        public unsafe bool IsUsed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any positive native usage count means the damper is used; zero or a negative
                // count means it is not.
                bool value = (NativeDamper.getWasUsed(mNativeInfo) > 0);
                // Keeps the wrapper alive until the native read has returned.
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// Damper info for this particular damper
        /// </summary>
        public DamperInfo Info
        {
            get
            {
                // May return the shared DamperInfo.None placeholder rather than a real catalog
                // entry.
                return mInfo;
            }
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Clears the borrowed pointer; the native damper is not freed here.
            mNativeInfo = null;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Managed release is skipped during finalization because other managed objects may
            // already be gone.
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
    }
}
