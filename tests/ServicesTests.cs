/*
 * Runs service templates, tabs, buttons, button items and services from the sample, with each test
 * starting from a fresh copy loaded by Sample. Each add operation is checked for its status and
 * message. Its ReturnObject must be the same instance that then appears in the owning list.
 * Sample.LoadWith names only the rights the user keeps, so the tests show which right each
 * operation needs. Template, tab and button-item edits need PERMISSION_DB_EDITOR_SERVICES.
 * IsExcludedFromFill accepts PERMISSION_WRITE but not PERMISSION_DB_EDITOR_SECTIONS.
 */
namespace Tests
{
    using System.IO;
    using System.Linq;
    using Autodesk.Fabrication.DB;
    using Autodesk.Fabrication.Results;
    using Xunit;

    public class ServicesTests
    {
        /// <summary>
        /// Reads from Database on every call, so after a reload it returns the tab of the newly
        /// loaded configuration, not a stale one.
        /// </summary>
        private static ServiceTab Tab()
        {
            return Database.ServiceTemplates[0].ServiceTabs[0];
        }

        [Fact]
        public void AddServiceTemplateHandsBackTheNewTemplate()
        {
            string folder = Sample.Load();

            DBOperationResult result = Database.AddServiceTemplate("Plumbing", "Pipework services");
            // The description argument is optional.
            DBOperationResult plain = Database.AddServiceTemplate("Electrical");

            Assert.Equal(ResultStatus.Succeeded, result.Status);
            Assert.Equal(ResultStatus.Succeeded, plain.Status);
            // Ids follow list order: the sample's template is 1, then Plumbing is 2 and Electrical
            // is 3.
            Assert.Equal(new[] { 1, 2, 3 }, Database.ServiceTemplates.Select(t => t.Id));
            Assert.Same(Database.ServiceTemplates[1], result.ReturnObject);
            // SaveServices writes to the copied folder, so the full reload below reads back all
            // three templates.
            Database.SaveServices();
            Sample.Load(folder);
            Assert.Equal(3, Database.ServiceTemplates.Count);
        }

        [Fact]
        public void AddServiceTemplateRefusals()
        {
            Sample.Load();
            Assert.Equal("The ServiceTemplate name cannot be null or empty", Database.AddServiceTemplate(" ").Message);

            // The sections right alone is not enough to add a template.
            Sample.LoadWith("PERMISSION_DB_EDITOR_SECTIONS");
            DBOperationResult result = Database.AddServiceTemplate("Plumbing");
            Assert.Equal(ResultStatus.Failed, result.Status);
            Assert.Equal("The operation requires Edit Service Database user permissions", result.Message);
            // A refused add leaves the template list unchanged.
            Assert.Single(Database.ServiceTemplates);

            Sample.LoadWith("PERMISSION_DB_EDITOR_SERVICES");
            Assert.Equal(ResultStatus.Succeeded, Database.AddServiceTemplate("Plumbing").Status);
        }

        [Fact]
        public void AddServiceTabWithItsRefusals()
        {
            Sample.Load();
            ServiceTemplate template = Database.ServiceTemplates[0];
            // The sample template has a single tab, Ductwork.
            Assert.Single(template.ServiceTabs);

            DBOperationResult result = template.AddServiceTab("Pipework");

            Assert.Equal(ResultStatus.Succeeded, result.Status);
            Assert.Equal(new[] { "Ductwork", "Pipework" }, template.ServiceTabs.Select(t => t.Name));
            Assert.Same(template.ServiceTabs[1], result.ReturnObject);
            // A tab name that is already used on the template is refused.
            Assert.Equal("The ServiceTab name must be unique", template.AddServiceTab("Ductwork").Message);
            Assert.Equal("The ServiceTab name cannot be null or empty", template.AddServiceTab("").Message);

            Sample.LoadWith();
            Assert.Equal("The operation requires Edit Service Database user permissions", Database.ServiceTemplates[0].AddServiceTab("Other").Message);
        }

        [Fact]
        public void ExcludedFromFillIsReadAndSetWithTheRight()
        {
            Sample.Load();
            // The setter returns no result, and a refused set keeps the old value. Each change is
            // therefore checked by reading it back.
            Assert.False(Tab().IsExcludedFromFill);

            Tab().IsExcludedFromFill = true;
            Assert.True(Tab().IsExcludedFromFill);

            // PERMISSION_WRITE alone is enough for this property.
            Sample.LoadWith("PERMISSION_WRITE");
            Tab().IsExcludedFromFill = true;
            Assert.True(Tab().IsExcludedFromFill);

            // With only the sections right, the assignment is silently ignored and the value stays
            // false.
            Sample.LoadWith("PERMISSION_DB_EDITOR_SECTIONS");
            Tab().IsExcludedFromFill = true;
            Assert.False(Tab().IsExcludedFromFill);
        }

        [Fact]
        public void AddServiceButtonItemChecksThePath()
        {
            string folder = Sample.Load();
            // The sample has one button with one item, whose path is relative and uses forward
            // slashes.
            ServiceButton button = Assert.Single(Tab().ServiceButtons);
            Assert.Equal("Items/Ductwork/Straight.itm", Assert.Single(button.ServiceButtonItems).ItemPath);
            string elbow = Path.Combine(folder, "Items", "Pipework", "Elbow.itm");

            // An absolute path to an item that exists is accepted.
            DBOperationResult result = button.AddServiceButtonItem(elbow, null);

            Assert.Equal(ResultStatus.Succeeded, result.Status);
            Assert.Same(button.ServiceButtonItems[1], result.ReturnObject);
            // The stored path uses forward slashes, and the Replace makes the expected value match
            // on any platform.
            Assert.Equal(elbow.Replace("\\", "/"), button.ServiceButtonItems[1].ItemPath);

            // Both files are created in the copied folder, so the shipped sample is left alone.
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not an item");
            File.WriteAllText(Path.Combine(folder, "broken.itm"), "not an item");
            // The checks are, in order: blank path, missing file, wrong extension, then contents
            // that do not load as an item.
            Assert.Equal("The itm path cannot be null or empty", button.AddServiceButtonItem(" ", null).Message);
            Assert.Equal("The itm path does not exist", button.AddServiceButtonItem(Path.Combine(folder, "missing.itm"), null).Message);
            Assert.Equal("The file is not an itm", button.AddServiceButtonItem(Path.Combine(folder, "notes.txt"), null).Message);
            Assert.Equal("The itm file is not valid", button.AddServiceButtonItem(Path.Combine(folder, "broken.itm"), null).Message);
            // None of the refused adds changed the list: it still holds the original item and the
            // elbow.
            Assert.Equal(2, button.ServiceButtonItems.Count);

            Sample.LoadWith();
            Assert.Equal("The operation requires Edit Service Database user permissions", Tab().ServiceButtons[0].AddServiceButtonItem(elbow, null).Message);
        }

        [Fact]
        public void ItemPathIsSetOnlyToAnItemThatLoads()
        {
            string folder = Sample.Load();
            ServiceButtonItem item = Tab().ServiceButtons[0].ServiceButtonItems[0];
            string elbow = Path.Combine(folder, "Items", "Pipework", "Elbow.itm");

            // Neither a missing file nor a non-itm file is accepted, and no error is raised. The
            // original relative path stays.
            item.ItemPath = Path.Combine(folder, "missing.itm");
            item.ItemPath = Path.Combine(folder, "job.json");
            Assert.Equal("Items/Ductwork/Straight.itm", item.ItemPath);

            item.ItemPath = elbow;
            Assert.Equal(elbow.Replace("\\", "/"), item.ItemPath);
        }

        [Fact]
        public void ServicesWithTheirButtonMappings()
        {
            Sample.Load();

            // The sample has one service with two button mappings, and the sample's own user can
            // change it.
            Service service = Assert.Single(Database.Services);
            Assert.Equal(2, service.ButtonMappings.Count);
            Assert.True(service.CanChange);
        }
    }
}
