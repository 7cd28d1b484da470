using System;
using System.IO;
using Autodesk.Fabrication.Content;
using FabricationCore.Internal;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Does the host's part for a test: loads a fresh copy of stubs/sample into the engine.
    /// </summary>
    internal static class Sample
    {
        /// <summary>
        /// Copies the sample to a new folder, so saves never touch the shipped one, loads it and
        /// returns the folder.
        /// </summary>
        internal static string Load()
        {
            string folder = Copy();
            DBLoader.Init();
            DBLoader.LoadConfig(folder);
            DBLoader.LoadJob(Path.Combine(folder, "job.json"));
            DBLoader.LoadItemFolders();
            // The API's cached lists belong to the configuration loaded before.
            ItemFolders.Clear();
            return folder;
        }

        /// <summary>
        /// A fresh copy of the sample in a new folder.
        /// </summary>
        internal static string Copy()
        {
            string folder = Path.Combine(Path.GetTempPath(), "sample-" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(AppContext.BaseDirectory, "sample"), folder);
            return folder;
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
