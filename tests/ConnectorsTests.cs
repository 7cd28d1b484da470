/*
 * Checks connector wrappers over the sample database. Each Database.Connectors entry has a class
 * matching its shape, and its BreakPointTable has a class matching its end geometry. The oval
 * table is read and written both by column index and by value type enum, grows with AddRow, and
 * returns refusal messages for bad columns, rows and enum values. The None and NotUsed connectors
 * report CanChange false, and CanMatch is tested against same-shape, other-shape and sentinel
 * connectors. Tests that reload through Sample.LoadWith expect tables and matching to turn
 * read-only.
 */
namespace Tests
{
    using Autodesk.Fabrication.DB;
    using Autodesk.Fabrication.Results;
    using Xunit;
    using ValueType = Autodesk.Fabrication.DB.OvalConnectorBreakPointTable.BreakPointValueType;

    public class ConnectorsTests
    {
        /// <summary>
        /// Connector 2 is the sample's oval connector. If the sample order changes, this cast
        /// throws InvalidCastException.
        /// </summary>
        private static OvalConnectorBreakPointTable OvalTable()
        {
            return (OvalConnectorBreakPointTable)Database.Connectors[2].BreakPointTable;
        }

        [Fact]
        public void ConnectorsOfTheClassOfTheirShape()
        {
            Sample.Load();

            // Assert.Collection also fails when the count is not six, so adding a connector to the
            // sample breaks this test.
            Assert.Collection(Database.Connectors,
                c => Assert.IsType<RectangularConnectorInfo>(c),
                c => Assert.IsType<RoundConnectorInfo>(c),
                c => Assert.IsType<OvalConnectorInfo>(c),
                c => Assert.IsType<RoundConnectorInfo>(c),
                c => Assert.IsType<RectangularConnectorInfo>(c),
                c => Assert.IsType<RectangularConnectorInfo>(c));
            Assert.True(Database.Connectors[0].CanChange);
        }

        [Fact]
        public void EachEndGeometryGetsItsOwnTable()
        {
            Sample.Load();

            Assert.IsType<RectangularConnectorBreakPointTable>(Database.Connectors[0].BreakPointTable);
            Assert.IsType<RoundConnectorBreakPointTable>(Database.Connectors[1].BreakPointTable);
            // Two reads return the same instance, so changes made through one reference are seen
            // through the other.
            Assert.Same(Database.Connectors[1].BreakPointTable, Database.Connectors[1].BreakPointTable);
            var hexEnd = Assert.IsType<RoundHexEndConnectorBreakPointTable>(Database.Connectors[3].BreakPointTable);
            // ReturnObject is boxed, so the expected value must be the double 4.0. A boxed int 4
            // would not be equal to it.
            Assert.Equal(4.0, hexEnd.GetValue(RoundHexEndConnectorBreakPointTable.BreakPointValueType.HexOffset, 0).ReturnObject);
            Assert.IsType<RectangularStepDownConnectorBreakPointTable>(Database.Connectors[4].BreakPointTable);
            var plate = Assert.IsType<RectangularCouplingPlateConnectorBreakPointTable>(Database.Connectors[5].BreakPointTable);
            Assert.Equal(RectangularCouplingPlateConnectorBreakPointTable.SidesType.Horizontal,
                plate.GetValue(RectangularCouplingPlateConnectorBreakPointTable.BreakPointValueType.Sides, 0).ReturnObject);

            // LoadWith rebuilds the connector list, so the table is fetched again. The coupling
            // plate's Sides value still reads back as Horizontal without the edit permission.
            Sample.LoadWith();
            plate = (RectangularCouplingPlateConnectorBreakPointTable)Database.Connectors[5].BreakPointTable;
            Assert.Equal(RectangularCouplingPlateConnectorBreakPointTable.SidesType.Horizontal,
                plate.GetValue(RectangularCouplingPlateConnectorBreakPointTable.BreakPointValueType.Sides, 0).ReturnObject);
        }

        [Fact]
        public void RoundAndRectangularTablesReadAndSetValues()
        {
            Sample.Load();
            var round = (RoundConnectorBreakPointTable)Database.Connectors[1].BreakPointTable;
            var rectangular = (RectangularConnectorBreakPointTable)Database.Connectors[0].BreakPointTable;

            Assert.Equal(30.0, round.GetValue(RoundConnectorBreakPointTable.BreakPointValueType.Extension, 0).ReturnObject);
            // The value is set by enum and read back by index: BodySetBack is column 5 of the
            // round table. The int 8 comes back as the double 8.0.
            Assert.Equal(ResultStatus.Succeeded, round.SetValue(RoundConnectorBreakPointTable.BreakPointValueType.BodySetBack, 0, 8).Status);
            Assert.Equal(8.0, round.GetValue(5, 0).ReturnObject);

            Assert.Equal(30.0, rectangular.GetValue(RectangularConnectorBreakPointTable.BreakPointValueType.Line4, 0).ReturnObject);
            Assert.Equal(ResultStatus.Succeeded, rectangular.SetValue(RectangularConnectorBreakPointTable.BreakPointValueType.Gasket, 0, 9).Status);
            // Gasket is column 2 of the rectangular table, found the same way.
            Assert.Equal(9.0, rectangular.GetValue(2, 0).ReturnObject);
            // Row 0 is valid but row 1 is refused, so the rectangular table has one row. The
            // refusal comes back as a message, not an exception.
            Assert.Equal("The row index is outside the bounds of the table",
                rectangular.GetValue(RectangularConnectorBreakPointTable.BreakPointValueType.LongSide, 1).Message);
        }

        [Fact]
        public void NoneAndNotUsedNeverChange()
        {
            Sample.Load();

            // Only NotUsed reports IsNotUsed, and neither sentinel can be changed.
            Assert.True(ConnectorInfo.NotUsed.IsNotUsed);
            Assert.False(ConnectorInfo.None.IsNotUsed);
            Assert.False(ConnectorInfo.None.CanChange);
            Assert.False(ConnectorInfo.NotUsed.CanChange);
        }

        [Fact]
        public void CanMatchAConnectorOfItsShapeAndDomainOrNone()
        {
            Sample.Load();
            ConnectorInfo round = Database.Connectors[1];

            Assert.True(round.CanMatch(round));
            // CanMatch is not symmetric: the round connector accepts None, but None does not
            // accept it.
            Assert.True(round.CanMatch(ConnectorInfo.None));
            Assert.False(round.CanMatch(ConnectorInfo.NotUsed));
            Assert.False(round.CanMatch(Database.Connectors[0]));
            // Connector 3 is also round and is still refused, so shape alone does not decide a
            // match.
            Assert.False(round.CanMatch(Database.Connectors[3]));
            Assert.False(ConnectorInfo.None.CanMatch(round));

            Sample.LoadWith();
            // Without the edit permission, the same connector no longer matches None.
            Assert.False(Database.Connectors[1].CanMatch(ConnectorInfo.None));
        }

        [Fact]
        public void OvalTableValuesByColumnAndByType()
        {
            Sample.Load();
            OvalConnectorBreakPointTable table = OvalTable();

            // The table has columns 0 to 8 and rows 0 to 1. GetColumnType maps column 9 to Invalid
            // rather than throwing.
            Assert.Equal((9, 2), (table.ColumnCount, table.RowCount));
            Assert.Equal(ValueType.Extension, table.GetColumnType(2));
            Assert.Equal(ValueType.Invalid, table.GetColumnType(9));
            Assert.Equal(250.0, table.GetValue(ValueType.Depth, 1).ReturnObject);
            // Extension is column 2, so reading index 2 on row 1 gives the same cell as reading by
            // that enum.
            Assert.Equal(40.0, table.GetValue(2, 1).ReturnObject);
            Assert.Equal(60.0, table.GetValue(ValueType.SwageLength, 1).ReturnObject);

            Assert.Equal(ResultStatus.Succeeded, table.SetValue(ValueType.Width, 0, 320).Status);
            // Column 3 is SnapOffset, as the read-back by enum below shows.
            Assert.Equal(ResultStatus.Succeeded, table.SetValue(3, 0, 12).Status);
            Assert.Equal(320.0, table.GetValue(0, 0).ReturnObject);
            Assert.Equal(12.0, table.GetValue(ValueType.SnapOffset, 0).ReturnObject);
        }

        [Fact]
        public void AddRowAddsAnEmptyRow()
        {
            Sample.Load();
            OvalConnectorBreakPointTable table = OvalTable();

            // The new row is appended at the old RowCount, so it takes index 2 and its cells start
            // at 0.
            Assert.Equal(ResultStatus.Succeeded, table.AddRow().Status);

            Assert.Equal(3, table.RowCount);
            Assert.Equal(0.0, table.GetValue(ValueType.Width, 2).ReturnObject);
        }

        [Fact]
        public void OvalTableRefusals()
        {
            Sample.Load();
            OvalConnectorBreakPointTable table = OvalTable();

            // Both indices and the enum are checked. Column 9 and column -1 fall outside 0 to 8,
            // and rows 2 and 5 fall outside 0 to 1. An enum value outside the type and the Invalid
            // member are both refused.
            Assert.Equal("The column index is outside the bounds of the table", table.GetValue(9, 0).Message);
            Assert.Equal("The row index is outside the bounds of the table", table.GetValue(ValueType.Width, 2).Message);
            Assert.Equal("The column index is outside the bounds of the table", table.SetValue(-1, 0, 1).Message);
            Assert.Equal("The row index is outside the bounds of the table", table.SetValue(ValueType.Width, 5, 1).Message);
            Assert.Equal("Invalid type enum value", table.GetValue((ValueType)42, 0).Message);
            Assert.Equal("Invalid type enum value", table.SetValue(ValueType.Invalid, 0, 1).Message);

            Sample.LoadWith();
            table = OvalTable();
            // Without the permission, AddRow gets the table message and both SetValue overloads
            // get the permission message. The last check shows nothing changed: still two rows,
            // and the first width still 300.
            Assert.False(table.CanChange);
            Assert.Equal("The break point table cannot be changed", table.AddRow().Message);
            Assert.Equal("The operation requires Edit Database user permissions", table.SetValue(ValueType.Width, 0, 1).Message);
            Assert.Equal("The operation requires Edit Database user permissions", table.SetValue(0, 0, 1).Message);
            Assert.Equal((2, 300.0), (table.RowCount, (double)table.GetValue(0, 0).ReturnObject));
        }
    }
}
