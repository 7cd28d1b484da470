/*
 * Runs specifications, their tables and entries, and insulation specifications from the sample,
 * with each test starting from a fresh copy loaded by Sample. The tests fix three things: which
 * concrete class the API builds for each table and entry, the message of each refused setter in
 * the order its checks fire, and whether changes reach the engine. For the last, entries read back
 * new values, a delete shifts the native index of later entries, and a saved table length survives
 * a reload. Sample.LoadWith with no names sets up the refusals, which come back as "cannot be
 * changed" messages rather than permission messages.
 */
namespace Tests
{
    using System.IO;
    using System.Linq;
    using System.Text.Json.Nodes;
    using Autodesk.Fabrication;
    using Autodesk.Fabrication.Content;
    using Autodesk.Fabrication.DB;
    using Autodesk.Fabrication.Results;
    using Xunit;

    public class SpecificationsTests
    {
        /// <summary>
        /// Reads from Database on every call, so after a delete or reload the index refers to the
        /// current tables of the first specification.
        /// </summary>
        private static SpecificationTable Table(int index)
        {
            return Database.Specifications[0].Tables[index];
        }

        [Fact]
        public void TablesAndEntriesOfTheClassOfTheirLibrary()
        {
            Sample.Load();

            // The first specification has two tables, and only the second is of the class that
            // carries a length.
            Assert.Equal(new[] { "SpecificationTable", "SpecificationTableWithLength" }, Database.Specifications[0].Tables.Select(t => t.GetType().Name));
            // The entry class follows the table's library: rectangular entries have long and short
            // sides, round and pipework entries have one dimension.
            Assert.All(Table(0).Entries, e => Assert.IsType<LongSideShortSideRectangularSpecificationTableEntry>(e));
            Assert.All(Table(1).Entries, e => Assert.IsType<SingleDimensionRoundSpecificationTableEntry>(e));
            Assert.IsType<SingleDimensionPipeworkSpecificationTableEntry>(Database.Specifications[1].Tables[0].Entries[0]);
            Assert.Equal(SpecificationLibraryType.Round, Table(1).Library);
            // The table's material is the same instance as the one in Database.Materials, not a
            // copy.
            Assert.Same(Database.Materials[0], Table(0).Material);
        }

        [Fact]
        public void SizesAreSetWithTheirRefusals()
        {
            Sample.Load();
            var rectangular = (LongSideShortSideRectangularSpecificationTableEntry)Table(0).Entries[0];
            var round = (SingleDimensionRoundSpecificationTableEntry)Table(1).Entries[0];
            Assert.Equal((500.0, 300.0, 200.0), (rectangular.LongSide, rectangular.ShortSide, round.Size));

            // Equal sides are allowed, because only a long side that is smaller is refused.
            Assert.Equal(ResultStatus.Succeeded, rectangular.SetLongSideShortSide(600, 600).Status);
            // Zero is an allowed size, and only negative values are refused.
            Assert.Equal(ResultStatus.Succeeded, round.SetSize(0).Status);
            Assert.Equal((600.0, 600.0, 0.0), (rectangular.LongSide, rectangular.ShortSide, round.Size));

            // Each check is tested with the others passing. For example, (1, 2) passes both sign
            // checks and fails only on the order of the sides.
            Assert.Equal("The longSide cannot be less than 0", rectangular.SetLongSideShortSide(-1, 0).Message);
            Assert.Equal("The shortSide cannot be less than 0", rectangular.SetLongSideShortSide(1, -1).Message);
            Assert.Equal("The longSide cannot be less than the shortSide", rectangular.SetLongSideShortSide(1, 2).Message);
            Assert.Equal("The value cannot be less than 0", round.SetSize(-1).Message);

            Sample.LoadWith();
            // For a user without rights, this message comes back before any check of the value.
            Assert.Equal("The table entry cannot be changed", ((SingleDimensionRoundSpecificationTableEntry)Table(1).Entries[0]).SetSize(5).Message);
        }

        [Fact]
        public void GaugesAreSetWithTheirRefusals()
        {
            Sample.Load();
            var entry = (LongSideShortSideRectangularSpecificationTableEntry)Table(0).Entries[0];
            Material steel = Database.Materials[0];
            // The entry's gauge is the same instance as the first gauge of its table's material.
            Assert.Same(steel.Gauges[0], entry.Gauge);

            Assert.Equal(ResultStatus.Succeeded, entry.SetGauge(steel.Gauges[1]).Status);
            Assert.Same(steel.Gauges[1], entry.Gauge);

            Assert.Equal("The gauge cannot be null", entry.SetGauge(null).Message);
            // For specification entries, Gauge.None is allowed only when the material is
            // Material.Any.
            Assert.Equal("The gauge cannot be Gauge.None unless the material is Material.Any", entry.SetGauge(Gauge.None).Message);
            // A gauge that belongs to a different material is refused.
            Assert.Equal("The gauge was not found on the material", entry.SetGauge(Database.Materials[2].Gauges[0]).Message);
            // IsValidGauge is static and depends on the library: the same steel gauge passes for
            // FlatOval but not for Pipework. Gauge.None passes for Electrical but not for the
            // value cast from 3.
            Assert.True(SpecificationTableEntry.IsValidGauge(steel.Gauges[0], SpecificationLibraryType.FlatOval));
            Assert.False(SpecificationTableEntry.IsValidGauge(steel.Gauges[0], SpecificationLibraryType.Pipework));
            Assert.True(SpecificationTableEntry.IsValidGauge(Gauge.None, SpecificationLibraryType.Electrical));
            Assert.False(SpecificationTableEntry.IsValidGauge(Gauge.None, (SpecificationLibraryType)3));

            // Copy is called without a load so that config.json can be edited before the engine
            // reads it.
            string folder = Sample.Copy();
            string file = Path.Combine(folder, "config.json");
            JsonNode config = JsonNode.Parse(File.ReadAllText(file));
            // Changing the first table's MaterialId means the first gauge of Materials[0] no
            // longer belongs to the table's material, so the gauge lookup below fails.
            config["Specifications"][0]["Tables"][0]["MaterialId"] = 99;
            File.WriteAllText(file, config.ToJsonString());
            Sample.Load(folder);
            entry = (LongSideShortSideRectangularSpecificationTableEntry)Table(0).Entries[0];
            Assert.Equal("The gauge was not found on the material", entry.SetGauge(Database.Materials[0].Gauges[0]).Message);
        }

        [Fact]
        public void ConnectorsAreSetWithTheirRefusals()
        {
            Sample.Load();
            var entry = (LongSideShortSideRectangularSpecificationTableEntry)Table(0).Entries[0];
            // The secondary connector starts as the ConnectorInfo.None sentinel.
            Assert.Same(Database.Connectors[0], entry.PrimaryConnector);
            Assert.Same(ConnectorInfo.None, entry.SecondaryConnector);

            // The NotUsed sentinel is accepted as a primary connector.
            Assert.Equal(ResultStatus.Succeeded, entry.SetPrimaryConnector(ConnectorInfo.NotUsed).Status);
            Assert.Equal(ResultStatus.Succeeded, entry.SetSecondaryConnector(Database.Connectors[2]).Status);
            Assert.Same(ConnectorInfo.NotUsed, entry.PrimaryConnector);
            Assert.Same(Database.Connectors[2], entry.SecondaryConnector);

            var pipe = (SingleDimensionPipeworkSpecificationTableEntry)Database.Specifications[1].Tables[0].Entries[0];
            // Whether a connector is valid depends on the table. The pipework entry refuses
            // connectors 0 and 2 but accepts connector 1 below.
            Assert.Equal("The connector is not valid for this specification table.", pipe.SetPrimaryConnector(Database.Connectors[0]).Message);
            Assert.Equal("The connector is not valid for this specification table.", pipe.SetSecondaryConnector(Database.Connectors[2]).Message);
            // StartsWith is used because the null message goes on after this text.
            Assert.StartsWith("The connector cannot be null", pipe.SetSecondaryConnector(null).Message);
            Assert.Equal(ResultStatus.Succeeded, pipe.SetSecondaryConnector(Database.Connectors[1]).Status);

            Sample.LoadWith();
            entry = (LongSideShortSideRectangularSpecificationTableEntry)Table(0).Entries[0];
            Assert.Equal("The table entry cannot be changed", entry.SetPrimaryConnector(ConnectorInfo.None).Message);
        }

        [Fact]
        public void TableLengthIsSetOnEveryEntry()
        {
            string folder = Sample.Load();
            var table = (SpecificationTableWithLength)Table(1);
            Assert.Equal(1500, table.TableLength);

            // The -1 is ignored without an error, so 3000 is the value that gets saved.
            table.TableLength = 3000;
            table.TableLength = -1;
            // SaveSpecifications writes to the copied folder, and loading that folder again reads
            // the length back.
            Database.SaveSpecifications();
            Sample.Load(folder);

            Assert.Equal(3000, ((SpecificationTableWithLength)Table(1)).TableLength);
        }

        [Fact]
        public void DeleteTableEntryMovesTheLaterEntriesDown()
        {
            Sample.Load();
            // Both references are taken before any delete, so they point to the wrappers that
            // existed then.
            SpecificationTableEntry first = Table(0).Entries[0];
            SpecificationTableEntry last = Table(1).Entries[1];

            // Deleting both entries of the first table removes the table itself, which leaves only
            // the table with a length.
            Assert.Equal(ResultStatus.Succeeded, Table(0).DeleteTableEntry(first).Status);
            Assert.Equal(ResultStatus.Succeeded, Table(0).DeleteTableEntry(Table(0).Entries[0]).Status);

            Assert.Equal(new[] { "SpecificationTableWithLength" }, Database.Specifications[0].Tables.Select(t => t.GetType().Name));
            // The later entry keeps its wrapper and its native index is now 1. Its size still
            // reads 400, so the wrapper follows the same native entry after the shift.
            Assert.Equal(1, last.mNativeIndex);
            Assert.Equal(400, ((SingleDimensionRoundSpecificationTableEntry)last).Size);
            // An entry that has already been deleted is no longer found in the specification.
            Assert.Equal("The table entry is not in this specification", Table(0).DeleteTableEntry(first).Message);
            Assert.Equal("The table entry cannot be null", Table(0).DeleteTableEntry(null).Message);
        }

        [Fact]
        public void NotSetAndIsValidFor()
        {
            Sample.Load();
            Item straight = ContentManager.CreateItem(2);

            // The NotSet sentinels report IsNotSet and refuse changes. Specification.NotSet is
            // also never valid for an item.
            Assert.True(Specification.NotSet.IsNotSet);
            Assert.False(Specification.NotSet.CanChange);
            Assert.True(InsulationSpecification.NotSet.IsNotSet);
            Assert.False(InsulationSpecification.NotSet.CanChange);
            Assert.False(Specification.NotSet.IsValidFor(straight));
            // The first specification fits the item made from the content manager, and the second
            // does not.
            Assert.True(Database.Specifications[0].IsValidFor(straight));
            Assert.False(Database.Specifications[1].IsValidFor(straight));
            // Items fetched from the loaded job by handle are checked the same way as items made
            // from content.
            Assert.True(Database.Specifications[0].IsValidFor(Job.GetFabricationItemFromACADHandle("1A2C")));
            Assert.True(Database.InsulationSpecifications[0].IsValidFor(straight));
        }

        [Fact]
        public void InsulationTablesAndEntries()
        {
            Sample.Load();
            InsulationSpecification lagging = Database.InsulationSpecifications[0];

            // The lagging specification has a rectangular table followed by a round table.
            Assert.True(lagging.IsDoubleWall);
            Assert.Equal(new[] { InsulationSpecificationLibraryType.Rectangular, InsulationSpecificationLibraryType.Round }, lagging.Tables.Select(t => t.Library));
            var rectangular = (LongSideShortSideInsulationSpecificationTableEntry)lagging.Tables[0].Entries[0];
            var round = (SingleDimensionInsulationSpecificationTableEntry)lagging.Tables[1].Entries[0];
            Assert.Equal((600.0, 400.0, 300.0), (rectangular.LongSide, rectangular.ShortSide, round.Size));
            // The round entry's material is Materials[2], and its gauge is the second gauge of
            // that material.
            Assert.Same(Database.Materials[2], round.Material);
            Assert.Same(Database.Materials[2].Gauges[1], round.Gauge);

            Assert.Equal(ResultStatus.Succeeded, rectangular.SetLongSideShortSide(700, 500).Status);
            Assert.Equal(ResultStatus.Succeeded, round.SetSize(350).Status);
            Assert.Equal((700.0, 500.0, 350.0), (rectangular.LongSide, rectangular.ShortSide, round.Size));
            // Insulation entries keep the same side-order and negative-size rules as specification
            // entries.
            Assert.Equal("The longSide cannot be less than the shortSide", rectangular.SetLongSideShortSide(1, 2).Message);
            Assert.Equal("The value cannot be less than 0", round.SetSize(-2).Message);
        }

        [Fact]
        public void AddTableEntryUsesTheTableOfTheLibraryOrANewOne()
        {
            Sample.Load();
            InsulationSpecification lagging = Database.InsulationSpecifications[0];

            // A round entry is appended to the existing round table, as its second entry.
            DBOperationResult round = lagging.AddTableEntry(InsulationSpecificationLibraryType.Round);
            // There is no pipework table yet, so a third table is created holding only the new
            // entry, with Material.None.
            DBOperationResult pipe = lagging.AddTableEntry(InsulationSpecificationLibraryType.Pipework);

            Assert.Equal("The table entry was successfully added", round.Message);
            Assert.Same(round.ReturnObject, lagging.Tables[1].Entries[1]);
            Assert.Same(pipe.ReturnObject, Assert.Single(lagging.Tables[2].Entries));
            Assert.Same(Material.None, ((InsulationSpecificationTableEntry)pipe.ReturnObject).Material);
            // A value cast from 1 is not accepted as a library.
            Assert.Equal("Invalid library enum value", lagging.AddTableEntry((InsulationSpecificationLibraryType)1).Message);
            // The NotSet sentinel refuses the add before any table is touched.
            Assert.Equal("The insulation specification cannot be changed", InsulationSpecification.NotSet.AddTableEntry(InsulationSpecificationLibraryType.Round).Message);
        }

        [Fact]
        public void SetMaterialWithItsRefusals()
        {
            Sample.Load();
            InsulationSpecificationTableEntry entry = Database.InsulationSpecifications[0].Tables[0].Entries[0];
            Material wool = Database.Materials[2];

            // Setting the material together with one of its own gauges succeeds, and the gauge is
            // stored as given.
            Assert.Equal(ResultStatus.Succeeded, entry.SetMaterial(wool, wool.Gauges[1]).Status);
            Assert.Same(wool.Gauges[1], entry.Gauge);
            // Material.None paired with Gauge.None is accepted. For specification entries, by
            // contrast, Gauge.None needs Material.Any.
            Assert.Equal(ResultStatus.Succeeded, entry.SetMaterial(Material.None, Gauge.None).Status);
            Assert.Same(Material.None, entry.Material);
            Assert.Same(Gauge.None, entry.Gauge);

            // The checks are, in order: null material, Material.Any, a material that is not
            // insulation, null gauge, Gauge.None with a real material, then a gauge from another
            // material.
            Assert.Equal("The material cannot be null", entry.SetMaterial(null, Gauge.None).Message);
            Assert.Equal("The material cannot be set to Material.Any", entry.SetMaterial(Material.Any, Gauge.None).Message);
            Assert.Equal("The material must be an insulation material", entry.SetMaterial(Database.Materials[0], Database.Materials[0].Gauges[0]).Message);
            Assert.Equal("The gauge cannot be null", entry.SetMaterial(wool, null).Message);
            Assert.Equal("The gauge cannot be Gauge.None unless the material is Material.None", entry.SetMaterial(wool, Gauge.None).Message);
            Assert.Equal("The gauge was not found on the material", entry.SetMaterial(wool, Database.Materials[0].Gauges[0]).Message);
            // The insulation IsValidGauge accepts wool's gauge for FlatOval but not for
            // Electrical.
            Assert.True(InsulationSpecificationTableEntry.IsValidGauge(wool.Gauges[0], InsulationSpecificationLibraryType.FlatOval));
            Assert.False(InsulationSpecificationTableEntry.IsValidGauge(wool.Gauges[0], InsulationSpecificationLibraryType.Electrical));
        }

        [Fact]
        public void DeleteInsulationTableEntry()
        {
            Sample.Load();
            InsulationSpecification lagging = Database.InsulationSpecifications[0];
            // The round entry is held from before the delete, to see how it moves.
            InsulationSpecificationTableEntry round = lagging.Tables[1].Entries[0];

            // Deleting the only rectangular entry removes its table, which leaves just the round
            // table.
            Assert.Equal(ResultStatus.Succeeded, lagging.Tables[0].DeleteTableEntry(lagging.Tables[0].Entries[0]).Status);

            Assert.Equal(InsulationSpecificationLibraryType.Round, Assert.Single(lagging.Tables).Library);
            // The held round entry now has native index 0 and still reads its size of 300.
            Assert.Equal(0, round.mNativeIndex);
            Assert.Equal(300, ((SingleDimensionInsulationSpecificationTableEntry)round).Size);

            Sample.LoadWith();
            lagging = Database.InsulationSpecifications[0];
            // Without rights, a delete is refused by the specification while a size change is
            // refused by the entry, and the two messages differ.
            Assert.Equal("The insulation specification cannot be changed", lagging.Tables[0].DeleteTableEntry(lagging.Tables[0].Entries[0]).Message);
            Assert.Equal("The table entry cannot be changed", ((SingleDimensionInsulationSpecificationTableEntry)lagging.Tables[1].Entries[0]).SetSize(1).Message);
        }
    }
}
