using System.Diagnostics;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// Represents a Part.
    /// </summary>
    public class Part : APIObject
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe StoredPart* mNativeInfo;

        #region Destruction and Garbage

        private void OnDispose()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        private void OnFinalize()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Releases the pointer referencing to the database item.
        /// </summary>
        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Only the pointer is dropped; the native part it pointed to is not freed here.
            this.mNativeInfo = null;
        }

        #endregion

        #region Internal constructor
        /// <summary>
        /// The pointer is stored as given; a null pointer is not rejected.
        /// </summary>
        internal unsafe Part(StoredPart* nativePart)
        {
            this.mNativeInfo = nativePart;
        }
        #endregion

        /// <summary>
        /// To be called internally to destroy the object
        /// </summary>
        /// <param name="disposing">Dispose is called internally or by manually by the user</param>
        protected override void Dispose(bool disposing)
        {
            // The dispose order matches Facing: managed then unmanaged resources on explicit
            // dispose, base always called.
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
    }//End Part
}
