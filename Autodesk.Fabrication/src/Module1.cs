/*
 * Calls each DBLoader entry point once in a fixed order, passing empty strings to both load calls.
 */
using FabricationCore.Internal;

internal partial class Module1
{
	internal static void ForceSymbolsForAPIUnitTest()
	{
		DBLoader.Init();
		DBLoader.LoadConfig("");
		DBLoader.LoadJob("");
		DBLoader.LoadItemFolders();
		DBLoader.Uninitialise();
		DBLoader.SetOwnerMode(true);
	}
}
