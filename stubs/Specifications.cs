// Stands in for the host's native engine: specifications and insulation specifications, with
// their tables and entry rows. A row keeps one set of fields, by field id, that every accessor
// family reads and writes.
using System.Collections.Generic;
using System.Linq;
using FabricationCore.Internal;

namespace FabricationCore.Internal
{
    internal class SpecTableRec
    {
        public int Id { get; set; }

        /// <summary>
        /// A SpecificationTableType, a SpecificationLibraryType and a SpecificationValidForType.
        /// </summary>
        public int Type { get; set; }
        public int MaterialId { get; set; }
        public int Library { get; set; }
        public int ValidFor { get; set; }
    }

    internal class SpecRowRec : NativeRecord<SpecCauseEffect>
    {
        /// <summary>
        /// The id of the row's table; insulation rows carry their library in field 1000 instead.
        /// </summary>
        public int Table { get; set; }
        public Dictionary<int, double> Fields { get; set; } = new Dictionary<int, double>();
    }

    internal class SpecRec : NativeRecord<SpecInfo>
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool DoubleWall { get; set; }
        public List<SpecTableRec> Tables { get; set; } = new List<SpecTableRec>();
        public List<SpecRowRec> Rows { get; set; } = new List<SpecRowRec>();
    }

    internal partial class ConfigData
    {
        public List<SpecRec> Specifications { get; set; } = new List<SpecRec>();
        public List<SpecRec> InsulationSpecifications { get; set; } = new List<SpecRec>();

        internal List<SpecRec> Specs(int insulation)
        {
            return insulation != 0 ? InsulationSpecifications : Specifications;
        }
    }
}

internal struct SpecInfo { }

/// <summary>
/// A specification entry row, and, by value, a handle on one field of a row.
/// </summary>
internal unsafe struct SpecCauseEffect
{
    internal SpecCauseEffect* Row;
    internal int Field;

    internal static SpecCauseEffect Of(SpecCauseEffect* row, int field)
    {
        return new SpecCauseEffect { Row = row, Field = field };
    }

    internal double Read()
    {
        SpecRowRec row = Registry.Find<SpecRowRec>(Row);
        return row != null && row.Fields.TryGetValue(Field, out double value) ? value : 0.0;
    }

    internal void Write(double value)
    {
        Registry.Find<SpecRowRec>(Row).Fields[Field] = value;
    }
}

internal static unsafe partial class NativeMethods
{
    internal static int GetSpecCount(int insulation) => Engine.Config.Specs(insulation).Count;
    internal static int GetSpecId(int insulation, int index) => Engine.Config.Specs(insulation)[index].Id;

    internal static SpecInfo* GetSpecInfo(int id, int insulation)
    {
        SpecRec spec = Engine.Find(Engine.Config.Specs(insulation), s => s.Id, id);
        return spec == null ? null : spec.Native;
    }

    internal static int GetSpecTableCount(SpecInfo* spec) => Registry.Find<SpecRec>(spec)?.Tables.Count ?? 0;

    /// <summary>
    /// The table's values; its length is the one its rows hold in field 1004.
    /// </summary>
    internal static void GetSpecTable(SpecInfo* spec, int index, out int id, out int type, out int materialId, out int library, out int validFor, out double length)
    {
        SpecRec record = Registry.Find<SpecRec>(spec);
        SpecTableRec table = record.Tables[index];
        id = table.Id;
        type = table.Type;
        materialId = table.MaterialId;
        library = table.Library;
        validFor = table.ValidFor;
        SpecRowRec row = record.Rows.FirstOrDefault(r => r.Table == table.Id);
        length = row != null && row.Fields.TryGetValue(1004, out double value) ? value : 0.0;
    }

    internal static int GetSpecRowCount(SpecInfo* spec) => Registry.Find<SpecRec>(spec)?.Rows.Count ?? 0;
    internal static int GetSpecRowTable(SpecInfo* spec, int row) => Registry.Find<SpecRec>(spec).Rows[row].Table;

    internal static SpecCauseEffect* GetSpecRow(int specId, int index, int insulation)
    {
        SpecRec spec = Engine.Find(Engine.Config.Specs(insulation), s => s.Id, specId);
        return spec == null || index < 0 || index >= spec.Rows.Count ? null : spec.Rows[index].Native;
    }

    /// <summary>
    /// Adds an insulation row of the library after the others, with no material and no gauge.
    /// </summary>
    internal static int AddSpecRow(SpecInfo* spec, int library)
    {
        SpecRec record = Registry.Find<SpecRec>(spec);
        record.Rows.Add(new SpecRowRec { Fields = { [1000] = library } });
        return record.Rows.Count - 1;
    }

    /// <summary>
    /// Deletes the row, later rows moving down; a table left with no rows goes too.
    /// </summary>
    internal static int DeleteSpecRow(SpecInfo* spec, int index)
    {
        SpecRec record = Registry.Find<SpecRec>(spec);
        if (record == null || index < 0 || index >= record.Rows.Count)
            return 0;
        int table = record.Rows[index].Table;
        record.Rows.RemoveAt(index);
        if (!record.Rows.Any(r => r.Table == table))
            record.Tables.RemoveAll(t => t.Id == table);
        return 1;
    }

    internal static SpecCauseEffect GetNativeSpecInfo(SpecCauseEffect* row, int field) => SpecCauseEffect.Of(row, field);
    internal static int GetNativeInt(SpecCauseEffect field) => (int)field.Read();
    internal static void SetNativeInt(SpecCauseEffect field, int value) => field.Write(value);
    internal static double GetNativeDouble(SpecCauseEffect field) => field.Read();
    internal static void SetNativeDouble(SpecCauseEffect field, double value) => field.Write(value);
    internal static SpecCauseEffect GetDoubleProperty(SpecCauseEffect* row, int field) => SpecCauseEffect.Of(row, field);
    internal static double GetConnectorSpecificationTableEntryDouble(SpecCauseEffect field) => field.Read();
    internal static void SetConnectorSpecificationTableEntryDouble(SpecCauseEffect field, double value) => field.Write(value);

    /// <summary>
    /// Nonzero where gauges of the type (a MaterialType) fit the library: ductwork gauges the
    /// rectangular, round, oval and standard libraries, pipework and electrical containment
    /// gauges their own.
    /// </summary>
    internal static int IsValidMaterialAndFittingLibraryForSpec(int type, uint library, int insulation)
    {
        uint libraries = type switch
        {
            1 => 0x002 | 0x004 | 0x008 | 0x010,
            2 => 0x100,
            3 => 0x200,
            _ => 0
        };
        return (libraries & library) != 0 ? 1 : 0;
    }
}

internal static unsafe class BridgeFabrication
{
    internal static SpecCauseEffect GetField(SpecCauseEffect* row, int field) => SpecCauseEffect.Of(row, field);
    internal static int ReadInt(SpecCauseEffect field) => (int)field.Read();
    internal static void WriteInt(SpecCauseEffect field, int value) => field.Write(value);
    internal static double ReadDouble(SpecCauseEffect field) => field.Read();
    internal static int Material_IsInsulation(MaterialDef* material) => Registry.Find<MaterialRec>(material)?.Insulation == true ? 1 : 0;
    internal static int IsValidMaterialAndFittingLibraryForSpec(int type, uint library, int insulation) => NativeMethods.IsValidMaterialAndFittingLibraryForSpec(type, library, insulation);
}

internal partial class Module1
{
    internal static unsafe SpecCauseEffect Spec_GetField(SpecCauseEffect* row, int field) => SpecCauseEffect.Of(row, field);
    internal static void SpecField_SetDouble(SpecCauseEffect field, double value) => field.Write(value);

    /// <summary>
    /// Nonzero where the item fits the specification: one of its tables, or of its rows for an
    /// insulation specification, is of the item's library.
    /// </summary>
    internal static unsafe int Spec_IsValidFor(SpecInfo* spec, ItemStruct* item, int flags, int options)
    {
        SpecRec record = Registry.Find<SpecRec>(spec);
        ItemRec itemRecord = Registry.Find<ItemRec>(item);
        if (record == null || itemRecord == null)
            return 0;
        return record.Tables.Any(t => t.Library == itemRecord.Library)
            || record.Rows.Any(r => r.Fields.TryGetValue(1000, out double library) && (int)library == itemRecord.Library) ? 1 : 0;
    }

    /// <summary>
    /// Nonzero for a double-walled specification.
    /// </summary>
    internal static unsafe int Spec_IsDoubleWall(SpecInfo* spec) => Registry.Find<SpecRec>(spec)?.DoubleWall == true ? 1 : 0;
}
