/*
 * Defines two small handles that locate items in native service data by a service id and an index.
 * ServiceEntry derives from APIManagedObject, and ButtonMapping derives from APIObject and also
 * carries a list of alternate code strings. Neither class reads native data; each only stores the
 * values passed to its internal constructor. Both dispose in the same way: an explicit dispose
 * releases managed then unmanaged resources, a finalizer releases only unmanaged ones, and the
 * base Dispose is always called last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents a service entry.</summary>
    public class ServiceEntry : APIManagedObject
    {
        #region Variables

        /// <summary>
        /// Position of this entry within its service's native entry list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mNativeIndex;

        /// <summary>
        /// Native id of the service that owns this entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mNativeServiceId;
        #endregion Variables

        #region APIManagedObject methods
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
        /// Takes the service id first and then the index; ButtonMapping's constructor takes them in
        /// the opposite order.
        /// </summary>
        internal ServiceEntry(Int32 nativeServiceId, Int32 nativeIndex)
        {
            bool success = false;
            try
            {
                mNativeServiceId = nativeServiceId;
                mNativeIndex = nativeIndex;
                success = true;
            }
            finally
            {
                // Runs only if one of the assignments above threw, so the base can release what it
                // already holds.
                if (!success)
                    base.Dispose(true);
            }
        }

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
                    // In finally so the base cleanup runs even if releasing throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // A finalizer must not touch other managed objects, so only the unmanaged
                    // release runs here.
                    ReleaseNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion APIManagedObject methods
    }   // class ServiceEntry

    /// <summary>
    /// Represents a button mapping of a service, holding its alternate codes.</summary>
    public class ButtonMapping : APIObject
    {
        #region Variables

        /// <summary>
        /// Position of this mapping within the service's native mapping list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mNativeIndex;

        /// <summary>
        /// Native id of the service that owns this mapping.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mNativeServiceId;

        /// <summary>
        /// Alternate codes of this mapping; the constructor creates the list empty.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<String> mAlternateCodes;
        #endregion Variables

        #region APIManagedObject methods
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
        /// The index comes first here, unlike ServiceEntry, so callers must pass the arguments in
        /// this order.
        /// </summary>
        internal ButtonMapping(Int32 nativeIndex, Int32 nativeServiceId)
        {
            bool success = false;
            try
            {
                mNativeIndex = nativeIndex;
                mNativeServiceId = nativeServiceId;
                mAlternateCodes = new List<string>();
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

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
                    // In finally so the base always completes its disposal, even if releasing
                    // throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path: only the unmanaged release runs, since managed references
                    // may already be gone.
                    ReleaseNativeResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion APIManagedObject methods
    }   // class ButtonMapping
}
