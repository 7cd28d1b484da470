/*
 * Arguments for an item about to be updated; it is raised as cancellable.
 */
namespace Autodesk.Fabrication.Events;

public class FabricationAPIItemUpdatingEventArgs : FabricationAPIEventArgs
{
	internal FabricationAPIItemUpdatingEventArgs()
		: base(true)
	{
	}
}
