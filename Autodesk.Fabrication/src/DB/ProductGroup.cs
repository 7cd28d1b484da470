/*
 * Holds a pointer to a native product group record as a disposable API object. It exposes no data
 * of its own, and disposing it only clears that pointer.
 */
using static Autodesk.Fabrication.DB.FabricationObject;

namespace Autodesk.Fabrication.DB
{
    public class ProductGroup : APIObject
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal unsafe ProductGroupInfo* mNativeInfo;

        protected override void ReleaseManagedResources()
        {
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            mNativeInfo = null;
        }

        /// <summary>
        /// If the assignment in the try fails, success stays false and the finally disposes the
        /// base before the exception propagates.
        /// </summary>
        internal unsafe ProductGroup(ProductGroupInfo* nativeProductGroup)
        {
            var success = false;
            try
            {
                mNativeInfo = nativeProductGroup;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// The managed release step runs only when disposing is true. base.Dispose runs in a
        /// finally on both paths, even if a release step throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                    ReleaseUnmanagedResources();
                }
                finally { base.Dispose(disposing); }
            }
            else
            {
                try { ReleaseUnmanagedResources(); }
                finally { base.Dispose(disposing); }
            }
        }


    }
}
