using System;
using System.IO;
using System.Text.Json.Nodes;
using Autodesk.Fabrication.DB;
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
            return Load(Copy());
        }

        /// <summary>
        /// Loads a copy of the sample whose user has only the rights named.
        /// </summary>
        internal static string LoadWith(params string[] permissions)
        {
            string folder = Copy();
            string file = Path.Combine(folder, "config.json");
            JsonNode config = JsonNode.Parse(File.ReadAllText(file));
            config["User"]["Permissions"] = new JsonArray(Array.ConvertAll(permissions, p => (JsonNode)p));
            File.WriteAllText(file, config.ToJsonString());
            return Load(folder);
        }

        /// <summary>
        /// Loads the configuration, job and item folders of the folder, as the host does.
        /// </summary>
        internal static string Load(string folder)
        {
            DBLoader.Init();
            DBLoader.LoadConfig(folder);
            DBLoader.LoadJob(Path.Combine(folder, "job.json"));
            DBLoader.LoadItemFolders();
            // The API's cached lists belong to the configuration loaded before.
            Database.Clear();
            ProductDatabase.Clear();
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
