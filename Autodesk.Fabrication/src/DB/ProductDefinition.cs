/*
 * Exposes ten text fields of one product definition held in the database returned by
 * FabricationObject.ProductDb(). Each getter reads its field through FabProduct.GetGroupValue on
 * first use and caches the result. Each setter writes through AddGroupValue and then clears the
 * cache, so the next read goes back to the database. Every call passes mNativeId + 1 along with a
 * field number from 1 to 10, and each property uses a different number. The native ProductDef
 * pointer is only held, and disposing clears it.
 */
using System;
using System.Collections.Generic;
using static Autodesk.Fabrication.DB.FabricationObject;
using nativeCLI;

namespace Autodesk.Fabrication.DB
{
    public class ProductDefinition : APIObject
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal unsafe ProductDef* mNativeInfo;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mDBId;
        /// <summary>
        /// These cached property values are null until first read. A setter sets them back to null,
        /// which forces a fresh native read.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mManufacturer;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mInstallType;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mMaterial;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mSize;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mProductName;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mSpecification;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mDescription;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mSource;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mRange;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mFinish;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ProductGroup mProductGroup;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal List<ProductSupplierIdDefinition> mSupplierIdDefinitions;

        /// <summary>
        /// InstallType uses field 1. The first get, or the first get after a set, queries the
        /// database, and later gets return the cached string without a native call.
        /// </summary>
        public unsafe string InstallType
        {
            get
            {
                // The id is offset by one, so an object whose mNativeId is 0 is sent as 1 and id 5
                // is sent as 6.
                if (mInstallType == null)
                    mInstallType = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 1, mNativeId + 1));
                // This keeps the wrapper reachable until the native read has returned, so it
                // cannot be collected while GetGroupValue is still running.
                GC.KeepAlive(this);
                return mInstallType;
            }
            set
            {
                // A null value is ignored, so nothing is written and the cache stays as it was. An
                // empty string is still written.
                if (value != null)
                {
                    AddGroupValue(value, 1);
                    // The cache is cleared rather than set to value, so the next get returns
                    // whatever the database holds after the write.
                    mInstallType = null;
                }                
            }
        }

        /// <summary>
        /// Manufacturer uses field 2, with the same lazy read and write-through as InstallType.
        /// </summary>
        public unsafe string Manufacturer
        {
            get
            {
                if (mManufacturer == null)
                    mManufacturer = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 2, mNativeId + 1));
                GC.KeepAlive(this);
                return mManufacturer;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 2);
                    mManufacturer = null;
                }
            }
        }

        /// <summary>
        /// Material uses field 6.
        /// </summary>
        public unsafe string Material
        {
            get
            {
                if (mMaterial == null)
                    mMaterial = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 6, mNativeId + 1));
                GC.KeepAlive(this);
                return mMaterial;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 6);
                    mMaterial = null;
                }
            }
        }

        /// <summary>
        /// Size uses field 7.
        /// </summary>
        public unsafe string Size
        {
            get
            {
                if (mSize == null)
                    mSize = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 7, mNativeId + 1));
                GC.KeepAlive(this);
                return mSize;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 7);
                    mSize = null;
                }
            }
        }

        /// <summary>
        /// ProductName uses field 3.
        /// </summary>
        public unsafe string ProductName
        {
            get
            {
                if (mProductName == null)
                    mProductName = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 3, mNativeId + 1));
                GC.KeepAlive(this);
                return mProductName;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 3);
                    mProductName = null;
                }
            }
        }

        /// <summary>
        /// Specification uses field 4.
        /// </summary>
        public unsafe string Specification
        {
            get
            {
                if (mSpecification == null)
                    mSpecification = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 4, mNativeId + 1));
                GC.KeepAlive(this);
                return mSpecification;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 4);
                    mSpecification = null;
                }
            }
        }

        /// <summary>
        /// Description uses field 5.
        /// </summary>
        public unsafe string Description
        {
            get
            {
                if (mDescription == null)
                    mDescription = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 5, mNativeId + 1));
                GC.KeepAlive(this);
                return mDescription;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 5);
                    mDescription = null;
                }
            }
        }

        /// <summary>
        /// Source uses field 8.
        /// </summary>
        public unsafe string Source
        {
            get
            {
                if (mSource == null)
                    mSource = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 8, mNativeId + 1));
                GC.KeepAlive(this);
                return mSource;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 8);
                    mSource = null;
                }
            }
        }

        /// <summary>
        /// Range uses field 10 and Finish uses field 9, the reverse of their order in this class,
        /// so keep getter and setter numbers matched when editing.
        /// </summary>
        public unsafe string Range
        {
            get
            {
                if (mRange == null)
                    mRange = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 10, mNativeId + 1));
                GC.KeepAlive(this);
                return mRange;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 10);
                    mRange = null;
                }
            }
        }

        public unsafe string Finish
        {
            get
            {
                if (mFinish == null)
                    mFinish = new string(FabProduct.GetGroupValue(FabricationObject.ProductDb(), 9, mNativeId + 1));
                GC.KeepAlive(this);
                return mFinish;
            }
            set
            {
                if (value != null)
                {
                    AddGroupValue(value, 9);
                    mFinish = null;
                }
            }
        }

        /// <summary>
        /// Writes the value to the field of this definition (see InstallType for the fields).
        /// </summary>
        internal unsafe void AddGroupValue(string value, int field)
        {
            // nativeValue is disposed when this using block ends, right after SetGroupValue
            // returns. Its String is passed only inside the block.
            using (Autodesk.Fabrication.APIInternal.NativeString nativeValue = new Autodesk.Fabrication.APIInternal.NativeString(value))
            {
                // The id offset and field number here match the corresponding getter, so a set
                // followed by a get reaches the same value.
                FabProduct.SetGroupValue(FabricationObject.ProductDb(), field, mNativeId + 1, nativeValue.String);
            }
            // This holds this object reachable until the native write has completed.
            GC.KeepAlive(this);
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override unsafe void ReleaseUnmanagedResources()
        {
            // Only the pointer is cleared, and the native ProductDef is not freed here.
            mNativeInfo = null;
        }

        /// <summary>
        /// The constructor stores the given pointer and does not copy the struct it points to. If
        /// the try throws, success stays false and the finally disposes the base before the
        /// exception propagates.
        /// </summary>
        internal unsafe ProductDefinition(ProductDef* nativeProductDef)
        {
            var success = false;
            try
            {
                mNativeInfo = nativeProductDef;
                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// On the explicit path, managed then unmanaged state is released. On the finalizer path,
        /// only the unmanaged step runs. The finally ensures base.Dispose runs even if a release
        /// step throws.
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
