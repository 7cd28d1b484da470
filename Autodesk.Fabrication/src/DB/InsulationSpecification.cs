/*
 * Wraps a native insulation specification in a managed object that keeps a cached list of tables,
 * each grouping entries of one library type. Tables fills that list from native data whenever it
 * is empty. AddTableEntry finds or creates the table for a library and lets that table append a
 * native row. DeleteTableEntry removes the native row first, then ReindexEntriesAfterDelete brings
 * every cached entry's native index back in line. NotSet is a shared placeholder whose CanChange
 * is false, so an edit through it gets a failed result.
 */
using Autodesk.Fabrication.Results;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Fabrication.APIInternal;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Autodesk.Fabrication.DB;

public partial class InsulationSpecification : BaseSpecification
{
	/// <summary>
	/// Created on the first read of NotSet while holding the shared mNoneLock, so concurrent
	/// callers get one instance.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static InsulationSpecification mNotSet;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool mIsNotSet;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal List<InsulationSpecificationTable> mTables;

	public static InsulationSpecification NotSet
	{
		get
		{
			InsulationSpecification result;
			try
			{
				Monitor.Enter(APIManagedObject.mNoneLock);
				if (mNotSet == null)
				{
					// Native id 0 with mIsNotSet set marks the placeholder, and CanChange then
					// reports false whatever the database allows.
					mNotSet = new InsulationSpecification(0);
					mNotSet.mIsNotSet = true;
				}
				result = mNotSet;
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				Monitor.Exit(APIManagedObject.mNoneLock);
			}
			return result;
		}
	}

	public bool IsNotSet
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return mIsNotSet;
		}
	}

	/// <summary>
	/// The tables of the insulation specification, one a library, each with its entries.
	/// </summary>
	public ReadOnlyCollection<InsulationSpecificationTable> Tables
	{
		get
		{
			// Filled from native data when empty, like Database.ServiceTypes.
			if (mTables.Count == 0)
			{
				APIObjectFactory.TranslateNativeToManagedInsulationSpecificationTableObjectCollection(ref mTables, this);
			}
			ReadOnlyCollection<InsulationSpecificationTable> result = mTables.AsReadOnly();
			GC.KeepAlive(this);
			return result;
		}
	}

	public override bool CanChange
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsNotSet)
			{
				return false;
			}
			return base.CanChange;
		}
	}

	public unsafe bool IsDoubleWall
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// Any nonzero native answer counts as double wall.
			bool result = Module1.Spec_IsDoubleWall(GetSpecInfo()) != 0;
			GC.KeepAlive(this);
			return result;
		}
	}

	public DBOperationResult AddTableEntry(InsulationSpecificationLibraryType library)
	{
		DBOperationResult result = new DBOperationResult();
		result.mStatus = ResultStatus.Failed;
		if (!Enum.IsDefined(typeof(InsulationSpecificationLibraryType), library))
		{
			result.mMessage = "Invalid library enum value";
			GC.KeepAlive(this);
			return result;
		}
		if (!CanChange)
		{
			result.mMessage = "The insulation specification cannot be changed";
			return result;
		}
		int i = 0;
		bool tableFound = false;
		// Reading Tables.Count rather than mTables.Count loads the cached tables from native data
		// before mTables is indexed. The loop stops at the first table of the requested library,
		// so at most one table gets the new entry.
		for (; i < Tables.Count; i++)
		{
			InsulationSpecificationTable insulationSpecificationTable = mTables[i];
			if (insulationSpecificationTable.mLibraryType == library)
			{
				tableFound = true;
				result = insulationSpecificationTable.AddTableEntry();
			}
			if (tableFound)
			{
				break;
			}
		}
		if (!tableFound)
		{
			// No table of that library exists yet, so a new one is built with this specification's
			// own native id and kept in mTables, where the next call for the same library finds
			// it.
			InsulationSpecificationTable newTable = new InsulationSpecificationTable(mNativeId, library, this);
			mTables.Add(newTable);
			result = newTable.AddTableEntry();
		}
		GC.KeepAlive(this);
		return result;
	}

	internal InsulationSpecification(int nativeId)
		: base(nativeId)
	{
		// Same guard as the base constructor: only a throw before initOk is set leads to disposal.
		bool initOk = false;
		try
		{
			mIsNotSet = false;
			mTables = new List<InsulationSpecificationTable>();
			initOk = true;
		}
		finally
		{
			if (!initOk)
			{
				base.Dispose(true);
			}
		}
	}

	internal override unsafe SpecInfo* GetSpecInfo()
	{
		SpecInfo* info = NativeMethods.GetSpecInfo(mNativeId, 1);
		GC.KeepAlive(this);
		return info;
	}

	/// <summary>
	/// Deletes an entry of one of this specification's tables; later entries move down.
	/// </summary>
	internal unsafe DBOperationResult DeleteTableEntry(InsulationSpecificationTableEntry entry)
	{
		DBOperationResult result = new DBOperationResult();
		result.mStatus = ResultStatus.Failed;
		if (entry == null)
		{
			result.mMessage = "The table entry cannot be null";
			return result;
		}
		if (!CanChange)
		{
			result.mMessage = "The insulation specification cannot be changed";
			return result;
		}
		// Membership is checked across all cached tables before any native call, so an entry from
		// another specification is refused without deleting a native row.
		if (!mTables.Exists(table => table.mEntries.Contains(entry)))
		{
			result.mMessage = "The table entry is not in this insulation specification";
			return result;
		}
		// The native row goes first. The entry's native index is then passed on; for example,
		// deleting row 2 of rows 0 to 3 drops that entry and turns row 3 into row 2.
		NativeMethods.DeleteSpecRow(GetSpecInfo(), entry.mNativeIndex);
		ReindexEntriesAfterDelete(entry.mNativeIndex);
		result.mMessage = "The table entry was successfully deleted";
		result.mStatus = ResultStatus.Succeeded;
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// Walks every cached table and entry. Indices above the deleted one drop by one, the entry at
	/// that index is removed, and a table left empty is removed too. Returns 1 if an entry was
	/// removed, else 0.
	/// </summary>
	private int ReindexEntriesAfterDelete(int index)
	{
		int result = 0;
		int tableIndex = 0;
		if (0 < mTables.Count)
		{
			do
			{
				InsulationSpecificationTable insulationSpecificationTable = mTables[tableIndex];
				int entryIndex = 0;
				if (0 < insulationSpecificationTable.mEntries.Count)
				{
					do
					{
						InsulationSpecificationTableEntry insulationSpecificationTableEntry = insulationSpecificationTable.mEntries[entryIndex];
						int nativeIndex = insulationSpecificationTableEntry.mNativeIndex;
						if (nativeIndex > index)
						{
							insulationSpecificationTableEntry.mNativeIndex = nativeIndex - 1;
						}
						else if (nativeIndex == index)
						{
							insulationSpecificationTable.mEntries.Remove(insulationSpecificationTableEntry);
							result = 1;
							// Stepping back means the following entry, which slid into this slot
							// after Remove, is not skipped.
							entryIndex--;
							if (insulationSpecificationTable.mEntries.Count == 0)
							{
								mTables.Remove(insulationSpecificationTable);
								// Stepping back revisits the slot of the removed table. Once the
								// last table goes, mTables is empty and the next read of Tables
								// reloads it from native data.
								tableIndex--;
							}
						}
						entryIndex++;
					}
					while (entryIndex < insulationSpecificationTable.mEntries.Count);
				}
				tableIndex++;
			}
			while (tableIndex < mTables.Count);
		}
		GC.KeepAlive(this);
		return result;
	}
}
