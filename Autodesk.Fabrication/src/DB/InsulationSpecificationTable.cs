/*
 * Holds the cached entries of one library type inside an insulation specification and forwards
 * edits to it. AddTableEntry appends a native row through the owning specification and caches the
 * new entry. DeleteTableEntry hands the work back to the specification, so native indices stay
 * consistent across all of its tables. The dispose hooks are empty, so disposing only suppresses
 * finalization.
 */
using Autodesk.Fabrication.Results;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Autodesk.Fabrication.DB;

public class InsulationSpecificationTable : IDisposable
{
	/// <summary>
	/// When InsulationSpecification.AddTableEntry creates the table, this holds the specification's
	/// native id.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal int mNativeId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal InsulationSpecification mSpec;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal List<InsulationSpecificationTableEntry> mEntries;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal InsulationSpecificationLibraryType mLibraryType;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal object mLock;

	public InsulationSpecificationLibraryType Library => mLibraryType;

	public ReadOnlyCollection<InsulationSpecificationTableEntry> Entries
	{
		get
		{
			ReadOnlyCollection<InsulationSpecificationTableEntry> result = mEntries.AsReadOnly();
			GC.KeepAlive(this);
			return result;
		}
	}

	/// <summary>
	/// Adds an entry of this table's library, with no material and no gauge, after the others.
	/// </summary>
	internal unsafe DBOperationResult AddTableEntry()
	{
		DBOperationResult result = new DBOperationResult();
		// The native call returns the new row's index, which becomes the entry's native index.
		int index = NativeMethods.AddSpecRow(mSpec.GetSpecInfo(), (int)mLibraryType);
		// Round and pipework entries take a single dimension, the others a long and a short side.
		InsulationSpecificationTableEntry entry = InsulationSpecificationTableEntry.Create(index, mNativeId, InsulationSpecificationTableType.LongSideShortSide, mLibraryType, mSpec.CanChange);
		// The entry received the specification's CanChange value as it stood when this call ran.
		mEntries.Add(entry);
		result.mReturnObject = entry;
		result.mMessage = "The table entry was successfully added";
		result.mStatus = ResultStatus.Succeeded;
		GC.KeepAlive(this);
		return result;
	}

	public DBOperationResult DeleteTableEntry(InsulationSpecificationTableEntry entry)
	{
		DBOperationResult result = new DBOperationResult();
		result.mStatus = ResultStatus.Failed;
		result.mMessage = "Internal error occurred.";
		InsulationSpecification insulationSpecification = mSpec;
		if (insulationSpecification != null)
		{
			// Deletion runs at the specification level, so the entry may belong to any table of
			// the same specification. A table without a specification returns the failed result
			// with the internal error message.
			result = insulationSpecification.DeleteTableEntry(entry);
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

	internal InsulationSpecificationTable(int nativeId, InsulationSpecificationLibraryType library, InsulationSpecification spec)
	{
		mNativeId = nativeId;
		mLibraryType = library;
		mSpec = spec;
		mLock = new object();
		mEntries = new List<InsulationSpecificationTableEntry>();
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
		Dispose(disposing: true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
