using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// An item held by the engine: a disk item, made from a CID or read from an .itm file, or an
    /// item of the job.
    /// </summary>
    public class Item : APIObject
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe ItemStruct* mNativeInfo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ItemType mItemType;

        /// <summary>
        /// Whether this is a disk item or a job item; only disk items can be saved as .itm files.
        /// </summary>
        public ItemType ItemType
        {
            get { return mItemType; }
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            // The native item belongs to the engine, so only the pointer is cleared.
            mNativeInfo = null;
        }

        internal unsafe Item(ItemStruct* info, ItemType type, [MarshalAs(UnmanagedType.U1)] bool ownsData)
        {
            bool initOk = false;
            try
            {
                mNativeInfo = info;
                mItemType = type;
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
