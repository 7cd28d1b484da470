// Stands in for the host's native engine: ancillaries, with their values and their links to a
// price list and to the two times tables.
using System.Collections.Generic;
using Autodesk.Fabrication.DB;
using FabricationCore.Internal;

namespace FabricationCore.Internal
{
    /// <summary>
    /// An ancillary; its links live in its native struct, whose ids the API reads and writes.
    /// </summary>
    internal unsafe class AncillaryRec : NativeRecord<AncillaryPart>
    {
        public int Id { get; set; }

        /// <summary>
        /// The native type code (see AncillaryBase.MapAncillaryTypeToNative).
        /// </summary>
        public int Type { get; set; }
        public string ProductId { get; set; }
        public Dictionary<AncillaryBase.AncillaryField, double> Values { get; set; } = new Dictionary<AncillaryBase.AncillaryField, double>();

        public int SupplierGroupId { get => Native->SupplierGroupId; set => Native->SupplierGroupId = value; }
        public int PriceListId { get => Native->PriceListId; set => Native->PriceListId = value; }
        public int FabricationTimesTableId { get => Native->FabricationTimesTableId; set => Native->FabricationTimesTableId = value; }
        public int InstallationTimesTableId { get => Native->InstallationTimesTableId; set => Native->InstallationTimesTableId = value; }
    }

    internal partial class ConfigData
    {
        public List<AncillaryRec> Ancillaries { get; set; } = new List<AncillaryRec>();
    }
}

/// <summary>
/// A usage of an ancillary on an item: its native type code comes first.
/// </summary>
internal struct AncillaryUsage
{
    internal int Type;
}

internal struct AncillaryPart
{
    internal int SupplierGroupId;
    internal int PriceListId;
    internal int FabricationTimesTableId;
    internal int InstallationTimesTableId;
}

internal static unsafe class InteropWrapper
{
    internal static int GetAncillaryCount() => Engine.Config.Ancillaries.Count;
    internal static int GetAncillaryId(int index) => Engine.Config.Ancillaries[index].Id;
    internal static int GetAncillaryType(int id) => Engine.Find(Engine.Config.Ancillaries, a => a.Id, id)?.Type ?? 0;

    internal static AncillaryPart* GetAncillaryInfo(int id)
    {
        AncillaryRec ancillary = Engine.Find(Engine.Config.Ancillaries, a => a.Id, id);
        return ancillary == null ? null : ancillary.Native;
    }

    internal static double GetAncillaryValue(AncillaryPart* ancillary, int field)
    {
        AncillaryRec record = Registry.Find<AncillaryRec>(ancillary);
        return record != null && record.Values.TryGetValue((AncillaryBase.AncillaryField)field, out double value) ? value : 0.0;
    }

    internal static void SetAncillaryValue(AncillaryPart* ancillary, int field, double value)
    {
        Registry.Find<AncillaryRec>(ancillary).Values[(AncillaryBase.AncillaryField)field] = value;
    }

    internal static char* GetAncillaryProductId(AncillaryPart* ancillary) => Registry.Text(Registry.Find<AncillaryRec>(ancillary)?.ProductId);
    internal static void SetAncillaryProductId(AncillaryPart* ancillary, char* productId) => Registry.Find<AncillaryRec>(ancillary).ProductId = Registry.Read(productId);

    internal static int* GetAncillarySupplierGroupId(AncillaryPart* ancillary, int flags) => ancillary == null ? null : &ancillary->SupplierGroupId;
    internal static int* GetAncillaryPriceListId(AncillaryPart* ancillary, int flags) => ancillary == null ? null : &ancillary->PriceListId;

    /// <summary>
    /// The id of the linked fabrication (kind 2) or installation (kind 3) times table.
    /// </summary>
    internal static int* GetAncillaryTableId(AncillaryPart* ancillary, int kind)
    {
        if (ancillary == null)
            return null;
        return kind == 2 ? &ancillary->FabricationTimesTableId : kind == 3 ? &ancillary->InstallationTimesTableId : null;
    }
}
