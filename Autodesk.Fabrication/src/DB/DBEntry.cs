using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Base class of the database entries that wrap a native DbEntry: seams, splitters, stiffeners,
    /// airturns, facings and connectors.
    /// </summary>
    public abstract class DBEntry : APIObject
    {
        /// <summary>
        /// Set on the shared None instance of each derived type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mIsNone;

        /// <summary>
        /// Indicates that this entry may be modified: never for a None entry, otherwise when the
        /// user may edit the database.
        /// </summary>
        public virtual bool CanChange
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (mIsNone)
                    return false;
                bool value = Database.CanEditDB;
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// Returns the entry's native record as the common DbEntry type.
        /// </summary>
        protected abstract unsafe DbEntry* GetInfo();

        internal DBEntry(int nativeId)
        {
            bool initOk = false;
            try
            {
                mNativeId = nativeId;
                mIsNone = false;
                initOk = true;
            }
            finally
            {
                if (!initOk)
                {
                    base.Dispose(true);
                }
            }
        }
    }
}
