// Stands in for the host's native engine: the database core (the user's rights, saving an area,
// materials with their gauges, seams and the other simple entries, service types).
using System.Collections.Generic;
using System.Linq;
using FabricationCore.Internal;

namespace FabricationCore.Internal
{
    /// <summary>
    /// The user as the host's user database gives him: his rights, by Module1.PERMISSION name.
    /// </summary>
    internal class UserRec : NativeRecord<UserInfoDatabase>
    {
        public List<string> Permissions { get; set; } = new List<string>();
    }

    internal class MaterialRec : NativeRecord<MaterialDef>
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// A MaterialType: the type of its gauges' tables.
        /// </summary>
        public int Type { get; set; }
        public bool Insulation { get; set; }
        public List<GaugeRec> Gauges { get; set; } = new List<GaugeRec>();
    }

    internal class GaugeRec : NativeRecord<GaugeDef>
    {
        public int Id { get; set; }
        public double Thickness { get; set; }
    }

    /// <summary>
    /// A seam, splitter, stiffener, airturn or facing.
    /// </summary>
    internal class EntryRec<T> : NativeRecord<T> where T : unmanaged
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    internal class ServiceTypeRec
    {
        public string Name { get; set; }
        public bool BuiltIn { get; set; }
    }

    internal partial class ConfigData : NativeRecord<DatabaseInfo>
    {
        public UserRec User { get; set; } = new UserRec();
        public List<MaterialRec> Materials { get; set; } = new List<MaterialRec>();
        public List<EntryRec<SeamDef>> Seams { get; set; } = new List<EntryRec<SeamDef>>();
        public List<EntryRec<SplitterDef>> Splitters { get; set; } = new List<EntryRec<SplitterDef>>();
        public List<EntryRec<StiffenerDef>> Stiffeners { get; set; } = new List<EntryRec<StiffenerDef>>();
        public List<EntryRec<AirturnDef>> Airturns { get; set; } = new List<EntryRec<AirturnDef>>();
        public List<EntryRec<FacingDef>> Facings { get; set; } = new List<EntryRec<FacingDef>>();
        public List<ServiceTypeRec> ServiceTypes { get; set; } = new List<ServiceTypeRec>();

        /// <summary>
        /// The parts of the configuration each of the engine's save areas writes.
        /// </summary>
        internal static readonly Dictionary<int, string[]> Areas = new Dictionary<int, string[]>
        {
            [1] = new[] { "Specifications" },
            [2] = new[] { "Materials" },
            [3] = new[] { "Connectors" },
            [4] = new[] { "Seams" },
            [5] = new[] { "ServiceTypes", "Services", "ServiceTemplates" },
            [7] = new[] { "Ancillaries" },
            [12] = new string[0],
            [13] = new[] { "Stiffeners" },
            [15] = new string[0],
            [16] = new[] { "CustomItemData", "CustomJobData" },
            [23] = new[] { "InstallationTimesTables" },
            [24] = new[] { "FabricationTimesTables" },
            [25] = new[] { "SupplierGroups" },
            [35] = new string[0],
            [37] = new[] { "InsulationSpecifications" },
            [40] = new[] { "Facings" },
        };
    }

    internal static partial class Engine
    {
        /// <summary>
        /// The entry of the list with the id, or null.
        /// </summary>
        internal static T Find<T>(IEnumerable<T> list, System.Func<T, int> id, int value) where T : class
        {
            return list.FirstOrDefault(record => id(record) == value);
        }
    }
}

internal partial class Module1
{
    internal enum PERMISSION
    {
        PERMISSION_WRITE,
        PERMISSION_DB_EDITOR_SERVICES,
        PERMISSION_DB_EDITOR_SECTIONS
    }

    internal static unsafe UserInfoDatabase* MapUser()
    {
        return Engine.Config.User.Native;
    }

    /// <summary>
    /// Nonzero where the user has the right.
    /// </summary>
    internal static unsafe int AccessCheck(UserInfoDatabase* user, PERMISSION permission)
    {
        UserRec record = Registry.Find<UserRec>(user);
        return record != null && record.Permissions.Contains(permission.ToString()) ? 1 : 0;
    }

    internal static unsafe DatabaseInfo* Database()
    {
        return Engine.Config.Native;
    }

    /// <summary>
    /// Writes an area of the database back to the configuration; zero for an unknown area.
    /// </summary>
    internal static unsafe int Database_Save(DatabaseInfo* database, int area)
    {
        ConfigData config = Registry.Find<ConfigData>(database);
        if (config == null || config != Engine.Config || !ConfigData.Areas.TryGetValue(area, out string[] parts))
            return 0;
        return Engine.SaveSections(parts) ? 1 : 0;
    }

    /// <summary>
    /// Drops the job data the database keeps, the custom job data, and saves it when asked.
    /// </summary>
    internal static unsafe void Database_WipeJobData(DatabaseInfo* database, int save, int partial)
    {
        ConfigData config = Registry.Find<ConfigData>(database);
        if (config == null)
            return;
        config.CustomJobData.Clear();
        if (save != 0)
            Database_Save(database, 16);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static int GetMaterialCount() => Engine.Config.Materials.Count;
    internal static int GetMaterialId(int index) => Engine.Config.Materials[index].Id;

    internal static MaterialDef* GetMaterialInfo(int id)
    {
        MaterialRec material = Engine.Find(Engine.Config.Materials, m => m.Id, id);
        return material == null ? null : material.Native;
    }

    internal static int GetMaterialType(int id)
    {
        MaterialRec material = Engine.Find(Engine.Config.Materials, m => m.Id, id);
        return material == null ? 0 : material.Type;
    }

    internal static int GetGaugeCount(int materialId)
    {
        MaterialRec material = Engine.Find(Engine.Config.Materials, m => m.Id, materialId);
        return material == null ? 0 : material.Gauges.Count;
    }

    internal static int GetGaugeId(int materialId, int index)
    {
        return Engine.Find(Engine.Config.Materials, m => m.Id, materialId).Gauges[index].Id;
    }

    internal static GaugeDef* GetGaugeInfo(int materialId, int gaugeId)
    {
        MaterialRec material = Engine.Find(Engine.Config.Materials, m => m.Id, materialId);
        GaugeRec gauge = material == null ? null : Engine.Find(material.Gauges, g => g.Id, gaugeId);
        return gauge == null ? null : gauge.Native;
    }

    internal static int GetSeamCount() => Engine.Config.Seams.Count;
    internal static int GetSeamId(int index) => Engine.Config.Seams[index].Id;
    internal static SeamDef* GetSeamInfo(int id) => Entry(Engine.Config.Seams, id);
    internal static SplitterDef* GetSplitterInfo(int id) => Entry(Engine.Config.Splitters, id);
    internal static StiffenerDef* GetStiffenerInfo(int id) => Entry(Engine.Config.Stiffeners, id);
    internal static AirturnDef* GetAirturnInfo(int id) => Entry(Engine.Config.Airturns, id);
    internal static FacingDef* GetFacingInfo(int id) => Entry(Engine.Config.Facings, id);

    private static T* Entry<T>(List<EntryRec<T>> list, int id) where T : unmanaged
    {
        EntryRec<T> entry = Engine.Find(list, e => e.Id, id);
        return entry == null ? null : entry.Native;
    }

    internal static int GetServiceTypeCount() => Engine.Config.ServiceTypes.Count;

    /// <summary>
    /// Nonzero for a built-in service type, zero for a user-defined one.
    /// </summary>
    internal static int IsServiceTypeBuiltIn(int index) => Engine.Config.ServiceTypes[index].BuiltIn ? 1 : 0;
}
