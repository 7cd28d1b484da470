using DotNetInstrumentation;
using System.Security;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents a section (i.e. an area or zone in a job used to organize items within it, typically by level or stage).
    /// </summary>
    /// <seealso cref="Autodesk.Fabrication.APIObject" />
    public class Section : APIObject
    {
        /// <summary>
        /// Stores a native section index rather than an id.
        /// </summary>
        internal Section(int nativeSectionIndex)
        {
            try
            {
                mNativeId = nativeSectionIndex;
            }
            catch
            {
                // If construction fails, base disposal runs before the exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override void ReleaseUnmanagedResources()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                    // Managed resources are released before unmanaged ones.
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    // Runs in finally so base disposal happens even if a release step throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // On the finalizer path only unmanaged resources are touched, because other
                    // managed objects may already be finalized.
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
