/*
 * Wraps an item status id in an APIObject. The constructor stores the id in the inherited
 * mNativeId, and Id returns it unchanged. Both release hooks are empty, so Dispose only forwards
 * to the base with the same flag.
 */
using DotNetInstrumentation;
using System.Runtime.InteropServices;
using System.Security;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents the status of an item (ie. Fabricated, Recorded, Verified, In AssemblyPackage)
    /// </summary>
    /// <seealso cref="Autodesk.Fabrication.APIObject" />
    public class ItemStatus : APIObject
    {
        /// <summary>
        /// No check is made on the id, so a value of -1 matches the default of mNativeId. If the
        /// assignment throws, the base is disposed before the exception is rethrown.
        /// </summary>
        internal ItemStatus(int itemStatusId)
        {
            try
            {
                mNativeId = itemStatusId;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Gets the Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        /// <seealso cref="int" />
        public int Id { get { return mNativeId; } }

        protected override void ReleaseManagedResources()
        {
        }

        protected override void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// The finally blocks make sure the base Dispose runs even if a hook throws.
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
