// Stands in for the host's native engine: the product database.
namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// The engine's database objects that the API imports with using static.
    /// </summary>
    internal static unsafe partial class FabricationObject
    {
    }
}
