/*
 * Arguments for an item about to be added to a job; it is raised as cancellable, so Cancel accepts
 * writes.
 */
using System.Diagnostics;

namespace Autodesk.Fabrication.Events;

public class FabricationAPIItemAddingToJobEventArgs : FabricationAPIEventArgs
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal Item mItem;

	public Item Item => mItem;

	internal FabricationAPIItemAddingToJobEventArgs()
		: base(true)
	{
	}
}
