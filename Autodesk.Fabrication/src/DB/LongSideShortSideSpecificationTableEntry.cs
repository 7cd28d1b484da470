namespace Autodesk.Fabrication.DB
{
    using Autodesk.Fabrication.Results;
    using Autodesk.Fabrication.Internal;
    
    /// <summary>
    /// Represents a specification table entry that uses long side and short side to identify a connector size. This is an abstract class, use one of
    /// its derived classes.
    /// </summary>
    public abstract class LongSideShortSideSpecificationTableEntry : SpecificationTableEntry
    {
        /// <summary>
        /// Gets the long side of this specification entry.
        /// </summary>
        /// <value>The long side of this specification entry.</value>
        public double LongSide { get { return Length1; } }

        /// <summary>
        /// Gets the short side of this specification entry.
        /// </summary>
        /// <value>The short side of this specification entry.</value>
        public double ShortSide { get { return Length2; } }

        /// <summary>
        /// Sets the long side and short side for this specification entry.
        /// </summary>
        /// <param name="longSide">The new long side of this specification entry. If a negative value is passed in, the operation fails.</param>
        /// <param name="shortSide">The new short side of this specification entry. If a negative value is passed in, the operation fails.</param>
        /// <returns>The result status of the operation.</returns>
        public unsafe DBOperationResult SetLongSideShortSide(double longSide, double shortSide)
        {
            DBOperationResult result = new DBOperationResult();
            result.mStatus = ResultStatus.Failed;
            if (!mCanChange)
            {
                result.mMessage = "The table entry cannot be changed";
                return result;
            }

            // The checks run in this order, so a negative long side is reported before any short
            // side problem.
            if (longSide < 0)
            {
                result.mMessage = "The longSide cannot be less than 0";
                return result;
            }

            if (shortSide < 0)
            {
                result.mMessage = "The shortSide cannot be less than 0";
                return result;
            }

            // Equal sides pass. For example, 10 by 10 is accepted, while a long side of 8 with a
            // short side of 10 fails.
            if (longSide < shortSide) 
            {
                result.mMessage = "The longSide cannot be less than the shortSide";
                return result;
            }

            // Both writes happen only after every check has passed, so a rejected call leaves both
            // sides unchanged.
            NativeMethods.SetConnectorSpecificationTableEntryDouble(NativeMethods.GetDoubleProperty(GetNativeInfo(), SpecPropLength1), longSide);
            NativeMethods.SetConnectorSpecificationTableEntryDouble(NativeMethods.GetDoubleProperty(GetNativeInfo(), SpecPropLength2), shortSide);

            result.mMessage = "The length was successfully set";
            result.mStatus = ResultStatus.Succeeded;
            return result;
        }

        internal LongSideShortSideSpecificationTableEntry(int nativeIndex, int nativeSpecId, bool canChange)
            : base(nativeIndex, nativeSpecId, canChange)
        {
        }
    }
}
