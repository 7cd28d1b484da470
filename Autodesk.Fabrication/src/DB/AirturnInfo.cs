/*
 * Wraps a native airturn record, identified by an integer id, and exposes it through the DBEntry
 * base. GetInfo gives the base class a pointer that NativeMethods looks up again on every call.
 * The None property builds one shared placeholder with id 0, flagged as none, the first time it is
 * read. Disposal has two paths: an explicit dispose releases managed and then unmanaged resources,
 * a finalizer pass releases only unmanaged ones, and the base Dispose runs last in both.
 */
using System.Diagnostics;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// This class provides properties of an airturn.</summary>
    public partial class AirturnInfo : DBEntry
    {
        #region Variables

        /// <summary>
        /// Placeholder returned by None; it is created on first access under the lock and never
        /// reset here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static AirturnInfo mNone;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets an instance of a default AirturnInfo.</summary>
        public static new AirturnInfo None
        {
            get
            {
                // The null check and the creation happen under one lock, so threads that hit the
                // first access together all get the same instance.
                lock (mNoneLock)
                {
                    if (mNone == null)
                    {
                        mNone = new AirturnInfo(0);
                        mNone.mNativeId = 0;
                        // The flag lets callers tell the placeholder apart from a real record,
                        // even though both are built the same way.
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
            // Gives the base class the airturn record as a generic entry pointer; nothing is
            // cached, so each call goes back to native code.
            return (DbEntry*)GetAirturnInfo();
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
                    // base.Dispose sits in finally so the base cleans up its own state even if a
                    // release method throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path other managed objects may already be collected, so only
                // the unmanaged release runs.
                try
                {
                    ReleaseNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion APIManagedObject members

        internal unsafe AirturnDef* GetAirturnInfo()
        {
            AirturnDef* info = NativeMethods.GetAirturnInfo(mNativeId);
            // Keeps this object reachable until the native lookup returns, so a finalizer cannot
            // dispose it while mNativeId is in use.
            System.GC.KeepAlive(this);
            return info;
        }

        #region Constructors

        internal AirturnInfo(int nativeAirturnId)
            : base(nativeAirturnId)
        {
            // The flag is set only after the body completes, so the finally block disposes the
            // base only if the body threw.
            bool success = false;
            try
            {
                mIsNone = false;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        #endregion Constructors
    }
}
