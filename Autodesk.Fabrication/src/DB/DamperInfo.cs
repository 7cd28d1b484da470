using System;
using System.Diagnostics;
using Autodesk.Fabrication.Native;


using System.Runtime.InteropServices;
using System.Threading;


namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Damper info object.
    /// </summary>
    /// <seealso cref="Damper"/>
    /// <seealso cref="DamperCatalog"/>
    /// <seealso cref="ToleranceTable"/>
    public class DamperInfo : APIObject
    {
        /// <summary>
        /// This singleton can be used to reset damper options
        /// </summary>
        /// <remarks>
        /// The None static class property provides access to a "null" object DamperInfo.
        /// No damper in the catalog should have an identifier of 0; this value is typically regarded
        /// as "invalid".
        /// </remarks>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static DamperInfo mNone;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mIsNone;
        /// <summary>
        /// One shared None instance is created lazily under the common None lock, so every caller
        /// receives the same object.
        /// </summary>
        public static DamperInfo None
        {
            get
            {
                DamperInfo value;
                try
                {
                    Monitor.Enter(APIManagedObject.mNoneLock);
                    if (mNone == null)
                    {
                        // Id 0 marks the placeholder; real catalog dampers never use 0.
                        mNone = new DamperInfo(0 /* An ID of 0 and not valid in the catalog */);
                        // Set after construction, because the constructor always resets mIsNone to
                        // false.
                        mNone.mIsNone = true;
                    }
                    value = mNone;
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    // The lock is released in finally, even if construction throws.
                    Monitor.Exit(APIManagedObject.mNoneLock);
                }
                return value;
            }
        }

        public bool IsNone
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return mIsNone; }
        }

        /// <summary>
        /// The None placeholder can never be changed, whatever the database edit permission is.
        /// </summary>
        public bool CanChange
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsNone) return false;
                // For real entries, this depends only on whether the database can be edited, not
                // on the individual damper.
                bool value = Database.CanEditDB;
                GC.KeepAlive(this);
                return value;
            }
        }
        /// <summary>
        /// Only for internal use.
        /// </summary>
        /// <param name="nativeDamperId">Native ID</param>
        /// <remarks>Methods that return dampers are only available through <see cref="Damper"/> instances</remarks>
        internal DamperInfo(int nativeDamperId)
        {
            bool allAOK = false;

            try
            {
                // Stores an id, unlike SeamInfo, which takes a catalog index.
                mNativeId = nativeDamperId;
                mIsNone = false;
                allAOK = true;
            }
            finally
            {
                // A failure before the body completes disposes the partly built object.
                if (allAOK == false)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override void ReleaseManagedResources()
        {
            // nothing to do
        }

        protected override void ReleaseUnmanagedResources()
        {
            // nothing to do
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Explicit dispose releases both kinds of resources; finalization releases only
            // unmanaged ones.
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
