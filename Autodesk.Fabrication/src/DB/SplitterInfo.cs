/*
 * Wraps a native splitter record, identified by an integer id, for the DBEntry base. GetInfo
 * passes the base a SplitterDef pointer that NativeMethods looks up again on every call. None
 * lazily creates one shared placeholder with id 0 and marks it as none. Disposal releases managed
 * and unmanaged resources on an explicit dispose and only unmanaged ones from a finalizer, with
 * the base Dispose run last.
 */
using System.Diagnostics;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// This class provides properties of a splitter. </summary>
    public partial class SplitterInfo : DBEntry
    {
        #region Variables

        /// <summary>
        /// Placeholder returned by None; it is created on first access and never reset here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static SplitterInfo mNone;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets an instance of a default SplitterInfo.</summary>
        public static new SplitterInfo None
        {
            get
            {
                // The check and the creation run under one lock, so concurrent first readers all
                // receive the same instance.
                lock (mNoneLock)
                {
                    if (mNone == null)
                    {
                        mNone = new SplitterInfo(0);
                        mNone.mNativeId = 0;
                        // Marks the placeholder so it can be told apart from a real record.
                        mNone.mIsNone = true;
                    }
                    return mNone;
                }
            }
        }
        #endregion Properties

        #region APIManagedObject members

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
        }

        protected override unsafe DbEntry* GetInfo()
        {
            // Returns the splitter record as a generic entry pointer for the base class; a fresh
            // lookup happens on every call.
            return (DbEntry*)GetSplitterInfo();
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
                    // In finally so the base cleanup runs even if releasing throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path: only the unmanaged release, since other managed objects may
                    // already be collected.
                    ReleaseNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion APIManagedObject members

        internal unsafe SplitterDef* GetSplitterInfo()
        {
            SplitterDef* info = NativeMethods.GetSplitterInfo(mNativeId);
            // Keeps this object alive until the native lookup has used mNativeId, so a finalizer
            // cannot run in the middle of it.
            System.GC.KeepAlive(this);
            return info;
        }

        #region Constructors

        /// <summary>
        /// Passes the id straight to the base and sets no fields of its own.
        /// </summary>
        internal SplitterInfo(int nativeSplitterId)
            : base(nativeSplitterId)
        {
        }

        #endregion Constructors
    }
}
