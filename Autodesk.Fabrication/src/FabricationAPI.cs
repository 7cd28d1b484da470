/*
 * Declares the enumerations that the Fabrication API and its DB namespace use for items,
 * connectors, ancillaries and specification locks, and then a set of opaque fixed-size value types
 * for native structures. Each struct holds one private field and relies on StructLayout Size to
 * reserve the full native footprint, so managed code can pass or embed one but cannot read its
 * members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication
{
	public enum AncillaryUsageEnum
	{
		Undefined,
		Loose,
		Connector,
		Seam,
		Splitter,
		AirturnVane,
		Hanger,
		Stiffener
	}

	public enum ConnectionType
	{
		Standard,
		Hanger,
		CentreLineAttachment,
		Positioning,
		NotFound
	}

	public enum InsulationStatus
	{
		None,
		Inside,
		Outside
	}

	public enum ItemConnectorShapeType
	{
		/// <summary>
		/// Undefined is -1 so that None starts at 0, which puts Quadro at 4.
		/// </summary>
		Undefined = -1,
		None,
		Rectangular,
		Round,
		Oval,
		Quadro
	}

	public enum ItemCutType
	{
		/// <summary>
		/// Numbering starts at 1, so DecoiledStraight is 2 and SpiralStraight is 3. Value 4 is
		/// skipped, and Lathe restarts at 5, which puts Rotary at 12.
		/// </summary>
		MachineCut = 1,
		DecoiledStraight,
		SpiralStraight,
		Lathe = 5,
		OvalStraight,
		DrawOnly,
		Sheared,
		Equipment,
		Pipework,
		Wrapped,
		Rotary
	}

	public enum ItemFittingLibrary
	{
		/// <summary>
		/// Each nonzero value is a distinct single bit; for example, Standard is 16, Pipework is
		/// 256 and Electrical is 512.
		/// </summary>
		NotSet = 0,
		Rectangular = 2,
		Circular = 4,
		Oval = 8,
		Standard = 0x10,
		Pipework = 0x100,
		Electrical = 0x200
	}

	public enum ItemProductListRowMoveDirection
	{
		/// <summary>
		/// The values are the signed unit steps -1 and +1.
		/// </summary>
		Up = -1,
		Down = 1
	}

	public enum ItemPropertyIgnoreField
	{
		/// <summary>
		/// Each value is set explicitly, so the order of members has no effect on their numbers.
		/// </summary>
		CutType = 40,
		MaterialName = 5078,
		Specification = 19,
		InsulationSpecification = 5171,
		Gauge = 23,
		MainFacing = 433,
		Insulation = 9,
		Notes = 8,
		SourceFilename = 6,
		Description = 3,
		CID = 39,
		SkinMaterial = 5046,
		SkinGauge = 5047,
		SectionName = 229,
		Status = 5019,
		ServiceName = 5026,
		Pallet = 174,
		BoxNo = 5178,
		OrderNumber = 17,
		ButtonCode = 5097,
		ButtonAlias = 5127,
		DrawingName = 5110,
		Zone = 5111,
		EquipmentTag = 5302,
		Alternate = 5112,
		SpoolName = 5113,
		Alias = 107,
		CustomData = 438,
		PCFSkey = 5447
	}

	public enum ItemType
	{
		DiskItem,
		JobItem
	}

	public enum SpecificationLockType
	{
		Unlocked,
		UserDefined,
		Catalogue,
		CarryOver,
		Service,
		ServiceTemplate
	}
}
namespace Autodesk.Fabrication.DB
{
	public enum AncillaryCostTypeEnum
	{
		NotSet,
		Value,
		PriceList
	}

	public enum AncillaryFabricationTimeTypeEnum
	{
		NotSet,
		Value,
		TimesTable
	}

	public enum AncillaryInstallationTimeTypeEnum
	{
		NotSet,
		Value,
		TimesTable
	}

	public enum AncillaryTypeEnum
	{
		Unknown,
		AirturnTrack,
		AirturnVane,
		AncillaryMaterial,
		Clip,
		Corner,
		Fixing,
		Gasket,
		Isolator,
		Sealant,
		SeamMaterial,
		SupportRod,
		TieRod
	}
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct GenericDongle
{
	/// <summary>
	/// Size pads this 8-byte field to 16 bytes.
	/// </summary>
	private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 72)]
internal struct UserInfoDatabase
{
	/// <summary>
	/// The 8-byte field covers only the start; Size reserves 72 bytes.
	/// </summary>
	private long data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _EXCEPTION_POINTERS
{
	private long data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID
{
	/// <summary>
	/// Size pads this 4-byte int to 16 bytes.
	/// </summary>
	private int data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct _RTL_CRITICAL_SECTION
{
	private long data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
internal struct _s__RTTIBaseClassDescriptor
{
	private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
	private int data;
}

[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
	/// <summary>
	/// Size pads this 4-byte int to 36 bytes.
	/// </summary>
	private int data;
}
