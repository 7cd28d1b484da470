/*
 * Holds a stiffener as a raw StiffenerDef pointer together with its managed StiffenerInfo, which
 * Info exposes read-only. Neither field is assigned in this class. Release only clears the
 * pointer. An explicit dispose runs both release steps, a finalizer runs only the unmanaged one,
 * and the base Dispose always runs last.
 */
using System.Diagnostics;

namespace Autodesk.Fabrication
{
    /// <summary>This class provides operations for a Stiffener.</summary>
    public class Stiffener : APIObject
    {
        #region Variables

        /// <summary>
        /// Raw pointer into native stiffener data; release clears it but frees nothing.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe StiffenerDef* mNativeInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Autodesk.Fabrication.DB.StiffenerInfo mInfo;

        #endregion Variables

        #region Properties

        /// <summary>This read-only property retrieves the content associated with the stiffener.</summary>
        /// <returns>DB.StiffenerInfo with values of this stiffener.</returns>
        public Autodesk.Fabrication.DB.StiffenerInfo Info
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
            // Only drops the pointer so it cannot be used after release; the native memory is not
            // freed by this class.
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
                    // Clearing the pointer touches no other managed object, so it is safe to run
                    // from a finalizer as well.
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
