// Stands in for the host's native engine: the product database, its definitions with their ten
// fields, suppliers with the ids they give definitions, groups, and the editing lock.
using System.Collections.Generic;
using FabricationCore.Internal;

namespace FabricationCore.Internal
{
    internal class SupplierIdRec : NativeRecord<SupplierIdDef>
    {
        public int Supplier { get; set; }
        public string Value { get; set; }
    }

    internal class ProductDefRec : NativeRecord<ProductDef>
    {
        /// <summary>
        /// The database id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The ten fields by number: 1 install type, 2 manufacturer, 3 product name, 4 specification,
        /// 5 description, 6 material, 7 size, 8 source, 9 finish, 10 range.
        /// </summary>
        public Dictionary<int, string> Fields { get; set; } = new Dictionary<int, string>();
        public List<SupplierIdRec> SupplierIds { get; set; } = new List<SupplierIdRec>();
    }

    internal class ProductSupplierRec
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    internal class ProductDbRec : NativeRecord<ProductDatabaseInfo>
    {
        public List<ProductDefRec> Definitions { get; set; } = new List<ProductDefRec>();
        public List<ProductSupplierRec> Suppliers { get; set; } = new List<ProductSupplierRec>();
        public List<string> Groups { get; set; } = new List<string>();

        /// <summary>
        /// The user of another session who holds the database for editing, if any.
        /// </summary>
        public string LockedBy { get; set; }

        internal bool mLocked;
    }

    internal partial class ConfigData
    {
        public ProductDbRec ProductDatabase { get; set; } = new ProductDbRec();
    }
}

internal struct ProductDatabaseInfo { }
internal struct ProductDef { }
internal struct ProductGroupInfo { }
internal struct SupplierIdDef { }

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// The engine's database objects that the API imports with using static.
    /// </summary>
    internal static unsafe partial class FabricationObject
    {
        internal static ProductDatabaseInfo* ProductDb() => Engine.Config.ProductDatabase.Native;
    }
}

internal static unsafe class FabProduct
{
    /// <summary>
    /// The field of the definition in the row (from 1); empty where it has none.
    /// </summary>
    internal static char* GetGroupValue(ProductDatabaseInfo* database, int field, int row)
    {
        List<ProductDefRec> definitions = Registry.Find<ProductDbRec>(database)?.Definitions;
        string value = null;
        if (definitions != null && row >= 1 && row <= definitions.Count)
            definitions[row - 1].Fields.TryGetValue(field, out value);
        return Registry.Text(value);
    }

    internal static void SetGroupValue(ProductDatabaseInfo* database, int field, int row, char* value)
    {
        Registry.Find<ProductDbRec>(database).Definitions[row - 1].Fields[field] = Registry.Read(value);
    }
}

namespace Autodesk.Fabrication.APIInternal
{
    internal static unsafe partial class NativeConversion
    {
        internal static ProductDatabaseInfo* ProductDb() => Engine.Config.ProductDatabase.Native;

        internal static int ProductDb_GetDefinitionCount(ProductDatabaseInfo* database) => Registry.Find<ProductDbRec>(database)?.Definitions.Count ?? 0;
        internal static ProductDef* ProductDb_GetDefinition(ProductDatabaseInfo* database, int index) => Registry.Find<ProductDbRec>(database).Definitions[index].Native;

        /// <summary>
        /// The index of the supplier with the id, -1 where there is none.
        /// </summary>
        internal static int ProductDb_SupplierIndex(ProductDatabaseInfo* database, int supplierId)
        {
            return Registry.Find<ProductDbRec>(database)?.Suppliers.FindIndex(s => s.Id == supplierId) ?? -1;
        }

        /// <summary>
        /// The id the supplier at the index gives the definition with the database id; null where
        /// there is none.
        /// </summary>
        internal static SupplierIdDef* LookUpProductDBSupplier(ProductDatabaseInfo* database, char* databaseId, int row, int supplierIndex)
        {
            ProductDbRec record = Registry.Find<ProductDbRec>(database);
            if (record == null || supplierIndex < 0 || supplierIndex >= record.Suppliers.Count)
                return null;
            string id = Registry.Read(databaseId);
            ProductDefRec definition = record.Definitions.Find(d => d.Id == id);
            SupplierIdRec supplierId = definition?.SupplierIds.Find(s => s.Supplier == record.Suppliers[supplierIndex].Id);
            return supplierId == null ? null : supplierId.Native;
        }

        internal static char* ProductDb_GetSupplierId(SupplierIdDef* supplierId) => Registry.Text(Registry.Find<SupplierIdRec>(supplierId)?.Value);

        /// <summary>
        /// Nonzero where a group with the description is there already.
        /// </summary>
        internal static int ProductDb_AddProductGroup(ProductDatabaseInfo* database, int parent, char* description, int flags)
        {
            return Registry.Find<ProductDbRec>(database).Groups.Contains(Registry.Read(description)) ? 1 : 0;
        }

        internal static int ProductDb_CreateProductGroup(ProductDatabaseInfo* database, int parent, char* description, int flags)
        {
            Registry.Find<ProductDbRec>(database).Groups.Add(Registry.Read(description));
            return 1;
        }

        /// <summary>
        /// Takes the editing lock; nonzero where another user holds it.
        /// </summary>
        internal static int ProductDb_Lock(ProductDatabaseInfo* database)
        {
            ProductDbRec record = Registry.Find<ProductDbRec>(database);
            if (record.LockedBy != null)
                return 1;
            record.mLocked = true;
            return 0;
        }

        /// <summary>
        /// Marks the definitions as added for the save; nonzero only under this session's lock.
        /// </summary>
        internal static int ProductDb_SetDefinitionAdded(ProductDatabaseInfo* database, int flags)
        {
            return Registry.Find<ProductDbRec>(database).mLocked ? 1 : 0;
        }

        internal static int ProductDb_Save(ProductDatabaseInfo* database)
        {
            return Registry.Find<ProductDbRec>(database) == Engine.Config.ProductDatabase && Engine.SaveSections("ProductDatabase") ? 1 : 0;
        }

        internal static void ProductDb_Unlock(ProductDatabaseInfo* database)
        {
            Registry.Find<ProductDbRec>(database).mLocked = false;
        }

        /// <summary>
        /// Reads the product database again from the configuration, dropping unsaved changes.
        /// </summary>
        internal static int ProductDb_Load(ProductDatabaseInfo* database, int flags, int row)
        {
            ProductDbRec saved = Engine.ReadSection<ProductDbRec>("ProductDatabase");
            if (saved == null)
                return 0;
            Engine.Config.ProductDatabase = saved;
            return 1;
        }
    }
}
