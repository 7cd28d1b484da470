/*
 * Holds the identifiers of a catalog gauge size: material, gauge, size index, machine type and a
 * change flag. The round, pipework and rectangular subclasses, and the electrical containment one
 * that derives from rectangular, pass all five values unchanged to the base constructor. After
 * construction, UpdateNativeIndex is the only method that changes a field. Both release hooks are
 * empty, so Dispose does its work by calling the base Dispose with the same flag.
 */
using DotNetInstrumentation;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Abstract base class that represents a gauge size (as defined in catalogs).
    /// </summary>
    /// <seealso cref="Autodesk.Fabrication.APIManagedObject" />
    public abstract class GaugeSize : APIManagedObject
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mMaterialId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mGaugeId;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mMachineType;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mGaugeSizeIndex;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal bool mCanChange;

        /// <summary>
        /// The parameter order puts gaugeSizeIndex before machineType, and every subclass passes
        /// its arguments in that same order. If an assignment throws, the base is disposed and the
        /// exception is rethrown, so the caller never receives a half-built object.
        /// </summary>
        internal GaugeSize(int materialId, int gaugeId, int gaugeSizeIndex, int machineType, bool canChange)
        {
            try
            {
                mMaterialId = materialId;
                mGaugeId = gaugeId;
                mGaugeSizeIndex = gaugeSizeIndex;
                mMachineType = machineType;
                mCanChange = canChange;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Replaces only the size index and leaves the other four values as set at construction. No
        /// range check is made, so any int, negative included, is stored as given.
        /// </summary>
        internal void UpdateNativeIndex(int newGaugeSizeIndex)
        {
            mGaugeSizeIndex = newGaugeSizeIndex;
        }

        protected override void ReleaseManagedResources()
        {
        }

        protected override void ReleaseUnmanagedResources()
        {
        }

        /// <summary>
        /// When disposing is true, both hooks run and the base gets true. When it is false, only
        /// the unmanaged hook runs and the base gets false. The finally blocks make sure the base
        /// Dispose still runs if a hook throws.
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
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

    /// <summary>
    /// Class that represents a round gauge size.
    /// </summary>
    /// <seealso cref="Autodesk.Fabrication.DB.GaugeSize" />
    public class RoundGaugeSize : GaugeSize
    {
        /// <summary>
        /// Adds nothing to the base; only the type marks the size as round.
        /// </summary>
        internal RoundGaugeSize(int materialId, int gaugeId, int gaugeSizeIndex, int machineType, bool canChange)
            : base(materialId, gaugeId, gaugeSizeIndex, machineType, canChange)
        {
        }
    }

    /// <summary>
    /// Class that represents a pipework gauge size.
    /// </summary>
    /// <seealso cref="Autodesk.Fabrication.DB.GaugeSize" />
    public class PipeworkGaugeSize : GaugeSize
    {
        /// <summary>
        /// Adds nothing to the base; only the type marks the size as pipework.
        /// </summary>
        internal PipeworkGaugeSize(int materialId, int gaugeId, int gaugeSizeIndex, int machineType, bool canChange)
            : base(materialId, gaugeId, gaugeSizeIndex, machineType, canChange)
        {
        }
    }

    /// <summary>
    /// Class that represents a rectangular gauge size.
    /// </summary>
    /// <seealso cref="Autodesk.Fabrication.DB.GaugeSize" />
    public class RectangularGaugeSize : GaugeSize
    {
        /// <summary>
        /// Adds nothing to the base; only the type marks the size as rectangular.
        /// </summary>
        internal RectangularGaugeSize(int materialId, int gaugeId, int gaugeSizeIndex, int machineType, bool canChange)
            : base(materialId, gaugeId, gaugeSizeIndex, machineType, canChange)
        {
        }
    }

    /// <summary>
    /// Class that represents a electrical containment gauge size.
    /// </summary>
    /// <seealso cref="Autodesk.Fabrication.DB.GaugeSize" />
    public class ElectricalContainmentGaugeSize : RectangularGaugeSize
    {
        /// <summary>
        /// Because it derives from RectangularGaugeSize, a type test for RectangularGaugeSize also
        /// matches this class.
        /// </summary>
        internal ElectricalContainmentGaugeSize(int materialId, int gaugeId, int gaugeSizeIndex, int machineType, bool canChange)
            : base(materialId, gaugeId, gaugeSizeIndex, machineType, canChange)
        {
        }
    }
}
