/*
 * Holds a pointer to a native job status record handed in at construction; the pointer is stored
 * as given and set to null on disposal.
 */
namespace Autodesk.Fabrication.DB
{
    using System;
    using Autodesk.Fabrication.APIInternal;

    public class JobStatus : APIObject
    {

        #region Members
        /// <summary>
        /// Nothing in this class frees the record; disposal only clears the pointer.
        /// </summary>
        internal unsafe JobInfoStatus* mNativeInfo;
        #endregion

        #region Disposable

        void TidyManagedAndUnmanagedResources()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        void TidyUnmanagedResources()
        {
            ReleaseUnmanagedResources();
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Runs on both disposal paths, so after disposal mNativeInfo is always a null pointer.
            mNativeInfo = (JobInfoStatus*) IntPtr.Zero;
        }


        /// <summary>
        /// The finally blocks make the base disposal run even if clearing the pointer throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    TidyManagedAndUnmanagedResources();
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
                    TidyUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The pointer is not checked, so a null pointer is stored as it is.
        /// </summary>
        internal unsafe JobStatus(JobInfoStatus* nativeStatus)
        {
            var success = false;
            try
            {
                mNativeInfo = nativeStatus;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        #endregion

    }
}
