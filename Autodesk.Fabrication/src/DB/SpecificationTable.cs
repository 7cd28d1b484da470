/*
 * A cached table of a specification, holding its entries and the material id, library, valid-for
 * type and length it was created with. Deletions go to the owning specification, and editing
 * depends on that specification's CanChange. Create picks the plain or the length-carrying
 * subclass from a mode number. SetTableLength writes a new length into every cached entry's native
 * record before updating the cached value.
 */
using Autodesk.Fabrication.Results;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.DB;

public partial class SpecificationTable : IDisposable
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal Specification mSpec;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal int mNativeId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal List<SpecificationTableEntry> mEntries;

	/// <summary>
	/// A negative id maps to the shared Any material in the Material getter.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal int mMaterialId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal SpecificationLibraryType mLibraryType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal SpecificationValidForType mValidForType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal double mTableLength;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal object mLock;

	public Material Material
	{
		get
		{
			int materialId = mMaterialId;
			if (materialId < 0)
			{
				// Negative ids skip the database lookup and return the shared Any material.
				Material anyMaterial = Autodesk.Fabrication.DB.Material.Any;
				GC.KeepAlive(this);
				return anyMaterial;
			}
			Material material = Database.LocateMaterial(materialId);
			GC.KeepAlive(this);
			return material;
		}
	}

	public SpecificationLibraryType Library => mLibraryType;

	public ReadOnlyCollection<SpecificationTableEntry> Entries
	{
		get
		{
			ReadOnlyCollection<SpecificationTableEntry> result = mEntries.AsReadOnly();
			GC.KeepAlive(this);
			return result;
		}
	}

	/// <summary>
	/// Indicates that the table may be modified, as its specification may.
	/// </summary>
	public bool CanChange
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// A table with no specification can never be changed.
			bool result = mSpec != null && mSpec.CanChange;
			GC.KeepAlive(this);
			return result;
		}
	}

	public SpecificationValidForType ValidFor => mValidForType;

	public DBOperationResult DeleteTableEntry(SpecificationTableEntry entry)
	{
		DBOperationResult result = new DBOperationResult();
		result.mStatus = ResultStatus.Failed;
		result.mMessage = "An internal error occured";
		Specification specification = mSpec;
		if (specification != null)
		{
			// The specification searches all of its tables, so the entry need not be in this one.
			// With no specification, the failed result with the internal error message is
			// returned.
			result = specification.DeleteTableEntry(entry);
		}
		GC.KeepAlive(this);
		return result;
	}

	protected virtual void ReleaseManagedResources()
	{
	}

	protected virtual void ReleaseUnmanagedResources()
	{
	}

	private void ReleaseAllResources()
	{
		ReleaseManagedResources();
		ReleaseUnmanagedResources();
	}

	private void ReleaseUnmanagedResourcesOnly()
	{
		ReleaseUnmanagedResources();
	}

	protected double GetTableLength()
	{
		// Returns the value cached at creation or at the last accepted set, not a fresh native
		// read.
		return mTableLength;
	}

	protected unsafe void SetTableLength(double value)
	{
		// The call is silently ignored when editing is not allowed, the value is negative, or it
		// equals the current length; nothing reports the outcome.
		if (!CanChange || value < 0.0 || value == mTableLength)
		{
			return;
		}
		ReadOnlyCollection<SpecificationTableEntry> entries = Entries;
		// Only cached entries are written. For example, setting 1200 on a table with three entries
		// writes the length field of each of the three native records, then caches 1200.
		for (int i = 0; i < entries.Count; i++)
		{
			Module1.SpecField_SetDouble(Module1.Spec_GetField(entries[i].GetNativeInfo(), SpecificationTableEntry.SpecPropTableLength), value);
		}
		mTableLength = value;
	}

	internal SpecificationTable(int nativeInfoId, int materialId, SpecificationLibraryType library, SpecificationValidForType validFor, double tableLength, Specification spec)
	{
		mNativeId = nativeInfoId;
		mMaterialId = materialId;
		mSpec = spec;
		mLibraryType = library;
		mValidForType = validFor;
		mTableLength = tableLength;
		mLock = new object();
		mEntries = new List<SpecificationTableEntry>();
	}

	internal static SpecificationTable Create(int mode, int nativeId, int materialId, SpecificationLibraryType library, SpecificationValidForType validFor, double tableLength, Specification spec)
	{
		// Modes 0 and 1 give a plain table and modes 2 and 3 a table with a length; any other mode
		// throws InvalidOperationException.
		return mode switch
		{
			0 => new SpecificationTable(nativeId, materialId, library, validFor, tableLength, spec), 
			1 => new SpecificationTable(nativeId, materialId, library, validFor, tableLength, spec), 
			2 => new SpecificationTableWithLength(nativeId, materialId, library, validFor, tableLength, spec), 
			3 => new SpecificationTableWithLength(nativeId, materialId, library, validFor, tableLength, spec), 
			_ => throw new InvalidOperationException("Invalid Mode when trying to create new specification table"), 
		};
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseAllResources();
			return;
		}
		ReleaseUnmanagedResourcesOnly();
	}

	public void Dispose()
	{
		// The release hooks are empty here, so unless a subclass overrides them this only
		// suppresses finalization.
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
