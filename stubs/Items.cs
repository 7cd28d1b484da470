// Stands in for the host's native engine: items, the job, print objects, item folders and
// workspaces. Items are plain records; an .itm file holds one as JSON.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Autodesk.Fabrication;
using Autodesk.Fabrication.Events;
using FabricationCore.Internal;

namespace FabricationCore.Internal
{
    internal class ItemRec : NativeRecord<ItemStruct>
    {
        public int Cid { get; set; }

        /// <summary>
        /// The CAD handle of a job item, hexadecimal.
        /// </summary>
        public string Handle { get; set; }

        /// <summary>
        /// The item's fitting library (an ItemFittingLibrary), which decides the specifications it fits.
        /// </summary>
        public int Library { get; set; }

        public string Description { get; set; }
        public string Number { get; set; }
        public int Quantity { get; set; }
        public double Weight { get; set; }
        public List<string> CustomData { get; set; } = new List<string>();
    }

    internal class FolderRec : NativeRecord<ItemFolder>
    {
        public string Directory { get; set; }
        public FolderListRec SubFolders { get; set; } = new FolderListRec();
    }

    internal class FolderListRec : NativeRecord<ItemDirectories>
    {
        public List<FolderRec> Folders { get; set; } = new List<FolderRec>();

        /// <summary>
        /// The folders on disk under each directory, with their subfolders.
        /// </summary>
        internal static FolderListRec Scan(IEnumerable<string> directories)
        {
            FolderListRec list = new FolderListRec();
            foreach (string directory in directories.Where(Directory.Exists).Select(Path.GetFullPath))
            {
                FolderRec folder = new FolderRec { Directory = directory };
                folder.SubFolders = Scan(Directory.GetDirectories(directory).OrderBy(d => d, StringComparer.Ordinal));
                list.Folders.Add(folder);
            }
            return list;
        }
    }

    internal class WorkspaceRec : NativeRecord<WorkspaceProject>
    {
        public FolderListRec Folders { get; set; }
    }

    internal class CustomDataRec : NativeRecord<UniDataDef>
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    internal partial class ConfigData
    {
        /// <summary>
        /// The CIDs the engine knows: the item each makes.
        /// </summary>
        public List<ItemRec> Patterns { get; set; } = new List<ItemRec>();

        public List<CustomDataRec> CustomItemData { get; set; } = new List<CustomDataRec>();
        public List<CustomDataRec> CustomJobData { get; set; } = new List<CustomDataRec>();

        /// <summary>
        /// The item folders of the configuration in its folder.
        /// </summary>
        internal FolderListRec ScanItemFolders(string configFile)
        {
            string folder = Path.GetDirectoryName(configFile);
            return FolderListRec.Scan(ItemDirectories.Select(d => Path.Combine(folder, d)));
        }
    }

    internal partial class JobData : NativeRecord<global::JobInfo>
    {
        public List<ItemRec> Items { get; set; } = new List<ItemRec>();

        /// <summary>
        /// Custom job data values requested by add-ins, locked until a reset drops them.
        /// </summary>
        public List<string> RequestedCustomData { get; set; } = new List<string>();
        public bool CustomDataLocked { get; set; }
    }

    public static partial class DBLoader
    {
        /// <summary>
        /// The host adds an item of the CID to the job: add-ins may cancel it in ItemAddingToJob,
        /// and see it in ItemAddedToJob once added. False where the CID is unknown or the add was
        /// cancelled.
        /// </summary>
        public static unsafe bool AddItemToJob(int cid, string handle)
        {
            ItemRec record = Engine.NewItem(cid);
            if (record == null)
                return false;
            record.Handle = handle;
            Item item = new Item(record.Native, ItemType.JobItem, false);

            FabricationAPIItemAddingToJobEventArgs adding = new FabricationAPIItemAddingToJobEventArgs();
            adding.mItem = item;
            adding.mStatus = FabricationAPIEventStatus.Succeeded;
            Job.raise_ItemAddingToJob(null, adding);
            if (adding.Cancel)
                return false;

            Engine.Job.Items.Add(record);
            FabricationAPIItemAddedToJobEventArgs added = new FabricationAPIItemAddedToJobEventArgs();
            added.mItem = item;
            added.mStatus = FabricationAPIEventStatus.Succeeded;
            Job.raise_ItemAddedToJob(null, added);
            return true;
        }
    }

    internal static partial class Engine
    {
        internal static FolderListRec ItemFolders = new FolderListRec();
        internal static List<WorkspaceRec> Workspaces = new List<WorkspaceRec>();
        internal static WorkspaceRec ActiveWorkspace;

        /// <summary>
        /// A new item of the CID, or null for a CID the engine does not know.
        /// </summary>
        internal static ItemRec NewItem(int cid)
        {
            ItemRec pattern = Config.Patterns.FirstOrDefault(p => p.Cid == cid);
            return pattern == null ? null : JsonSerializer.Deserialize<ItemRec>(JsonSerializer.Serialize(pattern));
        }

        /// <summary>
        /// The print objects the engine supports, with their units.
        /// </summary>
        internal static readonly Dictionary<int, string> PrintObjectUnits = new Dictionary<int, string>
        {
            [3] = "",       // ItemDescription
            [20] = "",      // ItemNumber
            [29] = "",      // ItemQuantity
            [30] = "kg",    // ItemWeight
            [438] = "",     // ItemCustomDataField
            [472] = "",     // AncillaryName
            [475] = "mm",   // AncillaryLength
            [455] = "",     // JobDescription
            [439] = "",     // JobCustomDataField
            [208] = "",     // PartQty
            [907] = "kg",   // DevelopmentWeight
        };

        /// <summary>
        /// The item's own values of a print object; an arrayed one has one value an instance.
        /// </summary>
        internal static List<string> PrintObjectValues(ItemRec item, int printObject)
        {
            switch (printObject)
            {
                case 3: return new List<string> { item.Description ?? string.Empty };
                case 20: return new List<string> { item.Number ?? string.Empty };
                case 29: return new List<string> { item.Quantity.ToString(CultureInfo.InvariantCulture) };
                case 30: return new List<string> { item.Weight.ToString(CultureInfo.InvariantCulture) };
                case 438: return item.CustomData;
                default: return new List<string>();
            }
        }
    }
}

namespace Autodesk.Fabrication.APIInternal
{
    /// <summary>
    /// The engine's calls for items, the job, print objects, item folders and workspaces.
    /// </summary>
    internal static unsafe partial class NativeConversion
    {
        internal static ItemStruct* CreateBaseItem(int cid)
        {
            ItemRec item = Engine.NewItem(cid);
            return item == null ? null : item.Native;
        }

        internal static int SaveItemFileAs(ItemStruct* item, char* fullName, uint flags, uint version)
        {
            ItemRec record = Registry.Find<ItemRec>(item);
            if (record == null)
                return 0;
            try
            {
                File.WriteAllText(Registry.Read(fullName), JsonSerializer.Serialize(record));
                return 1;
            }
            catch (IOException)
            {
                return 0;
            }
            catch (UnauthorizedAccessException)
            {
                return 0;
            }
        }

        /// <summary>
        /// The item an .itm file holds, or null where the file cannot be read as one.
        /// </summary>
        internal static ItemStruct* LoadItemFile(char* fullName)
        {
            string file = Registry.Read(fullName);
            if (!File.Exists(file))
                return null;
            try
            {
                ItemRec item = JsonSerializer.Deserialize<ItemRec>(File.ReadAllText(file));
                return item == null || item.Cid <= 0 ? null : item.Native;
            }
            catch (JsonException)
            {
                return null;
            }
        }

        internal static ItemStruct* GetItemStructFromACADHandle(ulong handle)
        {
            foreach (ItemRec item in Engine.Job.Items)
            {
                if (ulong.TryParse(item.Handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ulong itemHandle) && itemHandle == handle)
                    return item.Native;
            }
            return null;
        }

        internal static global::JobInfo* CurrentJobInfo()
        {
            return Engine.Job.Native;
        }

        /// <summary>
        /// With reset the requested custom data values are dropped; without it they stay locked.
        /// </summary>
        internal static void UpdateJobInfoCustomData(global::JobInfo* info, int reset)
        {
            JobData job = Registry.Find<JobData>(info);
            if (job == null)
                return;
            if (reset != 0)
                job.RequestedCustomData.Clear();
            job.CustomDataLocked = reset == 0;
        }

        internal static int IsPrintObjectValid(int printObject)
        {
            return Engine.PrintObjectUnits.ContainsKey(printObject) ? 1 : 0;
        }

        /// <summary>
        /// The stand-in's items have no spool skins, so isSkin has no effect.
        /// </summary>
        internal static int GetItemPropertyCount(ItemStruct* item, int printObject, int isSkin)
        {
            ItemRec record = Registry.Find<ItemRec>(item);
            return record == null || IsPrintObjectValid(printObject) == 0 ? 0 : Engine.PrintObjectValues(record, printObject).Count;
        }

        internal static char* GetItemPropertyValue(ItemStruct* item, int printObject, int index, int isSkin)
        {
            ItemRec record = Registry.Find<ItemRec>(item);
            List<string> values = record == null || IsPrintObjectValid(printObject) == 0 ? new List<string>() : Engine.PrintObjectValues(record, printObject);
            return Registry.Text(index >= 0 && index < values.Count ? values[index] : string.Empty);
        }

        internal static char* GetPrintObjectUnits(int printObject)
        {
            return Registry.Text(Engine.PrintObjectUnits.TryGetValue(printObject, out string units) ? units : string.Empty);
        }

        internal static ItemDirectories* GetCurrentItemFolders()
        {
            return Engine.ItemFolders.Native;
        }

        internal static int GetItemFolderCount(ItemDirectories* folders)
        {
            FolderListRec list = Registry.Find<FolderListRec>(folders);
            return list == null ? 0 : list.Folders.Count;
        }

        internal static global::ItemFolder* GetItemFolder(ItemDirectories* folders, int index)
        {
            FolderListRec list = Registry.Find<FolderListRec>(folders);
            return list == null || index < 0 || index >= list.Folders.Count ? null : list.Folders[index].Native;
        }

        internal static char* GetItemFolderDirectory(global::ItemFolder* folder)
        {
            return Registry.Text(Registry.Find<FolderRec>(folder)?.Directory);
        }

        internal static ItemDirectories* GetItemSubFolders(global::ItemFolder* folder)
        {
            FolderRec record = Registry.Find<FolderRec>(folder);
            return record == null ? null : record.SubFolders.Native;
        }

        internal static void* OperatorNew(ulong size)
        {
            return (void*)System.Runtime.InteropServices.Marshal.AllocHGlobal((IntPtr)(long)size);
        }

        internal static void OperatorDelete(void* block, ulong size)
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)block);
        }

        internal static WorkspaceInfo* CreateWorkspaceInfoTempCheckWrapper(WorkspaceInfo* info)
        {
            return info;
        }

        internal static int WorkspaceManagerInitialise(WorkspaceInfo* info)
        {
            return info != null ? 1 : 0;
        }

        /// <summary>
        /// A workspace on the configuration in the folder, or null where there is none.
        /// </summary>
        internal static WorkspaceProject* WorkspaceManagerGetWorkspaceProject(WorkspaceInfo* info, char* configPath, char* profileName, int flags)
        {
            string configFile = Path.Combine(Registry.Read(configPath), Engine.ConfigFileName);
            if (!File.Exists(configFile))
                return null;
            WorkspaceRec workspace = new WorkspaceRec { Folders = Engine.Read<ConfigData>(configFile).ScanItemFolders(configFile) };
            Engine.Workspaces.Add(workspace);
            return workspace.Native;
        }

        internal static int WorkspaceManagerDestroyWorkspaceProject(WorkspaceInfo* info, WorkspaceProject* project)
        {
            return Engine.Workspaces.Remove(Registry.Find<WorkspaceRec>(project)) ? 1 : 0;
        }

        internal static int WorkspaceManagerSetActiveWorkspace(WorkspaceInfo* info, WorkspaceProject* project)
        {
            WorkspaceRec workspace = Registry.Find<WorkspaceRec>(project);
            if (workspace == null || !Engine.Workspaces.Contains(workspace))
                return 0;
            Engine.ActiveWorkspace = workspace;
            return 1;
        }

        internal static int WorkspaceManagerClearActiveWorkspace(WorkspaceInfo* info, WorkspaceProject* project)
        {
            if (Engine.ActiveWorkspace == null || Engine.ActiveWorkspace != Registry.Find<WorkspaceRec>(project))
                return 0;
            Engine.ActiveWorkspace = null;
            return 1;
        }

        internal static WorkspaceProject* WorkspaceManagerGetActiveWorkspace(WorkspaceInfo* info)
        {
            return Engine.ActiveWorkspace == null ? null : Engine.ActiveWorkspace.Native;
        }

        internal static ItemDirectories* WorkspaceProjectGetItemFolders(WorkspaceProject* project)
        {
            WorkspaceRec workspace = Registry.Find<WorkspaceRec>(project);
            return workspace == null ? null : workspace.Folders.Native;
        }
    }
}

/// <summary>
/// The engine's calls on its database records.
/// </summary>
internal static unsafe partial class NativeMethods
{
    internal static UniDataDef* GetCustomDataInfo(int id, int jobData)
    {
        List<CustomDataRec> list = jobData != 0 ? Engine.Config.CustomJobData : Engine.Config.CustomItemData;
        CustomDataRec record = list.FirstOrDefault(c => c.Id == id);
        return record == null ? null : record.Native;
    }
}
