/*
 * Checks the Database facade against the sample. Each Save method names its area in a success
 * message, and without the edit permission every one fails and leaves config.json untouched. A
 * saved specification change survives a reload while an unsaved ancillary change does not, and
 * Clear makes the next read go back to the engine. Materials, gauges, service types, seams and the
 * None entries come out with the expected classes and flags.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Fabrication.DB;
using Autodesk.Fabrication.Results;
using FabricationCore.Internal;
using Xunit;

namespace Tests
{
    public class DatabaseTests
    {
        /// <summary>
        /// Each Save method is paired with text its success message must contain, so one loop
        /// covers all eighteen. A new Save method needs a row here to be tested.
        /// </summary>
        private static readonly (Func<DBOperationResult> Save, string Area)[] sSaves =
        {
            (Database.SaveProductCosts, "Price Lists"),
            (Database.SaveFabricationTimes, "Fabrication Times Tables"),
            (Database.SaveInstallationTimes, "Installation Times Tables"),
            (Database.SaveItemStatuses, "Item Statuses"),
            (Database.SaveJobStatuses, "Job Statuses"),
            (Database.SaveCustomData, "Custom Data"),
            (Database.SaveServiceTypes, "Service Types"),
            (Database.SaveServices, "Services"),
            (Database.SaveMaterials, "Materials"),
            (Database.SaveFacings, "Facings"),
            (Database.SaveSections, "Sections"),
            (Database.SaveConnectors, "Connectors"),
            (Database.SaveDampers, "Dampers"),
            (Database.SaveSpecifications, "Specifications"),
            (Database.SaveInsulationSpecifications, "Insulation Specifications"),
            (Database.SaveSeams, "Seams"),
            (Database.SaveAncillaries, "Ancillaries"),
            (Database.SaveStiffeners, "Stiffeners"),
        };

        [Fact]
        public void EverySaveNeedsTheWritePermission()
        {
            Sample.Load();
            foreach (var save in sSaves)
            {
                DBOperationResult result = save.Save();
                Assert.Equal(ResultStatus.Succeeded, result.Status);
                Assert.Contains(save.Area, result.Message);
            }

            // Only the services and sections permissions are granted, and even the Services and
            // Sections saves are expected to fail. Those two permissions are therefore not enough
            // to save.
            string folder = Sample.LoadWith("PERMISSION_DB_EDITOR_SERVICES", "PERMISSION_DB_EDITOR_SECTIONS");
            string before = File.ReadAllText(Path.Combine(folder, "config.json"));
            // Emptying the engine's material list gives the saves a real change to write, so an
            // unchanged config.json shows that refused saves wrote nothing.
            Engine.Config.Materials.Clear();
            foreach (var save in sSaves)
            {
                DBOperationResult result = save.Save();
                Assert.Equal(ResultStatus.Failed, result.Status);
                Assert.Equal("The operation requires Edit Database user permissions", result.Message);
            }
            Assert.Equal(before, File.ReadAllText(Path.Combine(folder, "config.json")));
        }

        [Fact]
        public void ASavedChangeSurvivesAReloadAndAnUnsavedOneDoesNot()
        {
            string folder = Sample.Load();
            // The cast requires the second table of the first specification to hold
            // single-dimension round entries.
            var entry = (SingleDimensionRoundSpecificationTableEntry)Database.Specifications[0].Tables[1].Entries[0];
            Assert.Equal(ResultStatus.Succeeded, entry.SetSize(250).Status);
            // This ancillary change is never saved, because only specifications are saved below.
            // After the reload the product id is FLANGE-20 again.
            Database.Ancillaries[0].ProductId = "CHANGED";

            Assert.Equal(ResultStatus.Succeeded, Database.SaveSpecifications().Status);
            // Reloading from the same folder picks up the files that SaveSpecifications wrote.
            Sample.Load(folder);

            Assert.Equal(250, ((SingleDimensionRoundSpecificationTableEntry)Database.Specifications[0].Tables[1].Entries[0]).Size);
            Assert.Equal("FLANGE-20", Database.Ancillaries[0].ProductId);
        }

        [Fact]
        public void ClearMakesTheNextReadAskTheEngineAgain()
        {
            Sample.Load();
            Assert.Equal(3, Database.Materials.Count);
            // A record added straight to the engine config stays unseen while the wrapper list is
            // cached, so the count stays 3 until Clear.
            Engine.Config.Materials.Add(new MaterialRec { Id = 9 });
            Assert.Equal(3, Database.Materials.Count);

            Database.Clear();

            // After Clear, the new id 9 follows the existing ids 1, 2 and 3.
            Assert.Equal(new[] { 1, 2, 3, 9 }, Database.Materials.Select(m => m.mNativeId));
        }

        [Fact]
        public void ServiceTypesAreBuiltInOrUserDefined()
        {
            Sample.Load();

            Assert.Collection(Database.ServiceTypes,
                type => Assert.IsType<BuiltInServiceType>(type),
                type => Assert.IsType<UserDefinedServiceType>(type));
        }

        [Fact]
        public void MaterialsWithTheirGauges()
        {
            Sample.Load();

            // These are the gauge counts per material in sample order. None and Any are sentinels
            // kept out of Database.Materials, as the next checks show.
            Assert.Equal(new[] { 2, 1, 2 }, Database.Materials.Select(m => m.Gauges.Count));
            Assert.True(Material.None.mIsNone);
            Assert.True(Material.Any.mIsAny);
            Assert.DoesNotContain(Database.Materials, m => m.mNativeId == Material.None.mNativeId || m.mNativeId == Material.Any.mNativeId);
            Assert.Empty(Material.None.Gauges);
            Assert.True(Gauge.None.mIsNone);
        }

        [Fact]
        public unsafe void GaugesOfEachMaterialAreDistinct()
        {
            Sample.Load();
            Gauge steel = Database.Materials[0].Gauges[0];
            Gauge wool = Database.Materials[2].Gauges[0];

            // Gauges of different materials can share a native id, so the id alone cannot tell
            // them apart. The pointers returned by GetGaugeInfo differ.
            Assert.Equal(steel.mNativeId, wool.mNativeId);
            Assert.True(steel.GetGaugeInfo() != wool.GetGaugeInfo());
        }

        [Fact]
        public void SeamsAndTheNoneEntries()
        {
            Sample.Load();

            Assert.Equal(2, Database.Seams.Count);
            Assert.True(Database.Seams[0].CanChange);
            Assert.True(SeamInfo.None.IsNone);
            Assert.False(SeamInfo.None.CanChange);
            Assert.False(SplitterInfo.None.CanChange);
            Assert.False(StiffenerInfo.None.CanChange);
            Assert.False(AirturnInfo.None.CanChange);
            Assert.False(Facing.None.CanChange);
            Assert.True(DamperInfo.None.IsNone);
            Assert.False(DamperInfo.None.CanChange);

            // Reloading without the permission turns CanChange off for the sample's real seams
            // too.
            Sample.LoadWith();
            Assert.False(Database.Seams[0].CanChange);
        }
    }
}
