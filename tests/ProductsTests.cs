/*
 * Runs the product database API against a fresh copy of the sample, which each test loads through
 * Sample before anything else. The tests cover four things: lookup results, the messages returned
 * when an operation is refused, what Save and Reload keep, and whether definition properties write
 * through to the engine. Some tests edit config.json in the copied folder and load it again.
 * Sample.LoadWith with no names gives a user with no permissions, and that is how each permission
 * refusal is set up.
 */
namespace Tests
{
    using System.IO;
    using System.Linq;
    using System.Text.Json.Nodes;
    using Autodesk.Fabrication.DB;
    using Autodesk.Fabrication.Results;
    using Xunit;

    public class ProductsTests
    {
        [Fact]
        public void LookUpSupplierId()
        {
            Sample.Load();

            // The first argument is a definition id and the second picks the value to look up for
            // it.
            Assert.Equal("BOLT-7731", ProductDatabase.LookUpSupplierId("DB-001", 20));
            Assert.Equal("ACME-BV-25", ProductDatabase.LookUpSupplierId("DB-002", 10));
            // DB-002 has a supplier id for 10 but not for 20. A missing pairing gives the empty
            // string, not null or a failure.
            Assert.Equal("", ProductDatabase.LookUpSupplierId("DB-002", 20));
            // An unknown definition id also gives the empty string.
            Assert.Equal("", ProductDatabase.LookUpSupplierId("DB-009", 10));
            Assert.Equal("", ProductDatabase.LookUpSupplierId("DB-001", 99));
        }

        [Fact]
        public void CreateProductGroupRefusesOneThatExists()
        {
            Sample.Load();

            DBOperationResult created = ProductDatabase.CreateProductGroup("Pumps");
            DBOperationResult again = ProductDatabase.CreateProductGroup("Pumps");

            Assert.Equal((ResultStatus.Succeeded, "The product group was added successfully"), (created.Status, created.Message));
            Assert.Equal((ResultStatus.Failed, "The product group already exists"), (again.Status, again.Message));
            // Valves is already in the shipped sample, so this is refused even though this test
            // never created it.
            Assert.Equal("The product group already exists", ProductDatabase.CreateProductGroup("Valves").Message);
            // A description of only whitespace counts as empty.
            Assert.Equal("The product group description cannot be null or empty", ProductDatabase.CreateProductGroup(" ").Message);

            // The user now has no rights, so the permission message comes back even for a new,
            // valid name.
            Sample.LoadWith();
            Assert.Equal("The operation requires Edit Database user permissions", ProductDatabase.CreateProductGroup("Fans").Message);
        }

        [Fact]
        public void SavedGroupsSurviveAReloadAndUnsavedOnesDoNot()
        {
            // The folder is kept so that the engine can later be loaded again straight from the
            // saved files.
            string folder = Sample.Load();
            ProductDatabase.CreateProductGroup("Pumps");

            Assert.Equal(ResultStatus.Succeeded, ProductDatabase.Save().Status);
            // Fans is created after the save, so only Pumps is on disk.
            ProductDatabase.CreateProductGroup("Fans");
            Assert.Equal(ResultStatus.Succeeded, ProductDatabase.Reload().Status);

            // After Reload, Pumps still exists but Fans can be created again, which shows that
            // Reload drops unsaved groups.
            Assert.Equal("The product group already exists", ProductDatabase.CreateProductGroup("Pumps").Message);
            Assert.Equal(ResultStatus.Succeeded, ProductDatabase.CreateProductGroup("Fans").Status);
            // A full load from the same folder still sees Pumps, so Save wrote to the copied
            // files.
            Sample.Load(folder);
            Assert.Equal("The product group already exists", ProductDatabase.CreateProductGroup("Pumps").Message);
        }

        [Fact]
        public void ReloadListsTheDefinitionsAddedToTheFile()
        {
            string folder = Sample.Load();
            // The shipped sample has two definitions, Gate Valve and Ball Valve.
            Assert.Equal(2, ProductDatabase.ProductDefinitions.Count);
            string file = Path.Combine(folder, "config.json");
            JsonNode config = JsonNode.Parse(File.ReadAllText(file));
            // The new definition is given only the field that the last assertion reads back as its
            // product name.
            config["ProductDatabase"]["Definitions"].AsArray().Add(JsonNode.Parse("{ \"Id\": \"DB-003\", \"Fields\": { \"3\": \"Check Valve\" } }"));
            File.WriteAllText(file, config.ToJsonString());

            Assert.Equal(ResultStatus.Succeeded, ProductDatabase.Reload().Status);

            // Reload re-reads the file and keeps the file's order, so the added definition comes
            // last.
            Assert.Equal(new[] { "Gate Valve", "Ball Valve", "Check Valve" }, ProductDatabase.ProductDefinitions.Select(d => d.ProductName));
        }

        [Fact]
        public void SaveRefusals()
        {
            string folder = Sample.Load();
            string file = Path.Combine(folder, "config.json");
            JsonNode config = JsonNode.Parse(File.ReadAllText(file));
            // A lock held by another user is written into the copied config and then loaded.
            config["ProductDatabase"]["LockedBy"] = "another user";
            File.WriteAllText(file, config.ToJsonString());
            Sample.Load(folder);

            Assert.Equal("The product database is locked for editing", ProductDatabase.Save().Message);

            Sample.LoadWith();
            Assert.Equal("The operation requires Edit Database user permissions", ProductDatabase.Save().Message);
        }

        [Fact]
        public void DefinitionFieldsReadAndWriteTheEngine()
        {
            Sample.Load();
            // All ten text properties of the first definition are read in a fixed order that
            // matches the expected array.
            ProductDefinition valve = ProductDatabase.ProductDefinitions[0];
            Assert.Equal(new[] { "Flanged", "Acme", "Cast Iron", "50", "Gate Valve", "PN16", "Gate valve 50mm", "Catalogue", "GV", "Painted" },
                new[] { valve.InstallType, valve.Manufacturer, valve.Material, valve.Size, valve.ProductName, valve.Specification, valve.Description, valve.Source, valve.Range, valve.Finish });

            ProductDefinition ball = ProductDatabase.ProductDefinitions[1];
            // A field with no value reads as the empty string, not null.
            Assert.Equal("", ball.Specification);
            ball.InstallType = "Press";
            ball.Manufacturer = "Bolt";
            ball.Material = "Bronze";
            ball.Size = "32";
            ball.ProductName = "Ball Valve PN25";
            ball.Specification = "PN25";
            ball.Description = "Ball valve 32mm";
            ball.Source = "Quote";
            ball.Range = "BV";
            ball.Finish = "Plain";
            // Assigning null after "Plain" leaves "Plain" in place, as the assertion after the
            // Clear shows.
            ball.Finish = null;

            // Clear drops the cached list, so the next read builds new wrappers from the engine.
            // NotSame confirms this, and the values show the setters reached the engine.
            ProductDatabase.Clear();
            ProductDefinition again = ProductDatabase.ProductDefinitions[1];
            Assert.NotSame(ball, again);
            Assert.Equal(new[] { "Press", "Bolt", "Bronze", "32", "Ball Valve PN25", "PN25", "Ball valve 32mm", "Quote", "BV", "Plain" },
                new[] { again.InstallType, again.Manufacturer, again.Material, again.Size, again.ProductName, again.Specification, again.Description, again.Source, again.Range, again.Finish });
            // Editing the second definition leaves the first one unchanged.
            Assert.Equal("Acme", ProductDatabase.ProductDefinitions[0].Manufacturer);
        }
    }
}
