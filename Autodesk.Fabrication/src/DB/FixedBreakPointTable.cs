using System;

namespace Autodesk.Fabrication.DB;

/// <summary>
/// Creates a break point table
/// </summary>
public abstract class FixedBreakPointTable : IDisposable
{
	#region Private Implementation
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal int mConnectorId;
	#endregion

	#region Methods

	#region -ReleaseAllResources
	private void ReleaseAllResources()
	{
		// Managed resources are released before unmanaged ones, so an override can rely on this
		// order.
		ReleaseManagedResources();
		ReleaseUnmanagedResources();
	}

	#endregion

	#region -ReleaseOnlyUnmanagedResources
	private void ReleaseOnlyUnmanagedResources()
	{
		ReleaseUnmanagedResources();
	}

	#endregion

	#region #ReleaseManagedResources
	/// <summary>
	/// Performs cleanup for the managed resources of this instance. This will be called once only.
	/// </summary>
	protected virtual void ReleaseManagedResources() {}
	#endregion

	#region #ReleaseUnmanagedResources
	/// <summary>
	/// Performs cleanup for the unmanaged resources of this instance. This will be called once only.
	/// </summary>
	protected virtual void ReleaseUnmanagedResources() {}
	#endregion

	#endregion
	#region #.ctor
	/// <summary>
	/// Internal, so only types in this assembly can derive from the table.
	/// </summary>
	internal FixedBreakPointTable(int connectorId)
	{
		this.mConnectorId = connectorId;
	}
	#endregion

	#region #Dispose

	/// <summary>
	/// Disposes this instance of <see cref="FixedBreakPointTable"/>.
	/// </summary>
	/// <param name="disposing">Indicates whether this object should call the unmanaged dispose routine.</param>
	protected virtual void Dispose(bool disposing)
	{
		if (disposing)
		{
			ReleaseAllResources();
			return;
		}

		// When disposing is false the call comes from finalization, where other managed objects
		// may already have been collected, so only unmanaged cleanup runs.
		ReleaseOnlyUnmanagedResources();
	}
	#endregion
	#region #Dispose()
	/// <summary>
	/// Disposes this instance of <see cref="FixedBreakPointTable"/>.
	/// </summary>
	public void Dispose()
	{
		Dispose(true);
		// After an explicit dispose, tells the runtime not to finalize this object, so unmanaged
		// cleanup does not run a second time.
		GC.SuppressFinalize(this);
	}
	#endregion
	#region ©Members
	/// <summary>
	/// Gets the number of rows in the break point table.
	/// </summary>
	public abstract int RowCount {
		get;
	}

	/// <summary>
	/// Gets the number of columns in the break point table.
	/// </summary>
	public abstract int ColumnCount {
		get;
	}
	#endregion
}
