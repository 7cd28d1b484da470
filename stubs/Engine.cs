// Stands in for the host's native engine: the configuration, the job and the item folders live
// here as plain records, read from and written back to JSON files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace FabricationCore.Internal
{
    /// <summary>
    /// The host's part: loads a configuration, a job and the item folders into the engine.
    /// </summary>
    public static partial class DBLoader
    {
        public static bool Init()
        {
            Engine.Config = new ConfigData();
            Engine.ConfigFile = null;
            Engine.Job = new JobData();
            Engine.ItemFolders = new FolderListRec();
            return true;
        }

        /// <summary>
        /// Reads the configuration from config.json in the folder; false where there is none.
        /// </summary>
        public static bool LoadConfig(string folder)
        {
            string file = Path.Combine(folder ?? string.Empty, Engine.ConfigFileName);
            if (!File.Exists(file))
                return false;
            Engine.Config = Engine.Read<ConfigData>(file);
            Engine.ConfigFile = Path.GetFullPath(file);
            return true;
        }

        /// <summary>
        /// Reads the job, its items with their CAD handles; false where the file is missing.
        /// </summary>
        public static bool LoadJob(string file)
        {
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return false;
            Engine.Job = Engine.Read<JobData>(file);
            return true;
        }

        /// <summary>
        /// Takes the item folders from the configuration's item directories.
        /// </summary>
        public static bool LoadItemFolders()
        {
            if (Engine.ConfigFile == null)
                return false;
            Engine.ItemFolders = Engine.Config.ScanItemFolders(Engine.ConfigFile);
            // The API's cached folders belong to the folders loaded before.
            Autodesk.Fabrication.Content.ItemFolders.Clear();
            return true;
        }

        public static void Uninitialise()
        {
            Init();
        }

        /// <summary>
        /// Marks whether the host owns the engine (true) or the API runs it alone.
        /// </summary>
        public static void SetOwnerMode(bool owner)
        {
            Engine.OwnerMode = owner;
        }
    }

    internal static partial class Engine
    {
        internal const string ConfigFileName = "config.json";

        internal static ConfigData Config = new ConfigData();
        internal static string ConfigFile;
        internal static JobData Job = new JobData();
        internal static bool OwnerMode;

        private static readonly JsonSerializerOptions sOptions = new JsonSerializerOptions { WriteIndented = true };

        internal static T Read<T>(string file)
        {
            return JsonSerializer.Deserialize<T>(File.ReadAllText(file), sOptions);
        }

        /// <summary>
        /// Reads one part of the configuration again from its file; null where there is none.
        /// </summary>
        internal static T ReadSection<T>(string name) where T : class
        {
            if (ConfigFile == null)
                return null;
            JsonNode node = JsonNode.Parse(File.ReadAllText(ConfigFile))[name];
            return node == null ? null : node.Deserialize<T>(sOptions);
        }

        /// <summary>
        /// Writes the named parts of the configuration back to its file, leaving the others as the
        /// file has them.
        /// </summary>
        internal static bool SaveSections(params string[] names)
        {
            if (ConfigFile == null)
                return false;
            JsonObject root = JsonNode.Parse(File.ReadAllText(ConfigFile)).AsObject();
            foreach (string name in names)
            {
                PropertyInfo property = typeof(ConfigData).GetProperty(name);
                root[name] = JsonSerializer.SerializeToNode(property.GetValue(Config), property.PropertyType, sOptions);
            }
            File.WriteAllText(ConfigFile, root.ToJsonString(sOptions));
            return true;
        }
    }

    /// <summary>
    /// The configuration: the engine's database and the user's rights.
    /// </summary>
    internal partial class ConfigData
    {
        /// <summary>
        /// The item folders, relative to the configuration's folder.
        /// </summary>
        public List<string> ItemDirectories { get; set; } = new List<string>();
    }

    internal partial class JobData
    {
        public string Name { get; set; }
    }
}
