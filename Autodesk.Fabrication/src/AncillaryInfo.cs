using System;
using System.Diagnostics;

namespace Autodesk.Fabrication
{
    /// <summary>
    /// An immutable pairing of count and length, set once in the constructor.
    /// </summary>
    internal class AncillaryLengthQuantity
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mQty;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double mLength;

        /// <summary>
        /// Get the quantity represented in by this class
        /// </summary>
        public int Quantity
        {
            get { return mQty; }
        }

        /// <summary>
        /// Get the length represented by this class
        /// </summary>
        public double Length
        {
            get { return mLength; }
        }


        /// <summary>
        /// Neither value is validated, so zero or negative quantities and lengths are stored
        /// unchanged.
        /// </summary>
        internal AncillaryLengthQuantity(int quantity, double length)
        {
            mQty = quantity;
            mLength = length;
        }
    }

    /// <summary>
    /// Represents an class that holds information about ancillaries and a way to access them
    /// </summary>
    public class AncillaryUsage : APIObject
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe global::AncillaryUsage* mNativeInfo;

        internal unsafe AncillaryPart* mNativeAncillaryInfo;

        internal DB.AncillaryBase mManagedAncillaryBase;


        #region Public properties

        /// <summary>
        /// Get the ancillary type of ancillary used in the sheet metal part.
        /// </summary>
        public unsafe DB.AncillaryTypeEnum AncillaryType
        {
            get
            {
                // The first int of the native usage record is read as the native ancillary type
                // code and mapped to the managed enum.
                DB.AncillaryTypeEnum returnValue = DB.AncillaryBase.MapNativeToAncillaryType(*(int*)mNativeInfo);

                // KeepAlive keeps this wrapper from being finalized, which would null the pointer,
                // until the native read is done.
                GC.KeepAlive(this);

                return returnValue;
            }
        }

        /// <summary>
        /// Accesses the ancillary declaration.
        /// </summary>
        public DB.AncillaryBase Ancillary => mManagedAncillaryBase;

        #endregion

        #region Destruction

        private void OnDispose()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        private void OnFinalize()
        {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Releases the managed resources.
        /// </summary>
        protected override void ReleaseManagedResources()
        {
            // Dropping the reference only; the shared AncillaryBase entry in the Database cache is
            // not disposed.
            mManagedAncillaryBase = null;
        }


        /// <summary>
        /// Releases the unmanaged resources.
        /// </summary>
        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Both native pointers are cleared together so neither is left pointing to freed data
            // after dispose.
            mNativeInfo = null;
            mNativeAncillaryInfo = null;
        }

        /// <summary>
        /// To be called internally to destroy the object
        /// </summary>
        /// <param name="disposing">Dispose is called internally or by manually by the user</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            try
            {
                OnFinalize();
            }
            finally
            {
                base.Dispose(false);
            }
        }

        #endregion Destruction
    }
}
