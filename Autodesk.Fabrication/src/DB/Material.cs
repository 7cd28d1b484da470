using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents a material in the database, with its gauges.
    /// <para>Use the None and Any static members for no material and for any material.</para>
    /// </summary>
    public class Material : APIObject
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Material mNone;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Material mAny;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mIsNone;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mIsAny;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<Gauge> mGauges;

        /// <summary>
        /// No material: id 0, which no material in the database has.
        /// </summary>
        public static Material None
        {
            get
            {
                Monitor.Enter(APIManagedObject.mNoneLock);
                try
                {
                    if (mNone == null)
                    {
                        mNone = new Material(0);
                        mNone.mIsNone = true;
                    }
                    return mNone;
                }
                finally
                {
                    Monitor.Exit(APIManagedObject.mNoneLock);
                }
            }
        }

        /// <summary>
        /// Any material: id -1, as every stored id below 0 reads back as Any.
        /// </summary>
        public static Material Any
        {
            get
            {
                Monitor.Enter(APIManagedObject.mNoneLock);
                try
                {
                    if (mAny == null)
                    {
                        mAny = new Material(-1);
                        mAny.mIsAny = true;
                    }
                    return mAny;
                }
                finally
                {
                    Monitor.Exit(APIManagedObject.mNoneLock);
                }
            }
        }

        /// <summary>
        /// The gauges of the material; None and Any have none.
        /// </summary>
        public ReadOnlyCollection<Gauge> Gauges
        {
            get
            {
                if (mGauges.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedGaugeObjectCollection(ref mGauges, mNativeId);
                }
                ReadOnlyCollection<Gauge> value = mGauges.AsReadOnly();
                GC.KeepAlive(this);
                return value;
            }
        }

        internal unsafe MaterialDef* GetMaterialInfo()
        {
            MaterialDef* info = NativeMethods.GetMaterialInfo(mNativeId);
            GC.KeepAlive(this);
            return info;
        }

        internal Material(int nativeId)
        {
            bool initOk = false;
            try
            {
                mNativeId = nativeId;
                mGauges = new List<Gauge>();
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

    /// <summary>
    /// Represents a gauge of a material.
    /// <para>Use the None static member for no gauge.</para>
    /// </summary>
    public class Gauge : APIObject
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static Gauge mNone;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mIsNone;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mMaterialId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal MaterialType mType;

        /// <summary>
        /// No gauge: id 0, which no gauge in the database has.
        /// </summary>
        public static Gauge None
        {
            get
            {
                Monitor.Enter(APIManagedObject.mNoneLock);
                try
                {
                    if (mNone == null)
                    {
                        mNone = new Gauge(0, 0, MaterialType.Undefined);
                        mNone.mIsNone = true;
                    }
                    return mNone;
                }
                finally
                {
                    Monitor.Exit(APIManagedObject.mNoneLock);
                }
            }
        }

        /// <summary>
        /// The type of table the gauge belongs to, which decides the libraries it fits.
        /// </summary>
        internal MaterialType Type
        {
            get { return mType; }
        }

        /// <summary>
        /// The native record of this gauge of this material.
        /// </summary>
        internal unsafe GaugeDef* GetGaugeInfo()
        {
            GaugeDef* info = NativeMethods.GetGaugeInfo(mMaterialId, mNativeId);
            GC.KeepAlive(this);
            return info;
        }

        internal Gauge(int nativeId, int materialId, MaterialType type)
        {
            bool initOk = false;
            try
            {
                mNativeId = nativeId;
                mMaterialId = materialId;
                mType = type;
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
