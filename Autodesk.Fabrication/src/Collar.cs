using System.Diagnostics;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// Represents a Collar.
    /// </summary>
    public class Collar : APIObject
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe CollarDef* mNativeInfo;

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

        /// <summary>
        /// Does nothing in this method
        /// </summary>
        protected override void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Releases the pointer referencing to the Collar.
        /// </summary>
        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Clearing the pointer stops further native access; the native collar itself is not
            // freed here.
            this.mNativeInfo = null;
        }

        #endregion

        #region Internal constructor
        internal unsafe Collar(CollarDef* nativeCollar)
        {
            // The wrapper keeps the native pointer without copying the native definition it points
            // to.
            this.mNativeInfo = nativeCollar;
        }
        #endregion

        /// <summary>
        /// To be called internally to destroy the object
        /// </summary>
        /// <param name="disposing">Dispose is called internally or by manually by the user</param>
        protected override void Dispose(bool disposing)
        {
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
    }//End Collar
}//End Autodesk.Fabrication
