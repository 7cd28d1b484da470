// Stands in for the host's native engine: connectors, with their shape, domain and breakpoint
// table rows of values by draw type.
using System.Collections.Generic;
using FabricationCore.Internal;

namespace FabricationCore.Internal
{
    internal class ConnectorRec : NativeRecord<ConnDef>
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// A ConnectorLibraryType and a ConnectorDomainType.
        /// </summary>
        public int Shape { get; set; }
        public int Domain { get; set; }

        /// <summary>
        /// The end geometry: a ConnectorEndGeometryType of the shape's class (0, Standard, when absent).
        /// </summary>
        public int EndType { get; set; }

        /// <summary>
        /// The breakpoint table: each row's values by draw type.
        /// </summary>
        public List<Dictionary<int, double>> Rows { get; set; } = new List<Dictionary<int, double>>();
    }

    internal partial class ConfigData
    {
        public List<ConnectorRec> Connectors { get; set; } = new List<ConnectorRec>();
    }
}

internal struct ConnDef { }

internal static unsafe partial class NativeMethods
{
    internal static int GetConnectorCount() => Engine.Config.Connectors.Count;
    internal static int GetConnectorId(int index) => Engine.Config.Connectors[index].Id;
    internal static int GetConnectorShape(int id) => Engine.Find(Engine.Config.Connectors, c => c.Id, id)?.Shape ?? 0;
    internal static int GetConnectorEndType(int id) => Engine.Find(Engine.Config.Connectors, c => c.Id, id)?.EndType ?? 0;

    internal static ConnDef* GetConnectorInfo(int id)
    {
        ConnectorRec connector = Engine.Find(Engine.Config.Connectors, c => c.Id, id);
        return connector == null ? null : connector.Native;
    }

    internal static ConnDef* GetConnectorInfoByName(char* name)
    {
        string text = Registry.Read(name);
        ConnectorRec connector = Engine.Config.Connectors.Find(c => c.Name == text);
        return connector == null ? null : connector.Native;
    }

    /// <summary>
    /// Nonzero where the two connectors are of one shape and one domain.
    /// </summary>
    internal static int CanConnectorMatchSection(ConnDef* connector, ConnDef* other)
    {
        ConnectorRec first = Registry.Find<ConnectorRec>(connector);
        ConnectorRec second = Registry.Find<ConnectorRec>(other);
        return first != null && second != null && first.Shape == second.Shape && first.Domain == second.Domain ? 1 : 0;
    }
}

internal static unsafe class NativeBreakPointTable
{
    internal static int GetRowCount(ConnDef* connector) => Registry.Find<ConnectorRec>(connector)?.Rows.Count ?? 0;

    internal static double GetValue(ConnDef* connector, int drawType, int row)
    {
        return Registry.Find<ConnectorRec>(connector).Rows[row].TryGetValue(drawType, out double value) ? value : 0.0;
    }

    internal static void SetValue(ConnDef* connector, int drawType, int row, double value)
    {
        Registry.Find<ConnectorRec>(connector).Rows[row][drawType] = value;
    }

    /// <summary>
    /// Inserts an empty row at the index; -1 adds it after the others.
    /// </summary>
    internal static void InsertRow(ConnDef* connector, int index)
    {
        List<Dictionary<int, double>> rows = Registry.Find<ConnectorRec>(connector).Rows;
        rows.Insert(index < 0 || index > rows.Count ? rows.Count : index, new Dictionary<int, double>());
    }
}
