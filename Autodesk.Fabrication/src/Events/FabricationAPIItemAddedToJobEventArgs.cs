/*
 * Arguments for an item already added to a job; the item is set internally and the event cannot be
 * cancelled.
 */
using System.Diagnostics;

namespace Autodesk.Fabrication.Events;

public class FabricationAPIItemAddedToJobEventArgs : FabricationAPIEventArgs
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal Item mItem;

	public Item Item => mItem;

	internal FabricationAPIItemAddedToJobEventArgs()
		: base(false)
	{
	}
}
