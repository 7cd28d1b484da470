/*
 * Holds a splitter as a raw SplitterDef pointer together with its managed SplitterInfo, which Info
 * exposes read-only, plus a list of sizes and a thickness. The fields are internal and are not
 * assigned in this class. Releasing unmanaged resources only clears the pointer. An explicit
 * dispose runs both release steps and a finalizer runs only the pointer clearing, and the base
 * Dispose always runs last.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Autodesk.Fabrication
{
    /// <summary>This class provides operations for a Splitter.</summary>
    public class Splitter : APIObject
    {
        #region Variables

        /// <summary>
        /// Raw pointer into native splitter data; release clears it but frees nothing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe SplitterDef* mNativeInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Autodesk.Fabrication.DB.SplitterInfo mInfo;

        /// <summary>
        /// Sizes of this splitter as DB.Size objects, each holding a width, a height and an area.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<Autodesk.Fabrication.DB.Size> mSizes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double mThickness;

        #endregion Variables

        #region Properties

        /// <summary>This read-only property retrieves the content associated with the splitter.</summary>
        /// <returns>DB.SplitterInfo with values of this splitter.</returns>
        public Autodesk.Fabrication.DB.SplitterInfo Info
        {
            // Returns the stored field directly; no native lookup happens here.
            get { return mInfo; }
        }

        #endregion Properties

        #region APIObject members

        private void ReleaseAllResources()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        private void ReleaseNativeResources()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Only drops the pointer, so any later use through this object sees null instead of
            // native memory that may no longer be valid; the memory itself is not freed by this
            // class.
            mNativeInfo = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseAllResources();
                }
                finally
                {
                    // In finally so the base disposal completes even if releasing throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // The finalizer path still clears the pointer, because that step touches no
                    // other managed object.
                    ReleaseNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion APIObject members
    }
}
