/*
 * An insulation table entry sized by a single dimension, whose setter checks the value before
 * writing one native field.
 */
using Autodesk.Fabrication.Results;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.DB;

public class SingleDimensionInsulationSpecificationTableEntry : InsulationSpecificationTableEntry
{
	public double Size => Length1;

	public unsafe DBOperationResult SetSize(double value)
	{
		DBOperationResult result = new DBOperationResult();
		result.mStatus = ResultStatus.Failed;
		if (!mCanChange)
		{
			result.mMessage = "The table entry cannot be changed";
			return result;
		}
		// Zero is accepted and only negative sizes are refused. A refused or unchangeable call
		// leaves the native field untouched.
		if (value < 0.0)
		{
			result.mMessage = "The value cannot be less than 0";
			return result;
		}
		Module1.SpecField_SetDouble(Module1.Spec_GetField(GetNativeInfo(), 1001), value);
		result.mMessage = "The length was successfully set";
		result.mStatus = ResultStatus.Succeeded;
		return result;
	}

	internal SingleDimensionInsulationSpecificationTableEntry(int nativeId, int nativeSpecId, InsulationSpecificationLibraryType library, [MarshalAs(UnmanagedType.U1)] bool canChange)
		: base(nativeId, nativeSpecId, library, canChange)
	{
	}
}
