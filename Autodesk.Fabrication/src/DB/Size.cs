/*
 * Holds a width, a height and an area as read-only values behind getter-only properties. It
 * follows the same dispose pattern as the other API objects even though its release methods have
 * nothing to free.
 */
using System.Diagnostics;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// This class provides the dimensions of a size.</summary>
    public class Size : APIManagedObject
    {
        #region Variables

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double mWidth;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double mHeight;

        /// <summary>
        /// Stored as its own value rather than computed from width and height, so Area returns
        /// exactly what was stored.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double mArea;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets the width.</summary>
        public double Width
        {
            get { return mWidth; }
        }

        /// <summary>
        /// Gets the height.</summary>
        public double Height
        {
            get { return mHeight; }
        }

        /// <summary>
        /// Gets the area.</summary>
        public double Area
        {
            get { return mArea; }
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

        protected override void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// An explicit dispose releases managed and then unmanaged resources; a finalizer releases
        /// only unmanaged ones, because managed references may already be collected.
        /// </summary>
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
                    // In finally so the base disposal completes even if a release step throws.
                    base.Dispose(true);
                }
            }
            else
            {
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
    }
}
