/*
 * Arguments for an item that has been updated; it cannot be cancelled.
 */
namespace Autodesk.Fabrication.Events;

public class FabricationAPIItemUpdatedEventArgs : FabricationAPIEventArgs
{
	internal FabricationAPIItemUpdatedEventArgs()
		: base(false)
	{
	}
}
