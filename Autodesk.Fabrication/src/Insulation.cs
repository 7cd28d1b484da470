using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using COLORREF = DWORD;


namespace Autodesk.Fabrication
{
    /// <summary>
    /// Class defining insulation 
    /// </summary>
    #region Class Definition
    public class Insulation : APIObject
    {
        #region Properties

        /// <summary>
        /// Insulation Is On.
        /// </summary>
        #region IsOn
        public unsafe bool IsOn
        {
            get
            {
                // The native call returns an integer flag, and Convert.ToBoolean maps any non-zero
                // value to true.
                bool isOn = Convert.ToBoolean(NativeMethods.InsulationIsOn(mNativeInfo));
                // This keeps the wrapper alive until the native call returns, so the finalizer
                // cannot clear mNativeInfo while the call is still using it.
                GC.KeepAlive(this);
                return isOn;
            }
        }
        #endregion

        /// <summary>
        /// Insulation Is CUT.
        /// </summary>
        #region IsCUT
        public unsafe bool IsCut
        {
            get
            {
                // Any non-zero native result reads as true.
                bool isCut = Convert.ToBoolean(NativeMethods.InsulationIsCut(mNativeInfo));
                // This keeps the wrapper from being finalized mid-call.
                GC.KeepAlive(this);
                return isCut;
            }
        }
        #endregion
        #endregion

        #region Internal Variables
        #region NativeInfo
        /// <summary>
        /// This is a borrowed pointer into native data; once disposed it is null, and the
        /// properties must not be read.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe InsulationInfo* mNativeInfo;
        #endregion
        #endregion

        #region Functions
        #region ClassFunctionsForIDispose
        /// <summary>
        /// Frees managed and unmanaged resources.
        /// </summary>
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
        /// This is a Dispose method supporting function that frees unmanaged native resources.
        /// Do not get or set properties after calling this method.
        /// </summary>
        protected unsafe override void ReleaseUnmanagedResources()
        {
            // This clears the reference without freeing the memory, because the native side owns
            // the insulation data.
            mNativeInfo = null;
        }

        /// <summary>
        /// This is a Dispose method supporting function that is enables the option to dispose of any child classes.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
        }
        #endregion

        #region Insulation Constructors
        /// <summary>
        /// Constructor for insulation.
        /// </summary>
        /// <param name="nativeInsulation">Native insulation info.</param>
        internal unsafe Insulation(InsulationInfo* nativeInsulation)
        {
            bool initOK = false;
            try
            {
                // The caller keeps ownership of the pointer, and it must stay valid as long as
                // this wrapper is used.
                mNativeInfo = nativeInsulation;
                initOK = true;
            }
            finally
            {
                // Plain assignment cannot throw, so this branch only matters if later steps that
                // can fail are added to the try.
                if (!initOK)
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
