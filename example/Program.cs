/*
 * Runs the host's start-up of the engine with the sample configuration, job and item folders, then
 * prints a few API reads and shuts the engine down.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Fabrication;
using Autodesk.Fabrication.ApplicationServices;
using Autodesk.Fabrication.Content;
using Autodesk.Fabrication.DB;
using Autodesk.Fabrication.PrintObjects;
using Autodesk.Fabrication.LineWeights;
using Autodesk.Fabrication.Units;
using FabricationCore.Internal;

// The host's part: start the engine and load the sample configuration and job.
string sample = Path.Combine(AppContext.BaseDirectory, "sample");
// Init runs before any load so the later calls have an engine to fill.
DBLoader.Init();
// The short-circuit order loads the configuration, then the job, then the item folders; the first
// failure skips the rest and returns 1.
if (!DBLoader.LoadConfig(sample) || !DBLoader.LoadJob(Path.Combine(sample, "job.json")) || !DBLoader.LoadItemFolders())
{
    Console.Error.WriteLine("The sample configuration could not be loaded from " + sample);
    return 1;
}

// The add-in's part: call the API.
Console.WriteLine("Version: " + Application.VersionNumber);
Console.WriteLine("Line weight 8: " + LineWeight.GetLineWeightDescription(MeasurementUnits.Metric, LineWeight.LineWeightEnum.LineWeight8));
Item item = Job.GetFabricationItemFromACADHandle("1A2B");
Console.WriteLine("Job item 1A2B: " + PrintObject.GetValue(item, ItemPrintObjectEnum.ItemDescription, 0) + ", " + PrintObject.GetValue(item, ItemPrintObjectEnum.ItemWeight, 0) + " " + PrintObject.GetUnits(ItemPrintObjectEnum.ItemWeight));
Console.WriteLine("Item folders: " + string.Join(", ", ItemFolders.Folders.Select(f => f.Directory)));
// Indexing the first material assumes the sample configuration defines at least one.
Console.WriteLine("Materials: " + Database.Materials.Count + ", gauges of the first: " + Database.Materials[0].Gauges.Count);

// The engine is shut down before the process returns 0.
DBLoader.Uninitialise();
return 0;
