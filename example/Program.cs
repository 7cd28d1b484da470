using System;
using System.IO;
using Autodesk.Fabrication.ApplicationServices;
using Autodesk.Fabrication.LineWeights;
using Autodesk.Fabrication.Units;
using FabricationCore.Internal;

// The host's part: start the engine and load the sample configuration and job.
string sample = Path.Combine(AppContext.BaseDirectory, "sample");
DBLoader.Init();
if (!DBLoader.LoadConfig(sample) || !DBLoader.LoadJob(Path.Combine(sample, "job.json")) || !DBLoader.LoadItemFolders())
{
    Console.Error.WriteLine("The sample configuration could not be loaded from " + sample);
    return 1;
}

// The add-in's part: call the API.
Console.WriteLine("Version: " + Application.VersionNumber);
Console.WriteLine("Line weight 8: " + LineWeight.GetLineWeightDescription(MeasurementUnits.Metric, LineWeight.LineWeightEnum.LineWeight8));

DBLoader.Uninitialise();
return 0;
