namespace Autodesk.Fabrication.DB
{
    using System;
    using Autodesk.Fabrication.Results;
    using Autodesk.Fabrication.Internal;

    /// <summary>
    /// Represents a specification table entry for Pipework that uses one dimension to identify a connector size.
    /// It is for internal use only.
    /// </summary>
    public class SingleDimensionPipeworkSpecificationTableEntry : SingleDimensionSpecificationTableEntry
    {
        #region Not Exposed for External Use

        /// <summary>
        /// The stored marker for a pipe OD that is not used is -1000000, while callers see and pass
        /// -1. PipeOD and SetPipeOD convert between the two, so both constants must change
        /// together.
        /// </summary>
        private const double PipeOdNotUsed = -1000000.0;
        private const double PipeOdNotUsedActualValue = -1.0;

        /// <summary>
        /// Gets the standard length of this Pipework specification. This is the allowed length.
        /// </summary>
        /// <value>The standard length of Pipework specification.</value>
        internal unsafe double StandardLength
        {
            get
            {
                // Reads property 3004, the same id SetStandardLength writes.
                double length = NativeMethods.GetConnectorSpecificationTableEntryDouble(NativeMethods.GetDoubleProperty(GetNativeInfo(), 3004));
                // Keeps this object alive until the native read has finished.
                GC.KeepAlive(this);
                return length;
            }
        }
        /// <summary>
        /// Gets the Pipe OD for this specification.
        /// </summary>
        /// <value>The Pipe OD of this Pipework specification.</value>
        internal unsafe double PipeOD
        {
            get
            {
                double od = NativeMethods.GetConnectorSpecificationTableEntryDouble(NativeMethods.GetDoubleProperty(GetNativeInfo(), 3019));
                // The stored marker is turned into -1 for callers. For example, -1000000 gives -1,
                // and 12.5 gives 12.5.
                return od == PipeOdNotUsed ? PipeOdNotUsedActualValue : od;
            }
        }

        /// <summary>
        /// Sets Pipe standard length for this Pipework specification. This is the allowed length.
        /// </summary>
        /// <param name="value">The new standard length of this Pipework specification entry. If a negative value is passed in, the operation fails.</param>
        /// <returns>Result status.</returns>
        internal unsafe DBOperationResult SetStandardLength(double value)
        {
            DBOperationResult result = new DBOperationResult();
            result.mStatus = ResultStatus.Failed;
            if (!mCanChange)
            {
                result.mMessage = "The table entry cannot be changed";
                return result;
            }

            // Zero is accepted. Only values below 0 are refused, as in SetSize.
            if (value < 0)
            {
                result.mMessage = "The value cannot be less than 0";
                return result;
            }

            NativeMethods.SetConnectorSpecificationTableEntryDouble(NativeMethods.GetDoubleProperty(GetNativeInfo(), 3004), value);
            result.mMessage = "The length was successfully set";
            result.mStatus = ResultStatus.Succeeded;
            return result;
        }

        /// <summary>
        /// Sets the Pipe OD for this Pipework specification.
        /// </summary>
        /// <param name="value">The new Pipe OD of this Pipework specification. If a negative value is passed in, the operation fails. 
        /// Set this parameter to -1, if the specification is not defined by Pipe OD.</param>
        /// <returns>Result status.</returns>
        internal unsafe DBOperationResult SetPipeOD(double value)
        {
            DBOperationResult result = new DBOperationResult();
            result.mStatus = ResultStatus.Failed;

            if (!mCanChange)
            {
                result.mMessage = "The table entry cannot be changed";
                return result;
            }

            // -1 is the only negative value accepted. For example, -1 is stored as -1000000, 0 is
            // stored as 0, and -2 fails with no write.
            if (value < 0.0 && value != PipeOdNotUsedActualValue)
            {
                result.mMessage = "The value cannot be less than 0";
                return result;
            }
            // Turns the caller's -1 back into the stored marker so that PipeOD returns -1 again.
            double valueToSet = (value == PipeOdNotUsedActualValue) ? PipeOdNotUsed : value;
            NativeMethods.SetConnectorSpecificationTableEntryDouble(NativeMethods.GetDoubleProperty(GetNativeInfo(), 3019), valueToSet);
            result.mMessage = "The pipe OD was successfully set";
            result.mStatus = ResultStatus.Succeeded;
            return result;
        }
        #endregion

        internal SingleDimensionPipeworkSpecificationTableEntry(int nativeIndex, int nativeSpecId, bool canChange)
            : base(nativeIndex, nativeSpecId, canChange)
        {
        }
    }
}
