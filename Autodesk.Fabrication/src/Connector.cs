/*
 * Wraps a native connector record held by pointer and exposes it read-only. IsNone and IsUsed
 * query the native record on every access, while Info and Domain return managed fields set when
 * the wrapper is built. The constructor stores the pointer before calling SetConnInfo, so that
 * call can read it. Disposal never frees the native record: it only clears the pointer, on both
 * the disposing and the finalizer paths.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Autodesk.Fabrication.DB;
using Autodesk.Fabrication.Exceptions;
using COLORREF = DWORD;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// Class defining connector
    /// </summary>
    #region Class Definition
    public partial class Connector : APIObject
    {
        #region Properties
        /// <summary>
        /// Connector type is none.
        /// </summary>
        #region IsNone
        public unsafe bool IsNone
        {
            get 
            {
                // The native call returns a number; Convert.ToBoolean maps zero to false and any
                // other value to true.
                bool isNone = Convert.ToBoolean(NativeMethods.ConnectorIsNone(mNativeInfo));
                // Keeps the wrapper reachable until the native call has returned, so disposal
                // cannot clear mNativeInfo while the pointer is still in use.
                GC.KeepAlive(this);
                return isNone;
            }
        }
        #endregion

        /// <summary>
        /// connector is used
        /// </summary>
        #region IsUsed
        public unsafe bool IsUsed
        {
            get 
            {
                // The second argument is always 0 here, and the result is converted to a bool the
                // same way as IsNone.
                bool isUsed = Convert.ToBoolean(NativeMethods.ConnectorIsUsed(mNativeInfo, 0));
                GC.KeepAlive(this);
                return isUsed;
            }
        }
        #endregion

        /// <summary>
        /// Connector Info structure.
        /// </summary>
        #region Info
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe ConnDef* mNativeInfo;

        /// <summary>
        /// Returned as is by Info, so every read gives the same value until something reassigns the
        /// field.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ConnectorInfo mConnInfo;

        public ConnectorInfo Info
        {
            get { return mConnInfo; }
        }
        #endregion

        #region Domain
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ConnectorDomainType mDomain;

        /// <summary>
        /// Connector domain.
        /// </summary>
        public ConnectorDomainType Domain
        {
            get { return mDomain; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Frees managed and unmanaged resources.
        /// </summary>

        #region Iternal Functions

        private void ReleaseResources()
        {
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
        /// Perform application-defined tasks associated with freeing, releasing, or resetting managed resources.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Releases the native connector pointer.
        /// </summary>
        protected unsafe override void ReleaseUnmanagedResources()
        {
            mNativeInfo = null;
        }
        #endregion

        #region Internal Constructor
        /// <summary>
        /// Takes a borrowed pointer and keeps it until disposal clears it.
        /// </summary>
        internal unsafe Connector(ConnDef* nativeConnector)
        {
            bool initOK = false;
            // initOK becomes true only if SetConnInfo returns. If it throws, the finally block
            // disposes the base object and the exception still propagates to the caller.
            try
            {
                mNativeInfo = nativeConnector;
                SetConnInfo();
                initOK = true;
            }
            finally
            {
                // This calls base.Dispose directly, so this class's own release steps do not run
                // for a half-built object.
                if(!initOK)
                    base.Dispose(true);
            }
        }
        #endregion
        
        #region Overridden Functions

        /// <summary>
        /// Performs tasks associated with freeing, releasing, or resetting resources.
        /// </summary>
        /// <param name="disposing"></param>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        protected override void Dispose(bool disposing)
        {
            // When called from Dispose(), managed and then unmanaged resources are released. From
            // a finalizer, only the pointer is cleared.
            if (disposing)
            {
                try
                {
                    // Free managed resources
                    ReleaseResources();
                }
                finally
                {
                    // Placed in finally so the base disposal runs even if a release step throws.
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
    }
    #endregion
}
