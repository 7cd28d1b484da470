namespace Autodesk.Fabrication.DB
{
    using Autodesk.Fabrication.Results;

    /// <summary>
    /// Represents a Oval specification table entry that uses long side and short side to identify a connector size.
    /// </summary>
    public class LongSideShortSideOvalSpecificationTableEntry : LongSideShortSideSpecificationTableEntry
    {
        /// <summary>
        /// Gets the gauge of this specification entry.
        /// </summary>
        /// <value>The gauge of this specification entry.</value>
        public Gauge Gauge { get { return GetGauge(); } }

        /// <summary>
        /// Sets the gauge for this specification entry.
        /// </summary>
        /// <param name="gauge">The new gauge of this specification entry.</param>
        /// <returns>Result status.</returns>
        public DBOperationResult SetGauge(Gauge gauge)
        {
            // The base SetGaugeInternal does the checks and the write. This only exposes it on
            // this entry type.
            return SetGaugeInternal(gauge);
        }

        internal LongSideShortSideOvalSpecificationTableEntry(int nativeIndex, int nativeSpecId, bool canChange)
            : base(nativeIndex, nativeSpecId, canChange)
        {
        }
    }
}
