/*
 * Abstract base for labour rates that stores a native index and sends disposal through two release
 * hooks. Both hooks are empty here, so disposal only reaches the base class, and GetLabourRateInfo
 * throws unless a subclass overrides it.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.DB
{
    public abstract class LabourRate : APIManagedObject
    {
        /// <summary>
        /// Set once by the constructor from the id passed in; nothing here checks its range.
        /// </summary>
        internal int mNativeIndex;

        private void DisposeManaged()
        {
            ReleaseManagedResources();
            // Managed disposal also runs the unmanaged release, so an override of
            // ReleaseUnmanagedResources runs on both paths.
            ReleaseUnmanagedResources();
        }

        private void DisposeUnmanaged()
        {
            ReleaseUnmanagedResources();
        }

        #region Destructor and Dispose Methods

        protected override void ReleaseManagedResources()
        {
            
        }
        protected override void ReleaseUnmanagedResources()
        {

        }

        protected virtual unsafe global::LabourRateInfo* GetLabourRateInfo()
        {
            // Neither rate class shown overrides this, so calling it on them throws.
            throw new NotImplementedException(APIStrings.BaseLabourRate);
        }

        internal LabourRate(int nativeId)
        {
            bool initOk = false;
            try
            {
                this.mNativeIndex = nativeId;
                initOk = true;
            }
            finally
            {
                if (!initOk)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeManaged();
                    // The finally block still runs after this return, so base.Dispose(true)
                    // follows even if DisposeManaged throws.
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                DisposeUnmanaged();
            }
            finally
            {
                base.Dispose(false);
            }
        }
        #endregion
    }
}
