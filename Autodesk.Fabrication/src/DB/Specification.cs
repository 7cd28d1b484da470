/*
 * Wraps a native specification in a managed object with a cached list of tables, each holding
 * entries. Tables loads the list from native data whenever it is empty. DeleteTableEntry deletes
 * the native row first, then ReindexEntriesAfterDelete lowers the cached native indices above it
 * and drops the removed entry and any table it leaves empty. NotSet is a shared placeholder whose
 * CanChange is false. GetDomainFromLibrary maps a library type to a connector domain.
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

public class Specification : BaseSpecification
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal List<SpecificationTable> mTables;

	/// <summary>
	/// Created lazily by NotSet while holding the shared mNoneLock, the same lock the insulation
	/// placeholder uses.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal static Specification mNotSet;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool mIsNotSet;

	public static Specification NotSet
	{
		get
		{
			Specification result;
			try
			{
				Monitor.Enter(APIManagedObject.mNoneLock);
				if (mNotSet == null)
				{
					// Id 0 plus mIsNotSet marks the placeholder, and CanChange then refuses edits.
					mNotSet = new Specification(0);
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
	/// The tables of the specification, each with its entries.
	/// </summary>
	public ReadOnlyCollection<SpecificationTable> Tables
	{
		get
		{
			// Filled from native data when empty, like Database.ServiceTypes.
			if (mTables.Count == 0)
			{
				APIObjectFactory.TranslateNativeToManagedSpecificationTableObjectCollection(ref mTables, this);
			}
			ReadOnlyCollection<SpecificationTable> result = mTables.AsReadOnly();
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

	internal Specification(int nativeId)
		: base(nativeId)
	{
		bool initOk = false;
		try
		{
			mIsNotSet = false;
			mTables = new List<SpecificationTable>();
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
		// Same native lookup as the insulation specification, but with 0 instead of 1 as the
		// second argument.
		SpecInfo* info = NativeMethods.GetSpecInfo(mNativeId, 0);
		GC.KeepAlive(this);
		return info;
	}

	/// <summary>
	/// Deletes an entry of one of this specification's tables; later entries move down.
	/// </summary>
	internal unsafe DBOperationResult DeleteTableEntry(SpecificationTableEntry entry)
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
			result.mMessage = "The specification cannot be changed";
			return result;
		}
		// Only tables already cached in mTables are searched, so an entry from another
		// specification fails here without touching native data.
		if (!mTables.Exists(table => table.mEntries.Contains(entry)))
		{
			result.mMessage = "The table entry is not in this specification";
			return result;
		}
		// The native row is removed before the cached indices are shifted, so the two agree again
		// once both steps are done.
		NativeMethods.DeleteSpecRow(GetSpecInfo(), entry.mNativeIndex);
		ReindexEntriesAfterDelete(entry.mNativeIndex);
		result.mMessage = "The table entry was successfully deleted";
		result.mStatus = ResultStatus.Succeeded;
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// Standard and any value outside the listed cases both give NotSet.
	/// </summary>
	internal static ConnectorDomainType GetDomainFromLibrary(SpecificationLibraryType library)
	{
		return library switch
		{
			SpecificationLibraryType.Rectangular => ConnectorDomainType.HVAC, 
			SpecificationLibraryType.Round => ConnectorDomainType.HVAC, 
			SpecificationLibraryType.FlatOval => ConnectorDomainType.HVAC, 
			SpecificationLibraryType.Standard => ConnectorDomainType.NotSet, 
			SpecificationLibraryType.Pipework => ConnectorDomainType.Pipework, 
			SpecificationLibraryType.Electrical => ConnectorDomainType.ElectricalContainment, 
			_ => ConnectorDomainType.NotSet, 
		};
	}

	/// <summary>
	/// Returns 1 if it removed an entry, else 0. For example, with rows 0 to 3 and index 1, the
	/// entry at 1 is removed and rows 2 and 3 become 1 and 2.
	/// </summary>
	private int ReindexEntriesAfterDelete(int index)
	{
		int result = 0;
		int tableIndex = 0;
		if (0 < mTables.Count)
		{
			do
			{
				SpecificationTable specificationTable = mTables[tableIndex];
				int entryIndex = 0;
				if (0 < specificationTable.mEntries.Count)
				{
					do
					{
						SpecificationTableEntry specificationTableEntry = specificationTable.mEntries[entryIndex];
						int nativeIndex = specificationTableEntry.mNativeIndex;
						if (nativeIndex > index)
						{
							specificationTableEntry.mNativeIndex = nativeIndex - 1;
						}
						else if (nativeIndex == index)
						{
							specificationTable.mEntries.Remove(specificationTableEntry);
							result = 1;
							// The next entry slid into this slot after Remove, so stepping back
							// lets the loop visit it.
							entryIndex--;
							if (specificationTable.mEntries.Count == 0)
							{
								mTables.Remove(specificationTable);
								// Revisits the slot the removed table left. An emptied mTables is
								// reloaded from native data on the next read of Tables.
								tableIndex--;
							}
						}
						entryIndex++;
					}
					while (entryIndex < specificationTable.mEntries.Count);
				}
				tableIndex++;
			}
			while (tableIndex < mTables.Count);
		}
		GC.KeepAlive(this);
		return result;
	}
}
