using System;
using Autodesk.Fabrication.Results;


namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents an entry in the insulation table.
    /// </summary>
    public abstract partial class InsulationSpecificationTableEntry : IDisposable
    {
        #region Fields

        #region Internal Fields
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mNativeIndex;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mNativeSpecId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool mCanChange;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal InsulationSpecificationLibraryType mLibrary;
        #endregion
        #endregion

        #region Properties

        /// <summary>
        /// Gets whether or not this object can change.  If a value is specified and CanChange is false setting any
        /// property, or calling a method that would change the object will fail.  
        /// </summary>
        public bool CanChange
        {
            // Fixed at construction; nothing in this class changes it afterwards.
            get
            {
                return mCanChange;
            }
        }

        /// <summary>
        /// Gets the material for the entry.
        /// </summary>
        public Material Material
        {
            get
            {
                unsafe
                {
                    // The pointer is re-resolved on every read, so the value always reflects the
                    // current native row.
                    SpecCauseEffect* info = this.GetNativeInfo();

                    int id = BridgeFabrication.ReadInt(BridgeFabrication.GetField(info, 3500));

                    // The None id is answered directly and never looked up in the database.
                    if (id == Material.None.mNativeId)
                    {
                        Material none = Material.None;
                        GC.KeepAlive(this);
                        return none;
                    }
                    else
                    {
                        Material located = Database.LocateMaterial(id);
                        GC.KeepAlive(this);
                        return located;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the gauge for the entry.
        /// </summary>
        public Gauge Gauge
        {
            get
            {
                unsafe
                {
                    SpecCauseEffect* info = this.GetNativeInfo();

                    int id = BridgeFabrication.ReadInt(BridgeFabrication.GetField(info, 3501));

                    if (id == Gauge.None.mNativeId)
                    {
                        Gauge none = Gauge.None;
                        GC.KeepAlive(this);
                        return none;
                    }

                    Material material = this.Material;

                    // With no material, there is no list to resolve the gauge id against.
                    if (material == null)
                    {
                        Gauge none = Gauge.None;
                        GC.KeepAlive(this);
                        return none;
                    }

                    // The stored id is only resolved against the current material's gauges, so an
                    // id that material does not list comes back as Gauge.None.
                    foreach (Gauge gauge in material.Gauges)
                    {
                        if (gauge.mNativeId == id)
                        {
                            return gauge;
                        }
                    }

                    Gauge notFound = Gauge.None;
                    GC.KeepAlive(this);
                    return notFound;
                }
            }
        }

        /// <summary>
        /// Gets the insulation specification library for the entry.
        /// </summary>
        public InsulationSpecificationLibraryType Library
        {
            get
            {
                // Fixed at construction; the same value Create wrote into the native row.
                return this.mLibrary;
            }
        }

        /// <summary>
        /// Sets the material and gauge for the entry
        /// </summary>
        /// <param name="material">The new material</param>
        /// <param name="gauge">The new gauge</param>
        /// <returns>A <see cref="Autodesk.Fabrication.Results.DBOperationResult"/> object that describes the result</returns>
        /// <remarks>Either both material and gauge <see cref="Autodesk.Fabrication.Results.ResultStatus.Succeeded"/>, or neither one will.</remarks>
        public DBOperationResult SetMaterial(Material material, Gauge gauge)
        {
            DBOperationResult result = new DBOperationResult();

            result.mStatus = ResultStatus.Failed;

            if (material == null)
            {
                result.mMessage = "The material cannot be null";
                return result;
            }

            if (material.mIsAny)
            {
                result.mMessage = "The material cannot be set to Material.Any";
                return result;
            }

            unsafe
            {
                // Material.None is exempt from the insulation check, so it can be used to clear
                // the entry.
                if (BridgeFabrication.Material_IsInsulation(material.GetMaterialInfo()) == 0 && !material.mIsNone)
                {
                    result.mMessage = "The material must be an insulation material";
                    return result;
                }
            }

            if (gauge == null)
            {
                result.mMessage = "The gauge cannot be null";
                return result;
            }

            // Argument errors are reported before the read-only check, so a bad argument gives the
            // same message whether or not the entry can change.
            if (this.mCanChange == false)
            {
                result.mMessage = "The table entry cannot be changed";
                return result;
            }

            unsafe
            {
                SpecCauseEffect* info = this.GetNativeInfo();

                // Material.None with Gauge.None is the only pair accepted without the gauge lookup
                // and library check; it must come before the Gauge.None test below, which would
                // otherwise reject it.
                if (material.mIsNone && gauge.mIsNone)
                {
                    BridgeFabrication.WriteInt(BridgeFabrication.GetField(info, 3500), material.mNativeId);
                    BridgeFabrication.WriteInt(BridgeFabrication.GetField(info, 3501), gauge.mNativeId);

                    result.mMessage = "The material was set successfully";
                    result.mStatus = ResultStatus.Succeeded;
                    return result;
                }


                if (gauge.mIsNone)
                {
                    result.mMessage = "The gauge cannot be Gauge.None unless the material is Material.None";
                    return result;
                }

                bool foundMatch = false;

                foreach (Gauge gaugeFound in material.Gauges)
                {
                    // Matches by the native gauge record rather than by id, so a gauge taken from
                    // a different material never counts as a match.
                    if (gauge.GetGaugeInfo() == gaugeFound.GetGaugeInfo())
                    {
                        foundMatch = true;
                        break;
                    }
                }

                if (foundMatch == false)
                {
                    result.mMessage = "The gauge was not found on the material";
                    return result;
                }

                var library = this.mLibrary;

                if (!IsValidGauge(gauge, library))
                {
                    result.mMessage = "The gauge is not valid for the Insulation Specification's Library";
                    return result;
                }

                // Both fields are written only after every check has passed, so a failed call
                // leaves the row exactly as it was and material and gauge never disagree.
                BridgeFabrication.WriteInt(BridgeFabrication.GetField(info, 3500), material.mNativeId);
                BridgeFabrication.WriteInt(BridgeFabrication.GetField(info, 3501), gauge.mNativeId);
            }

            result.mMessage = "The material was set successfully";
            result.mStatus = ResultStatus.Succeeded;
            return result;
        }

        /// <summary>
        /// Indicates if a given Gauge and Insulation Specification Library are valid against each other.
        /// </summary>
        /// <param name="gauge">The gauge to check against the Library.</param>
        /// <param name="library">The library to check against the Gauge.</param>
        /// <returns>True when the pair are valid.</returns>
        public static bool IsValidGauge(Gauge gauge, InsulationSpecificationLibraryType library)
        {
            if (gauge == null)
            {
                return false;
            }

            // Undefined library values are rejected here, before they are cast and passed to the
            // native check.
            if (Enum.IsDefined(typeof(InsulationSpecificationLibraryType), library) == false)
            {
                return false;
            }

            // Gauge.None is valid for any defined library.
            if (gauge.mIsNone)
            {
                return true;
            }

            unsafe
            {
                return BridgeFabrication.IsValidMaterialAndFittingLibraryForSpec((int)gauge.Type, (uint)library, 1) != 0;
            }
        }

        private void DisposeImpl()
        {
            ReleaseManagedResources();
            ReleaseUnmanagedResources();
        }

        private void DestructorImpl()
        {
            ReleaseUnmanagedResources();
        }

        /// <summary>
        /// Releases the managed resources held by this instance.
        /// </summary>
        protected virtual void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// Releases the unmanaged resources held by this instance.
        /// </summary>
        protected virtual void ReleaseUnmanagedResources()
        {
        }

        protected double Length1
        {
            get
            {
                unsafe
                {
                    // Read from the native row on every access; nothing is cached.
                    double result = BridgeFabrication.ReadDouble(BridgeFabrication.GetField(this.GetNativeInfo(), 1001));

                    GC.KeepAlive(this);

                    return result;
                }
            }
        }

        protected double Length2
        {
            get
            {
                unsafe
                {
                    double result = BridgeFabrication.ReadDouble(BridgeFabrication.GetField(this.GetNativeInfo(), 1003));

                    GC.KeepAlive(this);

                    return result;
                }
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes new empty instance of an <see cref="Autodesk.Fabrication.DB.InsulationSpecificationTableEntry"/> class.
        /// </summary>
        internal InsulationSpecificationTableEntry(int nativeIndex, int nativeSpecId, InsulationSpecificationLibraryType library, bool canChange)
        {
            mNativeIndex = nativeIndex;
            mNativeSpecId = nativeSpecId;
            mCanChange = canChange;
            mLibrary = library;
        }

        /// <summary>
        /// Factory method that can instantiaative the appropriate object type for a Insulation Specification Type and Library.
        /// </summary>
        /// <param name="nativeIndex">The Index of the Insulation Table in the Database.</param>
        /// <param name="nativeSpecId">The Index of the Insulation Specification in the Database.</param>
        /// <param name="tableType">The Type of Insulation Specification whose entry the managed object represents.</param>
        /// <param name="library">The library of the Insulation Specification whose entry the managed object represents.</param>
        /// <param name="canChange">True whent the Insulation Specification can be changed.</param>
        internal static InsulationSpecificationTableEntry Create(int nativeIndex, int nativeSpecId, InsulationSpecificationTableType tableType, InsulationSpecificationLibraryType library, bool canChange)
        {
            unsafe
            {
                // Every creation writes the library into the native row, even when canChange is
                // false, so the row always carries the library its managed entry was built for.
                BridgeFabrication.WriteInt(BridgeFabrication.GetField(GetNativeInfoById(nativeIndex, nativeSpecId), 1000), (int)library);
                
                if (tableType == InsulationSpecificationTableType.SingleDimension)
                {
                    return new SingleDimensionInsulationSpecificationTableEntry(nativeIndex, nativeSpecId, library, canChange);
                }
                else
                {
                    // Tables that are not single-dimension still get single-dimension entries for
                    // the Pipework and Round libraries; every other library gets
                    // long-side/short-side entries.
                    switch (library)
                    {
                        case InsulationSpecificationLibraryType.Pipework:
                        case InsulationSpecificationLibraryType.Round:
                            return new SingleDimensionInsulationSpecificationTableEntry(nativeIndex, nativeSpecId, library, canChange);
                        default:
                            return new LongSideShortSideInsulationSpecificationTableEntry(nativeIndex, nativeSpecId, library, canChange);
                    }
                }
            }
        }


        /// <summary>
        /// The native entry at the index of the insulation specification.
        /// </summary>
        internal static unsafe SpecCauseEffect* GetNativeInfoById(int nativeIndex, int nativeSpecId)
        {
            return NativeMethods.GetSpecRow(nativeSpecId, nativeIndex, 1);
        }

        /// <summary>
        /// Gets the native object that contains the properties of this instance.
        /// </summary>
        internal unsafe SpecCauseEffect* GetNativeInfo()
        {
            // The native record is looked up by table index and spec id on every call and is never
            // cached on the instance.
            var info = GetNativeInfoById(mNativeIndex, mNativeSpecId);

            // Keeps this instance reachable until the lookup has finished, so a finalizer cannot
            // release unmanaged resources while the pointer is being obtained.
            GC.KeepAlive(this);

            return info;
        }

        #endregion

        #region Destructors
        protected virtual void Dispose(bool p_disposing)
        {
            // An explicit Dispose releases managed then unmanaged resources; the finalizer path
            // releases only unmanaged ones, because other managed objects may already have been
            // finalized.
            if (p_disposing)
            {
                this.DisposeImpl();

                return;
            }

            ReleaseUnmanagedResources();
        }

        public void Dispose()
        {
            Dispose(true);

            // Cleanup has already run, so the finalizer is not needed.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
