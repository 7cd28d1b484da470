/*
 * Pairs a native item folder pointer with a directory string and a list of subfolders. Callers can
 * only read Directory. Disposing clears the native pointer on both the explicit and the finalizer
 * path, and no native memory is freed here.
 */
using System.Collections.Generic;
using static Autodesk.Fabrication.DB.FabricationObject;

namespace Autodesk.Fabrication.Content
{
    public class ItemFolder : APIObject
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal unsafe global::ItemFolder* mNativeInfo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mDirectory;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal List<ItemFolder> mSubFolders;

        public string Directory
        {
            get { return mDirectory; }
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            mNativeInfo = null;
        }

        /// <summary>
        /// When disposing is true, managed state is released first and then unmanaged state. When
        /// it is false, only the unmanaged step runs. In both cases the finally runs base.Dispose
        /// even if a release step throws.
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
