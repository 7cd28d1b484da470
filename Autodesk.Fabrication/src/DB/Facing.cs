using System;
using System.Diagnostics;
using System.Threading;


namespace Autodesk.Fabrication.DB
{
    /// <summary>Represents a Facing in the DB.
    /// <para>Use the None static member to get the None Facing</para>
    /// </summary>
    public partial class Facing : DBEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Facing mNone;

        /// <summary>
        /// A None Facing that has 0 as native Id
        /// </summary>
        public static Facing None
        {
            get
            {
                // All None singletons share APIManagedObject.mNoneLock, so creating one None
                // blocks creation of the others, but every caller gets the same instance.
                Monitor.Enter(APIManagedObject.mNoneLock);
                try
                {
                    // Lazy creation happens inside the lock, so two threads can never each build
                    // their own None.
                    if (mNone == null)
                    {
                        mNone = new Facing(0);
                        // The constructor already gets 0, but the id is set again and mIsNone
                        // turned on after it, because the constructor resets mIsNone to false.
                        mNone.mNativeId = 0;
                        mNone.mIsNone = true;
                    }
                    return mNone;
                }
                catch (Exception)
                {
                    // Rethrowing keeps the original stack; the finally block still releases the
                    // lock.
                    throw;
                }
                finally
                {
                    Monitor.Exit(APIManagedObject.mNoneLock);
                }
            }
        }

        #region Destruction and Garbage
        private void OnDispose()
        {
            // Managed resources are released before unmanaged ones; the finalizer path releases
            // only unmanaged ones, since other managed objects may already be collected.
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        private void OnFinalize()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseUnmanagedResources()
        {
        }

        protected override void ReleaseManagedResources()
        {
        }

        #endregion

        #region Direct API to Database access

        /// <summary>
        /// Returns the pointer to the native proxy
        /// </summary>
        /// <returns></returns>
        protected override unsafe DbEntry* GetInfo()
        {
            // The facing record is exposed through the common DbEntry pointer type so DBEntry can
            // read it generically.
            return (DbEntry*)GetFacingInfo();
        }

        internal unsafe FacingDef* GetFacingInfo()
        {
            FacingDef* info = NativeMethods.GetFacingInfo(mNativeId);
            GC.KeepAlive(this);
            return info;
        }

        #endregion

        #region Internal constructor
        internal Facing(System.Int32 nativeId):base(nativeId)
        {
            mIsNone = false;
        }
        #endregion

        /// <summary>
        /// To be called internally to destroy the object
        /// </summary>
        /// <param name="disposing">Dispose is called internally or by manually by the user</param>
        protected override void Dispose(bool disposing)
        {
            // On explicit dispose both kinds of resources are released; the base class is always
            // told afterwards, even if releasing throws.
            if (disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                // Return so the finalizer branch below never runs after an explicit dispose.
                return;
            }
            try
            {
                OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }//End Facing
}
