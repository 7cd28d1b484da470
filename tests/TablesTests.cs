namespace Tests
{
    using System;
    using System.Linq;
    using Autodesk.Fabrication.DB;
    using Autodesk.Fabrication.Results;
    using FabricationCore.Internal;
    using Xunit;

    public class TablesTests
    {
        private static BreakPointTable PriceTable()
        {
            // The second price list is the one with break points, and the first is a plain product
            // list.
            return ((PriceListWithBreakPoints)Database.SupplierGroups[0].PriceLists[1]).DefaultTable;
        }

        private static BreakPointTable FabricationTable()
        {
            return ((FabricationTimesTableWithBreakpoints)Database.FabricationTimesTable[1]).Table;
        }

        private static double[][] Cells(BreakPointTable table)
        {
            // Rows follow the vertical break points, and the cells within a row follow the
            // horizontal ones.
            return table.Rows.Select(row => row.Values.Select(v => v.Value).ToArray()).ToArray();
        }

        [Fact]
        public void PriceListsOfEachFormAndTheirTable()
        {
            Sample.Load();

            SupplierGroup group = Assert.Single(Database.SupplierGroups);
            Assert.IsType<PriceList>(group.PriceLists[0]);
            BreakPointTable table = PriceTable();
            Assert.Equal(new[] { 100.0, 200, 300 }, table.HorizontalBreakPoints);
            Assert.Equal(new[] { 1.0, 2 }, table.VerticalBreakPoints);
            Assert.Equal(new[] { new[] { 1.0, 2, 3 }, new[] { 4.0, 5, 6 } }, Cells(table));
            BreakPointTableValue value = table.Rows[1].Values[2];
            // Rows[1].Values[2] is 6, at horizontal 300 and vertical 2.
            Assert.Equal((6.0, 300.0, 2.0), (value.Value, value.HorizontalBreakPoint, value.VerticalBreakPoint));
        }

        [Fact]
        public void TimesTablesOfEachForm()
        {
            Sample.Load();

            Assert.IsType<FabricationTimesTable>(Database.FabricationTimesTable[0]);
            var fabrication = (FabricationTimesTableWithBreakpoints)Database.FabricationTimesTable[1];
            Assert.Equal(1, fabrication.CurrentSet);
            Assert.Equal(new[] { 250.0, 500, 1000 }, fabrication.Table.HorizontalBreakPoints);
            Assert.IsType<InstallationTimesTable>(Database.InstallationTimesTable[0]);
            var installation = (InstallationTimesTableWithBreakpoints)Database.InstallationTimesTable[1];
            Assert.Equal(new[] { new[] { 0.1, 0.2 } }, Cells(installation.Table));
        }

        [Fact]
        public void ValuesAndBreakPointsAreSet()
        {
            Sample.Load();
            BreakPointTable table = PriceTable();

            // Arguments are given as column first, then row: GetValue(3, 0) below fails on the
            // column.
            Assert.Equal(ResultStatus.Succeeded, table.SetValue(1, 0, 20).Status);
            Assert.Equal(20.0, table.GetValue(1, 0).ReturnObject);
            Assert.Equal(ResultStatus.Succeeded, table.SetHorizontalBreakPointValue(2, 350).Status);
            Assert.Equal(ResultStatus.Succeeded, table.SetVerticalBreakPointValue(0, 1.5).Status);
            Assert.Equal(new[] { 100.0, 200, 350 }, table.HorizontalBreakPoints);
            Assert.Equal(new[] { 1.5, 2 }, table.VerticalBreakPoints);
        }

        [Fact]
        public void MovesCarryTheBreakPointAndTheCellsOfEverySet()
        {
            Sample.Load();
            BreakPointTable table = FabricationTable();

            // The second argument is an offset, not a target: MoveColumn(0, 2) lands the 250
            // column at 0+2=2, and MoveRow(1, -1) lands row 1 at 0.
            Assert.Equal(ResultStatus.Succeeded, table.MoveColumn(0, 2).Status);
            Assert.Equal(ResultStatus.Succeeded, table.MoveRow(1, -1).Status);

            Assert.Equal(new[] { 500.0, 1000, 250 }, table.HorizontalBreakPoints);
            Assert.Equal(new[] { 0.8, 0.6 }, table.VerticalBreakPoints);
            // Before the moves, the rows are 1,2,3 and 4,5,6. Moving the column gives 2,3,1 and
            // 5,6,4, and swapping the rows gives the order shown.
            Assert.Equal(new[] { new[] { 5.0, 6, 4 }, new[] { 2.0, 3, 1 } }, Cells(table));
            table.ChangeSetIndex(1);
            // The second set, 11 to 16, was moved the same way.
            Assert.Equal(new[] { new[] { 15.0, 16, 14 }, new[] { 12.0, 13, 11 } }, Cells(table));
        }

        [Fact]
        public void DeletesTakeTheCellsOfEverySet()
        {
            Sample.Load();
            BreakPointTable table = FabricationTable();

            // Deleting the 500 column and the first row leaves 4 and 6 in the first set, and 14
            // and 16 in the second.
            Assert.Equal(ResultStatus.Succeeded, table.DeleteColumn(1).Status);
            Assert.Equal(ResultStatus.Succeeded, table.DeleteRow(0).Status);

            Assert.Equal(new[] { 250.0, 1000 }, table.HorizontalBreakPoints);
            Assert.Equal(new[] { 0.8 }, table.VerticalBreakPoints);
            Assert.Equal(new[] { new[] { 4.0, 6 } }, Cells(table));
            table.ChangeSetIndex(1);
            Assert.Equal(new[] { new[] { 14.0, 16 } }, Cells(table));
        }

        [Fact]
        public void BoundsAreRefused()
        {
            Sample.Load();
            BreakPointTable table = PriceTable();

            Assert.Equal("The column index is outside the bounds of the table", table.GetValue(3, 0).Message);
            Assert.Equal("The row index is outside the bounds of the table", table.SetValue(0, 2, 1).Message);
            // Because the second argument is an offset, 2+1=3 falls outside three columns, and 0-1
            // outside the rows.
            Assert.Equal("The new column index is outside the bounds of the table", table.MoveColumn(2, 1).Message);
            Assert.Equal("The row index is outside the bounds of the table", table.MoveRow(-1, 1).Message);
            Assert.Equal("The new row index is outside the bounds of the table", table.MoveRow(0, -1).Message);
            Assert.Equal("The column index is outside the bounds of the table", table.DeleteColumn(3).Message);
            Assert.Equal("The row index is outside the bounds of the table", table.DeleteRow(2).Message);
            Assert.Equal("The index is outside the bounds of the HorizontalBreakPoints", table.SetHorizontalBreakPointValue(3, 1).Message);
            Assert.Equal("The index is outside the bounds of the VerticalBreakPoints", table.SetVerticalBreakPointValue(-1, 1).Message);
            // A refused call leaves every cell as it was.
            Assert.Equal(new[] { new[] { 1.0, 2, 3 }, new[] { 4.0, 5, 6 } }, Cells(table));
        }

        [Fact]
        public void EveryTableChangeNeedsTheWritePermission()
        {
            Sample.LoadWith();
            BreakPointTable table = PriceTable();
            // Reading needs no right.
            Assert.Equal(2.0, table.GetValue(1, 0).ReturnObject);
            Func<DBOperationResult>[] calls =
            {
                () => table.SetValue(0, 0, 9), () => table.SetHorizontalBreakPointValue(0, 9),
                () => table.SetVerticalBreakPointValue(0, 9), () => table.MoveColumn(0, 1), () => table.MoveRow(0, 1),
                () => table.DeleteColumn(0), () => table.DeleteRow(0),
            };

            // Every change fails with the same message and leaves the cells unchanged.
            foreach (var call in calls)
            {
                DBOperationResult result = call();
                Assert.Equal(ResultStatus.Failed, result.Status);
                Assert.Equal("The operation requires Edit Database user permissions", result.Message);
            }
            Assert.Equal(new[] { new[] { 1.0, 2, 3 }, new[] { 4.0, 5, 6 } }, Cells(table));
        }

        [Fact]
        public void DiscountsOfTheGroup()
        {
            Sample.Load();

            Assert.Equal(2, Database.SupplierGroups[0].Discounts.Discounts.Count);
        }

        [Fact]
        public void ProductEntriesReadAndWriteTheEngine()
        {
            Sample.Load();
            ProductEntry entry = ((PriceList)Database.SupplierGroups[0].PriceLists[0]).Products[1];
            // An unset discount code reads as an empty string.
            Assert.Equal((ProductEntryStatus.Discontinued, 3.75, true, ""), (entry.Status, entry.Value, entry.CostedByLength, entry.DiscountCode));

            entry.Status = ProductEntryStatus.PriceOnApplication;
            entry.Value = 4.5;
            entry.CostedByLength = false;
            entry.DiscountCode = "B";
            // The date reaches the engine record as a year-month-day string.
            entry.Date = new DateTime(2026, 3, 9);

            // A new wrapper reads the new values, so each setter writes straight to the engine.
            ProductEntry again = ((PriceList)Database.SupplierGroups[0].PriceLists[0]).Products[1];
            Assert.Equal((ProductEntryStatus.PriceOnApplication, 4.5, false, "B"), (again.Status, again.Value, again.CostedByLength, again.DiscountCode));
            ProductEntryRec record = Engine.Config.SupplierGroups[0].PriceLists[0].Products[1];
            Assert.Equal("2026-03-09", record.Date);

            // A blank discount code is stored as empty, and a null date clears the record's date.
            entry.DiscountCode = " ";
            entry.Date = null;
            Assert.Equal("", again.DiscountCode);
            Assert.Null(record.Date);
        }

        [Fact]
        public void TimesTableProductEntries()
        {
            Sample.Load();
            ProductEntry fabrication = Assert.Single(((FabricationTimesTable)Database.FabricationTimesTable[0]).Products);
            ProductEntry installation = Assert.Single(((InstallationTimesTable)Database.InstallationTimesTable[0]).Products);

            // Writing to the installation entry leaves the fabrication entry unchanged.
            installation.Value = 0.75;

            Assert.Equal(0.5, fabrication.Value);
            Assert.Equal(0.75, installation.Value);
        }

        [Fact]
        public void ProductEntryWritesAreDroppedWithoutTheWritePermission()
        {
            Sample.LoadWith();
            ProductEntry entry = ((PriceList)Database.SupplierGroups[0].PriceLists[0]).Products[0];

            // Without the right, every write is dropped silently, and the record keeps its
            // original date.
            entry.Status = ProductEntryStatus.Discontinued;
            entry.Value = 1;
            entry.CostedByLength = true;
            entry.DiscountCode = "Z";
            entry.Date = null;

            Assert.Equal((ProductEntryStatus.Active, 12.5, false, "A"), (entry.Status, entry.Value, entry.CostedByLength, entry.DiscountCode));
            Assert.Equal("2026-01-15", Engine.Config.SupplierGroups[0].PriceLists[0].Products[0].Date);
        }
    }
}
