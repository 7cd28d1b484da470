/*
 * Wraps a pointer to a native external file link record, given at construction and set to null on
 * disposal.
 */
namespace Autodesk.Fabrication
{
    using System;
    using Autodesk.Fabrication.APIInternal;

    public class ItemDocumentLink : APIObject
    {

        #region Members
        /// <summary>
        /// Stored as given; nothing in this class frees the record it points to.
        /// </summary>
        internal unsafe ExtFileLink* mNativeInfo;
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
            mNativeInfo = null;
        }


        /// <summary>
        /// Both paths clear the pointer before base.Dispose runs in the finally block.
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
        /// The pointer is not checked, so null is accepted.
        /// </summary>
        internal unsafe ItemDocumentLink(ExtFileLink* nativeFileLink)
        {
            var success = false;
            try
            {
                mNativeInfo = nativeFileLink;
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
