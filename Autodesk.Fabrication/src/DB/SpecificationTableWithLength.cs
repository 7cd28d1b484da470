/*
 * A specification table that exposes its length publicly. The setter goes through SetTableLength,
 * so negative, unchanged or locked values are dropped without an error.
 */
namespace Autodesk.Fabrication.DB;

public class SpecificationTableWithLength : SpecificationTable
{
	public double TableLength
	{
		get
		{
			return mTableLength;
		}
		set
		{
			SetTableLength(value);
		}
	}

	internal SpecificationTableWithLength(int nativeInfoIndex, int materialId, SpecificationLibraryType library, SpecificationValidForType validFor, double tableLength, Specification spec)
		: base(nativeInfoIndex, materialId, library, validFor, tableLength, spec)
	{
	}
}
