namespace Autodesk.Fabrication.DB
{
    using Autodesk.Fabrication.Results;
    using Autodesk.Fabrication.Internal;

    /// <summary>
    /// Represents a specification table entry that uses one dimension to identify a connector size. This is an abstract class, use one of
    /// its derived classes.
    /// </summary>
    public abstract class SingleDimensionSpecificationTableEntry : SpecificationTableEntry
    {
        /// <summary>
        /// Gets the size of this specification entry.
        /// </summary>
        /// <value>The size of this specification entry.</value>
        public double Size { get { return Length1; } }

        /// <summary>
        /// Sets the size for this specification entry.
        /// </summary>
        /// <param name="value">The new size of this specification entry. If a negative value is passed in, the operation fails.</param>
        /// <returns>Result status.</returns>
        public unsafe DBOperationResult SetSize(double value)
        {
            // The result starts as Failed, so every early return reports failure and only the path
            // that completes the write reports success.
            DBOperationResult result = new DBOperationResult();
            result.mStatus = ResultStatus.Failed;
            if (!mCanChange)
            {
                result.mMessage = "The table entry cannot be changed";
                return result;
            }

            // Zero is accepted. Only values below 0 are refused.
            if (value < 0) 
            {
                result.mMessage = "The value cannot be less than 0";
                return result;
            }
            
            // Writes SpecPropLength1, the same field that the long side setter writes for the first
            // dimension.
            NativeMethods.SetConnectorSpecificationTableEntryDouble(NativeMethods.GetDoubleProperty(GetNativeInfo(), SpecPropLength1), value);
            result.mMessage = "The length was successfully set";
            result.mStatus = ResultStatus.Succeeded;
            return result;
        }

        internal SingleDimensionSpecificationTableEntry(int nativeIndex, int nativeSpecId, bool canChange)
            : base(nativeIndex, nativeSpecId, canChange)
        {
        }
    }
}
