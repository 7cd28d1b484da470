using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Autodesk.Fabrication.DB;
using Autodesk.Fabrication.Exceptions;
using COLORREF = DWORD;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// Class defining custom data
    /// </summary>
    #region Class Definition
    public abstract class CustomItemData : APIObject
    {
        #region Internal Variables
        /// <summary>
        /// Custom data.
        /// </summary>
        #region Data
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe UniData* mNativeInfo;
        #endregion
        #endregion

        #region Functions
        #region ClassFunctionsForIDispose
        /// <summary>
        /// Frees managed and unmanaged resources.
        /// </summary>
        private void ReleaseResources()
        {
            // Managed resources are released before the native pointer is cleared.
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Frees unmanaged resources only.
        /// </summary>
        private void ReleaseNativeResources()
        {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// This is a Dispose method supporting function that is enables the option to dispose of any child classes.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// This is a Dispose method supporting function that frees unmanaged native resources.
        /// Do not get or set properties after calling this method.
        /// </summary>
        protected unsafe override void ReleaseUnmanagedResources()
        {
            // This drops the borrowed UniData pointer without freeing it, and Value must not be
            // read afterwards.
            mNativeInfo = null;
        }
        #endregion

        #region CustomItemData Constructors
        /// <summary>
        /// Constructor for custom item data.
        /// </summary>
        /// <param name="data">Native UniData.</param>
        internal unsafe CustomItemData(UniData* data)
        {
            bool initOK = false;
            try
            {
                // The caller must keep the UniData alive for as long as this wrapper lives.
                mNativeInfo = data;
                initOK = true;
            }
            finally
            {
                // This disposes the partly built object if construction fails.
                if(!initOK)
                    base.Dispose(true);
            }
        }
        #endregion

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting resources.
        /// </summary>
        /// <param name="disposing"></param>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Free managed resources
                    ReleaseResources();
                }
                finally
                {
                    // In finally, the base disposal runs even if the release throws.
                    base.Dispose(true);
                }
            }
            else
            {
                // Free unmanaged objects.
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
        #endregion
        #endregion 
    }

    #region CustomItemData subclasses
    #region CustomDataStringValue
    /// <summary>
    /// This type adds nothing beyond the native pointer held by the base class.
    /// </summary>
    public class CustomDataStringValue : CustomItemData
    {
        internal unsafe CustomDataStringValue(UniData* data) : base(data) {}
    }
    #endregion

    #region CustomDataDoubleValue
    public class CustomDataDoubleValue : CustomItemData
    {
        internal unsafe CustomDataDoubleValue(UniData* data) : base(data) {}
    }
    #endregion

    #region CustomDataIntegerValue
    public class CustomDataIntegerValue : CustomItemData
    {
        #region Properties
        #region Value
        /// <summary>
        /// Custom data integer value.
        /// </summary>
        public unsafe int Value
        {
            get 
            {
                // The native value is read on each access and not cached.
                int value = NativeMethods.CustomItemGetValue(mNativeInfo);
                // This keeps the wrapper alive, so disposal cannot clear mNativeInfo during the
                // call.
                GC.KeepAlive(this);
                return value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The data pointer is passed unchanged to the base class.
        /// </summary>
        internal unsafe CustomDataIntegerValue(UniData* data) : base(data) {}
    }
    #endregion
    #endregion
}
