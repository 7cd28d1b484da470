/*
 * Checks the ancillary wrappers over the sample database. It tests that each entry of
 * Database.Ancillaries has the class matching its native type, and that property writes reach the
 * engine and survive Database.Clear. It also tests that price list and times table links resolve
 * to the same objects the database lists, and that writes are dropped after loading through
 * LoadWith. Each test starts with Sample.Load, so the sample's fixed order of six ancillaries can
 * be indexed directly.
 */
namespace Tests
{
    using System.Linq;
    using Autodesk.Fabrication.DB;
    using Xunit;

    public class AncillariesTests
    {
        [Fact]
        public void AncillariesOfTheClassOfTheirNativeType()
        {
            Sample.Load();

            // The expected types follow the order in which the sample stores its ancillaries.
            // Index 5 is checked again through AncillaryType, so the wrapper class and the native
            // enum must agree.
            Assert.Equal(new[] { typeof(AncillaryMaterialAncillary), typeof(GasketAncillary), typeof(SealantAncillary), typeof(SeamMaterialAncillary), typeof(SupportRodAncillary), typeof(TieRodAncillary) },
                Database.Ancillaries.Select(a => a.GetType()));
            Assert.Equal(AncillaryTypeEnum.TieRod, Database.Ancillaries[5].AncillaryType);
        }

        [Fact]
        public void PropertiesReadAndWriteTheEngine()
        {
            Sample.Load();
            // Index 0 is the sample ancillary costed from a price list, so its product id and cost
            // values are known before any write.
            AncillaryBase flange = Database.Ancillaries[0];
            Assert.Equal(("FLANGE-20", AncillaryCostTypeEnum.PriceList, 1.5, 4.0, 1000.0), (flange.ProductId, flange.CostType, flange.CostByQty, flange.CostByLength, flange.LinearLength));

            // Every writable scalar and enum is changed here, including InstallationTimeType set
            // to NotSet. The read-back after Clear therefore shows that each write reached the
            // engine and not only the wrapper.
            flange.ProductId = "FLANGE-30";
            flange.CostType = AncillaryCostTypeEnum.Value;
            flange.FabricationTimeType = AncillaryFabricationTimeTypeEnum.Value;
            flange.InstallationTimeType = AncillaryInstallationTimeTypeEnum.NotSet;
            flange.WeightByQty = 0.3;
            flange.FabricationTimeByQty = 0.1;
            flange.InstallationTimeByQty = 0.2;
            flange.WeightByLength = 1.2;
            flange.FabricationTimeByLength = 0.4;
            flange.InstallationTimeByLength = 0.5;
            flange.AdjustLength = 6;
            // Diameter is written on the support rod at index 4. The flange at index 0 keeps its
            // Diameter at 0, as AClassKeepsTheValuesItsFileFixes checks.
            Database.Ancillaries[4].Diameter = 12;

            // Clear drops the cached wrappers, so Ancillaries[0] below is rebuilt from the engine
            // and every value is read fresh.
            Database.Clear();
            AncillaryBase again = Database.Ancillaries[0];
            Assert.Equal(("FLANGE-30", AncillaryCostTypeEnum.Value, AncillaryFabricationTimeTypeEnum.Value, AncillaryInstallationTimeTypeEnum.NotSet),
                (again.ProductId, again.CostType, again.FabricationTimeType, again.InstallationTimeType));
            // The array is double[], so the literal 6 widens to 6.0 and is compared with
            // AdjustLength as a double.
            Assert.Equal(new[] { 0.3, 0.1, 0.2, 1.2, 0.4, 0.5, 6 },
                new[] { again.WeightByQty, again.FabricationTimeByQty, again.InstallationTimeByQty, again.WeightByLength, again.FabricationTimeByLength, again.InstallationTimeByLength, again.AdjustLength });
            Assert.Equal(12, Database.Ancillaries[4].Diameter);
        }

        [Fact]
        public void LinksAreFoundAgainInTheDatabase()
        {
            Sample.Load();
            AncillaryBase flange = Database.Ancillaries[0];

            // Assert.Same is used, not Equal: each link must resolve to the very object held in
            // the database collections. The flange points at the first price list of the first
            // supplier group and at the second fabrication times table.
            Assert.Same(Database.SupplierGroups[0].PriceLists[0], flange.PriceList);
            Assert.Same(Database.FabricationTimesTable[1], flange.FabricationTimesTable);
            Assert.Same(Database.InstallationTimesTable[0], flange.InstallationTimesTable);
            // The gasket has no price list link, and reading it gives null.
            Assert.Null(Database.Ancillaries[1].PriceList);
        }

        [Fact]
        public void ALinkSetIsReadBackAndSetsTheType()
        {
            Sample.Load();
            AncillaryBase gasket = Database.Ancillaries[1];
            AncillaryBase sealant = Database.Ancillaries[2];

            // Setting links on the gasket also moves its cost type to PriceList and its
            // fabrication time type to TimesTable, as checked below.
            gasket.PriceList = Database.SupplierGroups[0].PriceLists[1];
            gasket.FabricationTimesTable = Database.FabricationTimesTable[0];
            gasket.InstallationTimesTable = Database.InstallationTimesTable[1];
            // The sealant stores and returns the link, but its class leaves CostType at NotSet.
            sealant.PriceList = Database.SupplierGroups[0].PriceLists[0];

            Assert.Same(Database.SupplierGroups[0].PriceLists[1], gasket.PriceList);
            Assert.Same(Database.FabricationTimesTable[0], gasket.FabricationTimesTable);
            Assert.Same(Database.InstallationTimesTable[1], gasket.InstallationTimesTable);
            Assert.Equal((AncillaryCostTypeEnum.PriceList, AncillaryFabricationTimeTypeEnum.TimesTable), (gasket.CostType, gasket.FabricationTimeType));
            Assert.Same(Database.SupplierGroups[0].PriceLists[0], sealant.PriceList);
            Assert.Equal(AncillaryCostTypeEnum.NotSet, sealant.CostType);

            // Clearing the link with null also puts the cost type back to NotSet.
            gasket.PriceList = null;
            Assert.Null(gasket.PriceList);
            Assert.Equal(AncillaryCostTypeEnum.NotSet, gasket.CostType);
        }

        [Fact]
        public void AClassKeepsTheValuesItsFileFixes()
        {
            Sample.Load();
            AncillaryBase sealant = Database.Ancillaries[2];

            // The sealant class ignores the write to CostByQty and reads 0, yet accepts 0.6 for
            // CostByLength. The flange likewise keeps Diameter at 0.
            sealant.CostByQty = 5;
            sealant.CostByLength = 0.6;

            Assert.Equal(0, sealant.CostByQty);
            Assert.Equal(0.6, sealant.CostByLength);
            Assert.Equal(0, Database.Ancillaries[0].Diameter);
        }

        [Fact]
        public void WritesAreDroppedWithoutTheWritePermission()
        {
            // LoadWith with no arguments loads the sample without the edit permission. Each setter
            // below is expected to leave the value unchanged, including a null price list that
            // would otherwise clear the link.
            Sample.LoadWith();
            AncillaryBase flange = Database.Ancillaries[0];

            flange.ProductId = "OTHER";
            flange.CostByQty = 9;
            flange.PriceList = null;

            Assert.Equal(("FLANGE-20", 1.5), (flange.ProductId, flange.CostByQty));
            Assert.NotNull(flange.PriceList);
        }
    }
}
