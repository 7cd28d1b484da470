// Stands in for the host's native engine: supplier groups with their price lists and discounts,
// the fabrication and installation times tables, their breakpoint tables and product entries.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Fabrication.Database;
using FabricationCore.Internal;

namespace FabricationCore.Internal
{
    /// <summary>
    /// A breakpoint table: a value a column and a row, and the cells of each set by row and column.
    /// </summary>
    internal class BreakPointTableRec : NativeRecord<ApiDll.BreakpointTable>
    {
        public List<double> Horizontal { get; set; } = new List<double>();
        public List<double> Vertical { get; set; } = new List<double>();
        public List<List<List<double>>> Sets { get; set; } = new List<List<List<double>>>();

        /// <summary>
        /// Moves the item at index by moveBy in the list; false where either end is outside it.
        /// </summary>
        internal static bool Move<T>(List<T> list, int index, int moveBy)
        {
            int target = index + moveBy;
            if (index < 0 || index >= list.Count || target < 0 || target >= list.Count)
                return false;
            T item = list[index];
            list.RemoveAt(index);
            list.Insert(target, item);
            return true;
        }
    }

    /// <summary>
    /// A product entry; its values live in its native struct, which the API reads and writes.
    /// </summary>
    internal unsafe class ProductEntryRec : NativeRecord<global::ProductEntry>
    {
        public string ProductId { get; set; }

        public int Status { get => Native->Status; set => Native->Status = value; }
        public double Value { get => Native->Amount.Value; set => Native->Amount.Value = value; }
        public bool CostedByLength { get => Native->CostedByLength != 0; set => Native->CostedByLength = value ? 1 : 0; }

        public string DiscountCode
        {
            get => Native->DiscountCode.Data == null ? null : new string(Native->DiscountCode.Data);
            set => StdWString.Set(&Native->DiscountCode, value);
        }

        /// <summary>
        /// Year-month-day as stored, which need not be a valid date; null when marked invalid.
        /// </summary>
        public string Date
        {
            get => Native->Date.Valid == 0 ? null : $"{Native->Date.Year:D4}-{Native->Date.Month:D2}-{Native->Date.Day:D2}";
            set
            {
                int[] parts = value == null ? new[] { 0, 0, 0 } : value.Split('-').Select(int.Parse).ToArray();
                Native->Date = new APIDate { Year = parts[0], Month = parts[1], Day = parts[2], Valid = value == null ? 0 : 1 };
            }
        }
    }

    internal class DiscountRec
    {
        public string Code { get; set; }
        public int Type { get; set; }
        public double Value { get; set; }
    }

    internal class PriceListRec : NativeRecord<ApiDll.PriceList>
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// A TableType: a breakpoint table or product entries.
        /// </summary>
        public int Type { get; set; }
        public BreakPointTableRec Table { get; set; } = new BreakPointTableRec();
        public List<ProductEntryRec> Products { get; set; } = new List<ProductEntryRec>();
    }

    internal class SupplierGroupRec : NativeRecord<ApiDll.SupplierGroup>
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<PriceListRec> PriceLists { get; set; } = new List<PriceListRec>();
        public List<DiscountRec> Discounts { get; set; } = new List<DiscountRec>();
    }

    internal class TimesTableRec
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// A TableType: a breakpoint table or product entries.
        /// </summary>
        public int Type { get; set; }
        public BreakPointTableRec Table { get; set; } = new BreakPointTableRec();
        public List<ProductEntryRec> Products { get; set; } = new List<ProductEntryRec>();
    }

    internal partial class ConfigData
    {
        public List<SupplierGroupRec> SupplierGroups { get; set; } = new List<SupplierGroupRec>();
        public List<TimesTableRec> FabricationTimesTables { get; set; } = new List<TimesTableRec>();
        public List<TimesTableRec> InstallationTimesTables { get; set; } = new List<TimesTableRec>();

        internal TimesTableRec TimesTable(int id, int install)
        {
            return Engine.Find(install != 0 ? InstallationTimesTables : FabricationTimesTables, t => t.Id, id);
        }
    }
}

namespace Autodesk.Fabrication.Database
{
    /// <summary>
    /// The engine's calls on price lists, supplier groups and breakpoint tables.
    /// </summary>
    internal static unsafe partial class ApiDll
    {
        internal struct BreakpointTable { }
        internal struct PriceList { }
        internal struct SupplierGroup { }

        /// <summary>
        /// A value of a breakpoint table.
        /// </summary>
        internal struct Value
        {
            private double mValue;

            internal Value(double value)
            {
                mValue = value;
            }

            public double ToDouble()
            {
                return mValue;
            }
        }

        internal static int getSupplierGroupCount() => Engine.Config.SupplierGroups.Count;
        internal static int getSupplierGroupId(int index) => Engine.Config.SupplierGroups[index].Id;

        internal static SupplierGroup* getSupplierGroup(int id)
        {
            SupplierGroupRec group = Engine.Find(Engine.Config.SupplierGroups, g => g.Id, id);
            return group == null ? null : group.Native;
        }

        internal static int getPriceListCount(SupplierGroup* group) => Registry.Find<SupplierGroupRec>(group)?.PriceLists.Count ?? 0;
        internal static int getPriceListId(SupplierGroup* group, int index) => Registry.Find<SupplierGroupRec>(group).PriceLists[index].Id;

        internal static PriceList* getSprRelatedEntry(SupplierGroup* group, int priceListId, int flags)
        {
            SupplierGroupRec record = Registry.Find<SupplierGroupRec>(group);
            PriceListRec priceList = record == null ? null : Engine.Find(record.PriceLists, p => p.Id, priceListId);
            return priceList == null ? null : priceList.Native;
        }

        internal static int getPriceListType(PriceList* priceList) => Registry.Find<PriceListRec>(priceList)?.Type ?? -1;
        internal static int getPriceListProductCount(PriceList* priceList) => Registry.Find<PriceListRec>(priceList)?.Products.Count ?? 0;
        internal static int getDiscountCount(int supplierGroupId) => Engine.Find(Engine.Config.SupplierGroups, g => g.Id, supplierGroupId)?.Discounts.Count ?? 0;

        /// <summary>
        /// The table of a price list (type 0: supplier group, price list) or of a fabrication (1) or
        /// installation (2) times table.
        /// </summary>
        internal static BreakpointTable* getBreakPointTable(int type, int primaryId, int secondaryId)
        {
            BreakPointTableRec table;
            if (type == 0)
            {
                SupplierGroupRec group = Engine.Find(Engine.Config.SupplierGroups, g => g.Id, primaryId);
                table = group == null ? null : Engine.Find(group.PriceLists, p => p.Id, secondaryId)?.Table;
            }
            else
            {
                table = Engine.Config.TimesTable(primaryId, type == 2 ? 1 : 0)?.Table;
            }
            return table == null ? null : table.Native;
        }

        internal static int getPriceBreakPointTableNumberOfColumns(BreakpointTable* table) => Registry.Find<BreakPointTableRec>(table)?.Horizontal.Count ?? 0;
        internal static int getPriceBreakPointTableNumberOfRows(BreakpointTable* table) => Registry.Find<BreakPointTableRec>(table)?.Vertical.Count ?? 0;
        internal static int getPriceBreakPointTableNumberOfSets(BreakpointTable* table) => Registry.Find<BreakPointTableRec>(table)?.Sets.Count ?? 0;
        internal static Value getPriceBreakPointTableHorizontalBreakPointValue(BreakpointTable* table, int column) => new Value(Registry.Find<BreakPointTableRec>(table).Horizontal[column]);
        internal static Value getPriceBreakPointTableVerticalBreakPointValue(BreakpointTable* table, int row) => new Value(Registry.Find<BreakPointTableRec>(table).Vertical[row]);
        internal static Value getPriceBreakPointTableBreakpointTableEntry(BreakpointTable* table, int row, int column, int set) => new Value(Registry.Find<BreakPointTableRec>(table).Sets[set][row][column]);

        internal static void setPriceBreakPointTableBreakpointTableEntry(BreakpointTable* table, int row, int column, int set, double value) => Registry.Find<BreakPointTableRec>(table).Sets[set][row][column] = value;
        internal static void setPriceBreakPointTableHorizontalBreakPointValue(BreakpointTable* table, int column, double value) => Registry.Find<BreakPointTableRec>(table).Horizontal[column] = value;
        internal static void setPriceBreakPointTableVerticalBreakPointValue(BreakpointTable* table, int row, double value) => Registry.Find<BreakPointTableRec>(table).Vertical[row] = value;

        /// <summary>
        /// Moves the column by moveBy, with its breakpoint and its cells in every set.
        /// </summary>
        internal static int addPriceBreakPointTableColumn(BreakpointTable* table, int moveBy, int column, int count)
        {
            BreakPointTableRec record = Registry.Find<BreakPointTableRec>(table);
            if (record == null || !BreakPointTableRec.Move(record.Horizontal, column, moveBy))
                return 0;
            foreach (List<double> row in record.Sets.SelectMany(set => set))
                BreakPointTableRec.Move(row, column, moveBy);
            return 1;
        }

        /// <summary>
        /// Moves the row by moveBy, with its breakpoint and its cells in every set.
        /// </summary>
        internal static int addPriceBreakPointTableRow(BreakpointTable* table, int moveBy, int row, int count)
        {
            BreakPointTableRec record = Registry.Find<BreakPointTableRec>(table);
            if (record == null || !BreakPointTableRec.Move(record.Vertical, row, moveBy))
                return 0;
            foreach (List<List<double>> set in record.Sets)
                BreakPointTableRec.Move(set, row, moveBy);
            return 1;
        }

        internal static int deletePriceBreakPointTableColumn(BreakpointTable* table, int column, int count)
        {
            BreakPointTableRec record = Registry.Find<BreakPointTableRec>(table);
            if (record == null || column < 0 || column + count > record.Horizontal.Count)
                return 0;
            record.Horizontal.RemoveRange(column, count);
            foreach (List<double> row in record.Sets.SelectMany(set => set))
                row.RemoveRange(column, count);
            return 1;
        }

        internal static int deletePriceBreakPointTableRow(BreakpointTable* table, int row, int count)
        {
            BreakPointTableRec record = Registry.Find<BreakPointTableRec>(table);
            if (record == null || row < 0 || row + count > record.Vertical.Count)
                return 0;
            record.Vertical.RemoveRange(row, count);
            foreach (List<List<double>> set in record.Sets)
                set.RemoveRange(row, count);
            return 1;
        }
    }
}

internal struct APIMonetaryAmount
{
    internal double Value;
}

internal struct APIDate
{
    internal int Year;
    internal int Month;
    internal int Day;
    internal int Valid;
}

/// <summary>
/// A native wide string: its NUL-terminated text, or null when released.
/// </summary>
internal unsafe struct StdWString
{
    internal char* Data;

    internal static void Set(StdWString* text, string value)
    {
        if (text->Data != null)
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)text->Data);
        text->Data = value == null ? null : (char*)System.Runtime.InteropServices.Marshal.StringToHGlobalUni(value);
    }
}

internal struct ProductEntry
{
    internal int Status;
    internal int CostedByLength;
    internal APIMonetaryAmount Amount;
    internal APIDate Date;
    internal StdWString DiscountCode;
}

internal static unsafe partial class NativeMethods
{
    internal static int GetTimesTableCount(int install) => (install != 0 ? Engine.Config.InstallationTimesTables : Engine.Config.FabricationTimesTables).Count;
    internal static int GetTimesTableId(int install, int index) => (install != 0 ? Engine.Config.InstallationTimesTables : Engine.Config.FabricationTimesTables)[index].Id;
    internal static int GetTimesTableType(int id, int install) => Engine.Config.TimesTable(id, install)?.Type ?? -1;
    internal static int GetTimesTableProductCount(int id, int install) => Engine.Config.TimesTable(id, install)?.Products.Count ?? 0;

    internal static global::ProductEntry* APIPriceListGetProductEntry(int supplierGroupId, int priceListId, int index)
    {
        SupplierGroupRec group = Engine.Find(Engine.Config.SupplierGroups, g => g.Id, supplierGroupId);
        PriceListRec priceList = group == null ? null : Engine.Find(group.PriceLists, p => p.Id, priceListId);
        return priceList == null || index < 0 || index >= priceList.Products.Count ? null : priceList.Products[index].Native;
    }

    internal static global::ProductEntry* APITimesTableGetProductEntry(int timesTableId, int index, int install)
    {
        TimesTableRec table = Engine.Config.TimesTable(timesTableId, install);
        return table == null || index < 0 || index >= table.Products.Count ? null : table.Products[index].Native;
    }

    internal static int* APIProductEntryGetStatus(global::ProductEntry* entry, int flags) => &entry->Status;
    internal static int* APIProductEntryGetCostedByLength(global::ProductEntry* entry, int flags) => &entry->CostedByLength;
    internal static APIMonetaryAmount* APIProductEntryGetMonetaryAmount(global::ProductEntry* entry, int flags) => &entry->Amount;
    internal static APIDate* APIProductEntryGetDate(global::ProductEntry* entry, int flags) => &entry->Date;
    internal static StdWString* APIProductEntryGetDiscountCode(global::ProductEntry* entry, int flags) => &entry->DiscountCode;

    internal static double APIMonetaryAmountGetValue(APIMonetaryAmount* amount) => amount->Value;
    internal static void APIMonetaryAmountSetValue(APIMonetaryAmount* amount, double value) => amount->Value = value;

    internal static void APIDateSetYear(APIDate* date, int year) { date->Year = year; date->Valid = 1; }
    internal static void APIDateSetMonth(APIDate* date, int month) { date->Month = month; date->Valid = 1; }
    internal static void APIDateSetDay(APIDate* date, int day) { date->Day = day; date->Valid = 1; }
    internal static void APIDateSetInvalid(APIDate* date) => *date = new APIDate();

    internal static char* StdWStringPtrGetData(StdWString* text) => text->Data;
    internal static void StdWStringPtrSetData(StdWString* text, char* value) => StdWString.Set(text, new string(value));
    internal static void StdWStringPtrRelease(StdWString* text) => StdWString.Set(text, null);
}
