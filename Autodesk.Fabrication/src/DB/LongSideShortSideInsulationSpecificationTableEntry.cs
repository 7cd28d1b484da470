/*
 * An insulation table entry sized by a long side and a short side, with a setter that checks its
 * input before writing native fields.
 */
using Autodesk.Fabrication.Results;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.DB;

public class LongSideShortSideInsulationSpecificationTableEntry : InsulationSpecificationTableEntry
{
	public double LongSide => Length1;

	public double ShortSide => Length2;

	public unsafe DBOperationResult SetLongSideShortSide(double longSide, double shortSide)
	{
		DBOperationResult result = new DBOperationResult();
		result.mStatus = ResultStatus.Failed;
		// Checks run in order and the first failure returns, so nothing is written unless all of
		// them pass. Equal sides are allowed: 10 and 10 pass, while 5 and 10 fail the last check.
		if (!mCanChange)
		{
			result.mMessage = "The table entry cannot be changed";
			return result;
		}
		if (longSide < 0.0)
		{
			result.mMessage = "The longSide cannot be less than 0";
			return result;
		}
		if (shortSide < 0.0)
		{
			result.mMessage = "The shortSide cannot be less than 0";
			return result;
		}
		if (longSide < shortSide)
		{
			result.mMessage = "The longSide cannot be less than the shortSide";
			return result;
		}
		// The two values go to separate native fields of the entry's record, the long side first.
		Module1.SpecField_SetDouble(Module1.Spec_GetField(GetNativeInfo(), 1001), longSide);
		Module1.SpecField_SetDouble(Module1.Spec_GetField(GetNativeInfo(), 1003), shortSide);
		result.mMessage = "The length was successfully set";
		result.mStatus = ResultStatus.Succeeded;
		return result;
	}

	internal LongSideShortSideInsulationSpecificationTableEntry(int nativeId, int nativeSpecId, InsulationSpecificationLibraryType library, [MarshalAs(UnmanagedType.U1)] bool canChange)
		: base(nativeId, nativeSpecId, library, canChange)
	{
	}
}
