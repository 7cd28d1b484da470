/*
 * Checks item content and job operations against the sample. It covers creating items from engine
 * ids, saving and reloading item files, finding job items by CAD handle, and the adding and added
 * events raised when an item joins the job. It also covers custom data updates, print object
 * lookups, and the item folder tree of the loaded configuration or of an active workspace. xUnit
 * creates a new instance for each test, so the field initialiser runs Sample.Load before every
 * test and keeps the folder that tests write files into.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Fabrication;
using Autodesk.Fabrication.Content;
using Autodesk.Fabrication.Events;
using Autodesk.Fabrication.PrintObjects;
using Autodesk.Fabrication.Results;
using Autodesk.Fabrication.Workspaces;
using FabricationCore.Internal;
using Xunit;

namespace Tests
{
    public class ItemsTests
    {
        private readonly string mFolder = Sample.Load();

        [Fact]
        public void CreateItemKnowsTheEngineCids()
        {
            Item item = ContentManager.CreateItem(2);

            Assert.Equal(ItemType.DiskItem, item.ItemType);
            Assert.Equal("Straight", PrintObject.GetValue(item, ItemPrintObjectEnum.ItemDescription, 0));
            // An id the engine does not know gives null rather than an exception.
            Assert.Null(ContentManager.CreateItem(999));
        }

        [Fact]
        public void SaveItemAsWritesAnItemThatLoadsBack()
        {
            // The name is passed without an extension, and the saved file is then found as
            // Bend.itm. The item created from id 3 loads back with the description Radius Bend.
            ItemOperationResult result = ContentManager.SaveItemAs(ContentManager.CreateItem(3), mFolder, "Bend", false);

            Assert.Equal(ResultStatus.Succeeded, result.Status);
            Assert.Equal("The item file was saved successfully", result.Message);
            Item loaded = ContentManager.LoadItem(Path.Combine(mFolder, "Bend.itm"));
            Assert.Equal("Radius Bend", PrintObject.GetValue(loaded, ItemPrintObjectEnum.ItemDescription, 0));
        }

        [Fact]
        public void SaveItemAsRefusals()
        {
            Item item = ContentManager.CreateItem(2);
            // The item at handle 1A2B belongs to the job, and SaveItemAs refuses job items.
            Item jobItem = Job.GetFabricationItemFromACADHandle("1A2B");

            // A null item, a job item, a missing folder and a null name each come back as a result
            // with its own message rather than an exception.
            Assert.Equal("Item to save is null", ContentManager.SaveItemAs(null, mFolder, "A", false).Message);
            Assert.Equal("Job Items cannot be saved", ContentManager.SaveItemAs(jobItem, mFolder, "A", false).Message);
            Assert.Equal("Invalid parameters", ContentManager.SaveItemAs(item, Path.Combine(mFolder, "missing"), "A", false).Message);
            Assert.Equal("Invalid parameters", ContentManager.SaveItemAs(item, mFolder, null, false).Message);

            // The first save creates the file. Saving again with overwrite false then fails, and
            // overwrite true succeeds over the same file.
            ContentManager.SaveItemAs(item, mFolder, "A", false);
            ItemOperationResult again = ContentManager.SaveItemAs(item, mFolder, "A", false);
            Assert.Equal(ResultStatus.Failed, again.Status);
            Assert.Equal("The item file already exists", again.Message);
            Assert.Equal(ResultStatus.Succeeded, ContentManager.SaveItemAs(item, mFolder, "A", true).Status);
        }

        [Fact]
        public void LoadItemRefusesAFileThatIsNoItem()
        {
            string file = Path.Combine(mFolder, "Broken.itm");
            File.WriteAllText(file, "not an item");

            // LoadItem gives null both for a .itm file holding plain text and for a JSON file that
            // is not an item.
            Assert.Null(ContentManager.LoadItem(file));
            Assert.Null(ContentManager.LoadItem(Path.Combine(mFolder, "job.json")));
        }

        [Fact]
        public void JobItemFromCadHandle()
        {
            Item item = Job.GetFabricationItemFromACADHandle("1a2c");

            Assert.Equal(ItemType.JobItem, item.ItemType);
            Assert.Equal("Radius Bend", PrintObject.GetValue(item, ItemPrintObjectEnum.ItemDescription, 0));
            // A handle that parses but matches no job item gives null, while text that is not
            // hexadecimal throws FormatException.
            Assert.Null(Job.GetFabricationItemFromACADHandle("FFFF"));
            Assert.Throws<FormatException>(() => Job.GetFabricationItemFromACADHandle("not hex"));
        }

        [Fact]
        public void AddingAnItemRaisesBothEventsAndCancelStopsIt()
        {
            var seen = new List<string>();
            // The handler records each call and sets Cancel once seen holds more than one entry.
            // On the first add seen has 1 entry, so the add goes ahead. By the second add the
            // added handler has pushed it to 3, so that add is cancelled.
            EventHandler<FabricationAPIItemAddingToJobEventArgs> adding = (s, e) =>
            {
                seen.Add("adding " + PrintObject.GetValue(e.Item, ItemPrintObjectEnum.ItemDescription, 0));
                e.Cancel = seen.Count > 1;
            };
            EventHandler<FabricationAPIItemAddedToJobEventArgs> added = (s, e) => seen.Add("added " + PrintObject.GetValue(e.Item, ItemPrintObjectEnum.ItemDescription, 0));
            // These events are static, so the handlers are removed in finally to keep them from
            // firing in later tests.
            Job.ItemAddingToJob += adding;
            Job.ItemAddedToJob += added;
            try
            {
                Assert.True(DBLoader.AddItemToJob(3, "2B00"));
                // The cancelled add makes AddItemToJob return false and raises no added event, so
                // only three entries are recorded.
                Assert.False(DBLoader.AddItemToJob(2, "2B01"));
            }
            finally
            {
                Job.ItemAddingToJob -= adding;
                Job.ItemAddedToJob -= added;
            }

            Assert.Equal(new[] { "adding Radius Bend", "added Radius Bend", "adding Straight" }, seen);
            // Only the first handle leads to a job item, because the cancelled item never joined
            // the job.
            Assert.NotNull(Job.GetFabricationItemFromACADHandle("2B00"));
            Assert.Null(Job.GetFabricationItemFromACADHandle("2B01"));
        }

        [Fact]
        public void UpdateCustomDataResetDropsTheRequestedValues()
        {
            // Passing false locks the job's custom data and keeps the requested values. Passing
            // true unlocks it and empties them.
            Autodesk.Fabrication.JobInfo.UpdateCustomData(false);
            Assert.True(Engine.Job.CustomDataLocked);
            Assert.Equal(new[] { "Acme Ltd" }, Engine.Job.RequestedCustomData);

            Autodesk.Fabrication.JobInfo.UpdateCustomData(true);
            Assert.False(Engine.Job.CustomDataLocked);
            Assert.Empty(Engine.Job.RequestedCustomData);
        }

        [Fact]
        public void PrintObjectsTheEngineSupports()
        {
            Assert.True(PrintObject.IsValid(ItemPrintObjectEnum.ItemWeight));
            Assert.True(PrintObject.IsValid(AncillaryPrintObjectEnum.AncillaryLength));
            Assert.True(PrintObject.IsValid(JobPrintObjectEnum.JobDescription));
            Assert.True(PrintObject.IsValid(PartPrintObjectEnum.DevelopmentWeight));
            // ItemArea is a member of the enum, yet the engine reports it as not valid.
            Assert.False(PrintObject.IsValid(ItemPrintObjectEnum.ItemArea));
            Assert.Equal("kg", PrintObject.GetUnits(ItemPrintObjectEnum.ItemWeight));
            Assert.Equal("mm", PrintObject.GetUnits(AncillaryPrintObjectEnum.AncillaryLength));
            // A print object without units, such as the job description, gives an empty string.
            Assert.Equal("", PrintObject.GetUnits(JobPrintObjectEnum.JobDescription));
            Assert.Equal("kg", PrintObject.GetUnits(PartPrintObjectEnum.DevelopmentWeight));

            Item item = Job.GetFabricationItemFromACADHandle("1A2B");
            Assert.Equal(2, PrintObject.Count(item, ItemPrintObjectEnum.ItemCustomDataField));
            Assert.Equal(1, PrintObject.Count(item, ItemPrintObjectEnum.ItemWeight, true));
            Assert.Equal("Level 1", PrintObject.GetValue(item, ItemPrintObjectEnum.ItemCustomDataField, 1));
            Assert.Equal("12.5", PrintObject.GetValue(item, ItemPrintObjectEnum.ItemWeight, 0));
            // The item has two custom data fields, so index 2 reads as an empty string rather than
            // failing.
            Assert.Equal("", PrintObject.GetValue(item, ItemPrintObjectEnum.ItemCustomDataField, 2));
        }

        [Fact]
        public void PrintObjectsRefuseUndefinedCodesAndNullItems()
        {
            Item item = Job.GetFabricationItemFromACADHandle("1A2B");

            // The cast codes are refused by every lookup, which answers false, an empty string or
            // 0. A null item is answered the same way, not with an exception.
            Assert.False(PrintObject.IsValid((ItemPrintObjectEnum)1));
            Assert.False(PrintObject.IsValid((JobPrintObjectEnum)30));
            Assert.Equal("", PrintObject.GetUnits((PartPrintObjectEnum)30));
            Assert.Equal("", PrintObject.GetUnits((AncillaryPrintObjectEnum)1));
            Assert.Equal(0, PrintObject.Count(item, (ItemPrintObjectEnum)1));
            Assert.Equal(0, PrintObject.Count(null, ItemPrintObjectEnum.ItemWeight));
            Assert.Equal("", PrintObject.GetValue(null, ItemPrintObjectEnum.ItemWeight, 0));
            Assert.Equal("", PrintObject.GetValue(item, ItemPrintObjectEnum.ItemArea, 0));
        }

        [Fact]
        public void ItemFoldersOfTheConfigurationAndOfTheActiveWorkspace()
        {
            // The configuration holds a single item folder, the sample's Items directory, with
            // Ductwork and Pipework below it.
            Autodesk.Fabrication.Content.ItemFolder items = Assert.Single(ItemFolders.Folders);
            Assert.Equal(Path.Combine(mFolder, "Items"), items.Directory);
            Assert.Equal(new[] { "Ductwork", "Pipework" }, items.mSubFolders.Select(f => Path.GetFileName(f.Directory)));

            // A copy of the sample without Pipework is opened as a workspace. While it is active,
            // ItemFolders shows the copy's tree.
            string other = Sample.Copy();
            Directory.Delete(Path.Combine(other, "Items", "Pipework"), true);
            Assert.True(WorkspaceManager.Initialise());
            Workspace workspace = WorkspaceManager.CreateWorkspace(other);
            Assert.Equal(ResultStatus.Succeeded, WorkspaceManager.ActivateWorkspace(workspace).Status);
            try
            {
                Assert.Equal(new[] { "Ductwork" }, Assert.Single(ItemFolders.Folders).mSubFolders.Select(f => Path.GetFileName(f.Directory)));
            }
            finally
            {
                // WorkspaceManager is used through static members, so cleanup runs in finally to
                // leave no active workspace behind for later tests.
                WorkspaceManager.DeActivateWorkspace(workspace);
                WorkspaceManager.DestroyWorkspace(workspace);
            }
            // After deactivation and destruction, the loaded sample's two subfolders are reported
            // again.
            Assert.Equal(2, Assert.Single(ItemFolders.Folders).mSubFolders.Count);
        }

        [Fact]
        public void ItemFoldersFollowTheConfigurationTheHostLoads()
        {
            // Starting from two subfolders shows that the drop to one below comes from the reload.
            Assert.Equal(2, Assert.Single(ItemFolders.Folders).mSubFolders.Count);
            string other = Sample.Copy();
            Directory.Delete(Path.Combine(other, "Items", "Pipework"), true);

            // The loader switches the configuration to the copy and then reloads the item folders.
            // The single folder is then the copy's Items, holding only Ductwork.
            Assert.True(DBLoader.LoadConfig(other));
            Assert.True(DBLoader.LoadItemFolders());

            Autodesk.Fabrication.Content.ItemFolder items = Assert.Single(ItemFolders.Folders);
            Assert.Equal(Path.Combine(other, "Items"), items.Directory);
            Assert.Equal(new[] { "Ductwork" }, items.mSubFolders.Select(f => Path.GetFileName(f.Directory)));
        }
    }
}
