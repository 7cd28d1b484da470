/*
 * Wraps the engine's native records as managed API objects by appending them to lists the caller
 * passes in. Each method asks the native side for a count, walks the indexes from 0 (or from the
 * list's current length for the growable lists) and adds one wrapper per index, built from that
 * index or from the id it maps to. Where the wrapper class depends on a native type code, the
 * method reads that code first and picks the class. Records whose code maps to no class are
 * skipped, so a list can end shorter than the count. The methods never clear or check the list;
 * callers such as Material.Gauges decide when to call them.
 */
using System.Collections.Generic;

using Autodesk.Fabrication.Database;
using Autodesk.Fabrication.DB;

namespace Autodesk.Fabrication.APIInternal
{
  /// <summary>
  /// Fills the API's lists with managed wrappers of the engine's records. The lists that can grow
  /// after they were read (templates, tabs, button items) are filled from the first record they
  /// do not hold yet; the others only when empty.
  /// </summary>
  internal static class APIObjectFactory
  {
    #region Database

    /// <summary>
    /// Service types are wrapped by their index, not by a separate id.
    /// </summary>
    internal static void TranslateNativeToManagedServiceTypeObjectCollection(ref List<DB.ServiceType> serviceTypes)
    {
      int count = NativeMethods.GetServiceTypeCount();
      for (int index = 0; index < count; index++)
      {
        // A nonzero result from the engine means built-in; zero means user-defined.
        if (NativeMethods.IsServiceTypeBuiltIn(index) != 0)
          serviceTypes.Add(new BuiltInServiceType(index));
        else
          serviceTypes.Add(new UserDefinedServiceType(index));
      }
    }

    internal static void TranslateNativeToManagedMaterialObjectCollection(ref List<Material> materials)
    {
      int count = NativeMethods.GetMaterialCount();
      for (int index = 0; index < count; index++)
        materials.Add(new Material(NativeMethods.GetMaterialId(index)));
    }

    internal static void TranslateNativeToManagedGaugeObjectCollection(ref List<Gauge> gauges, int materialId)
    {
      // The material's type is read once and handed to each of its gauges, which keep it as
      // Gauge.Type.
      MaterialType type = (MaterialType)NativeMethods.GetMaterialType(materialId);
      int count = NativeMethods.GetGaugeCount(materialId);
      for (int index = 0; index < count; index++)
        gauges.Add(new Gauge(NativeMethods.GetGaugeId(materialId, index), materialId, type));
    }

    internal static void TranslateNativeToManagedSeamObjectCollection(ref List<SeamInfo> seams)
    {
      int count = NativeMethods.GetSeamCount();
      for (int index = 0; index < count; index++)
        seams.Add(new SeamInfo(NativeMethods.GetSeamId(index)));
    }

    internal static void TranslateNativeToManagedConnectorObjectCollection(ref List<ConnectorInfo> connectors)
    {
      int count = NativeMethods.GetConnectorCount();
      for (int index = 0; index < count; index++)
      {
        int id = NativeMethods.GetConnectorId(index);
        // The connector's shape code is read by id and chooses the ConnectorInfo subclass through
        // ConnectorInfo.Create.
        connectors.Add(ConnectorInfo.Create((ConnectorLibraryType)NativeMethods.GetConnectorShape(id), id));
      }
    }

    internal static void TranslateNativeToManagedAncillaryObjectCollection(ref List<AncillaryBase> ancillaries)
    {
      int count = InteropWrapper.GetAncillaryCount();
      for (int index = 0; index < count; index++)
      {
        int id = InteropWrapper.GetAncillaryId(index);
        AncillaryBase ancillary = CreateAncillary(AncillaryBase.MapNativeToAncillaryType(InteropWrapper.GetAncillaryType(id)), id);
        // CreateAncillary returns null for a type it does not map, and such ancillaries are left
        // out rather than added as null.
        if (ancillary != null)
          ancillaries.Add(ancillary);
      }
    }

    /// <summary>
    /// The class of the ancillary's type; null for an unknown type.
    /// </summary>
    private static AncillaryBase CreateAncillary(AncillaryTypeEnum type, int id)
    {
      // Twelve types map to classes; any other mapped value falls to the default case and yields
      // null.
      switch (type)
      {
        case AncillaryTypeEnum.AirturnTrack: return new AirturnTrackAncillary(id);
        case AncillaryTypeEnum.AirturnVane: return new AirturnVaneAncillary(id);
        case AncillaryTypeEnum.AncillaryMaterial: return new AncillaryMaterialAncillary(id);
        case AncillaryTypeEnum.Clip: return new ClipAncillary(id);
        case AncillaryTypeEnum.Corner: return new CornerAncillary(id);
        case AncillaryTypeEnum.Fixing: return new FixingAncillary(id);
        case AncillaryTypeEnum.Gasket: return new GasketAncillary(id);
        case AncillaryTypeEnum.Isolator: return new IsolatorAncillary(id);
        case AncillaryTypeEnum.Sealant: return new SealantAncillary(id);
        case AncillaryTypeEnum.SeamMaterial: return new SeamMaterialAncillary(id);
        case AncillaryTypeEnum.SupportRod: return new SupportRodAncillary(id);
        case AncillaryTypeEnum.TieRod: return new TieRodAncillary(id);
        default: return null;
      }
    }

    #endregion

    #region Price lists and times tables

    internal static void TranslateNativeToManagedSupplierGroupObjectCollection(ref List<SupplierGroup> supplierGroups)
    {
      int count = ApiDll.getSupplierGroupCount();
      for (int index = 0; index < count; index++)
        supplierGroups.Add(new SupplierGroup(ApiDll.getSupplierGroupId(index)));
    }

    internal static unsafe void TranslateNativeToManagedPriceListObjectCollection(ref List<PriceListBase> priceLists, SupplierGroup supplierGroup)
    {
      // The native group pointer is fetched once and used for both the count and every price list
      // id.
      ApiDll.SupplierGroup* nativeGroup = ApiDll.getSupplierGroup(supplierGroup.mNativeId);
      int count = ApiDll.getPriceListCount(nativeGroup);
      for (int index = 0; index < count; index++)
      {
        int id = ApiDll.getPriceListId(nativeGroup, index);
        // The price list's type is read through the group's related entry for that id with 0 as
        // the last argument; a null result from CreateManagedPriceList drops that list.
        PriceListBase priceList = supplierGroup.CreateManagedPriceList(id, supplierGroup.mNativeId, ApiDll.getPriceListType(ApiDll.getSprRelatedEntry(nativeGroup, id, 0)));
        if (priceList != null)
          priceLists.Add(priceList);
      }
    }

    internal static void TranslateNativeToManagedDiscountObjectCollection(ref List<Discount> discounts, int supplierGroupId)
    {
      // Discounts carry their index within the group rather than an id, so they stay valid only
      // while the group's order of discounts holds.
      int count = ApiDll.getDiscountCount(supplierGroupId);
      for (int index = 0; index < count; index++)
        discounts.Add(new Discount(index, supplierGroupId));
    }

    internal static unsafe void TranslateNativeToManagedProductEntryObjectCollection(ref List<DB.ProductEntry> products, PriceList priceList)
    {
      // The count comes from the price list's native info; each entry is then keyed by the group
      // id, the price list id and its index.
      int count = ApiDll.getPriceListProductCount(priceList.GetPriceInfo());
      for (int index = 0; index < count; index++)
        products.Add(new DB.ProductEntry(priceList.mNativeSupplierGroupId, priceList.mNativeId, index));
    }

    internal static void TranslateNativeToManagedProductEntryObjectCollection(ref List<DB.ProductEntry> products, int timesTableId, bool isInstallTable)
    {
      // The flag goes to the engine as 1 for an installation table and 0 for a fabrication table,
      // and each entry keeps the same flag.
      int count = NativeMethods.GetTimesTableProductCount(timesTableId, isInstallTable ? 1 : 0);
      for (int index = 0; index < count; index++)
        products.Add(new DB.ProductEntry(timesTableId, index, isInstallTable));
    }

    /// <summary>
    /// The plain or the breakpoint form by the engine's type of table.
    /// </summary>
    internal static void TranslateNativeToManagedFabricationTimesTableObjectCollection(ref List<FabricationTimesTableBase> tables)
    {
      // Passing 0 to the count, id and type calls selects the fabrication set; the installation
      // method passes 1 to the same calls.
      int count = NativeMethods.GetTimesTableCount(0);
      for (int index = 0; index < count; index++)
      {
        int id = NativeMethods.GetTimesTableId(0, index);
        if ((TableType)NativeMethods.GetTimesTableType(id, 0) == TableType.ProductId)
        {
          tables.Add(new FabricationTimesTable(id));
        }
        else
        {
          FabricationTimesTableWithBreakpoints table = new FabricationTimesTableWithBreakpoints(id);
          // Only the fabrication breakpoint form gets SetTable called before it is added; the
          // installation breakpoint form is added straight after construction.
          table.SetTable();
          tables.Add(table);
        }
      }
    }

    internal static void TranslateNativeToManagedInstallationTimesTableObjectCollection(ref List<InstallationTimesTableBase> tables)
    {
      int count = NativeMethods.GetTimesTableCount(1);
      for (int index = 0; index < count; index++)
      {
        int id = NativeMethods.GetTimesTableId(1, index);
        if ((TableType)NativeMethods.GetTimesTableType(id, 1) == TableType.ProductId)
          tables.Add(new InstallationTimesTable(id));
        else
          tables.Add(new InstallationTimesTableWithBreakpoints(id));
      }
    }

    #endregion

    #region Specifications

    internal static void TranslateNativeToManagedSpecificationObjectCollection(ref List<Specification> specifications)
    {
      // The argument 0 selects plain specifications; the insulation method passes 1.
      int count = NativeMethods.GetSpecCount(0);
      for (int index = 0; index < count; index++)
        specifications.Add(new Specification(NativeMethods.GetSpecId(0, index)));
    }

    internal static void TranslateNativeToManagedInsulationSpecificationObjectCollection(ref List<InsulationSpecification> specifications)
    {
      int count = NativeMethods.GetSpecCount(1);
      for (int index = 0; index < count; index++)
        specifications.Add(new InsulationSpecification(NativeMethods.GetSpecId(1, index)));
    }

    /// <summary>
    /// The specification's tables, each with the entries of its rows.
    /// </summary>
    internal static unsafe void TranslateNativeToManagedSpecificationTableObjectCollection(ref List<SpecificationTable> tables, Specification specification)
    {
      SpecInfo* info = specification.GetSpecInfo();
      int count = NativeMethods.GetSpecTableCount(info);
      // Rows are counted once and scanned again for each table, so the work grows as tables times
      // rows.
      int rows = NativeMethods.GetSpecRowCount(info);
      for (int index = 0; index < count; index++)
      {
        // The table's values come back through out parameters and are reused for every entry of
        // its rows.
        NativeMethods.GetSpecTable(info, index, out int id, out int type, out int materialId, out int library, out int validFor, out double length);
        SpecificationTable table = SpecificationTable.Create(type, id, materialId, (SpecificationLibraryType)library, (SpecificationValidForType)validFor, length, specification);
        for (int row = 0; row < rows; row++)
        {
          // A row joins every table whose id equals its table id; with tables 5 and 7 and rows
          // naming 5, 7, 5, table 5 gets rows 0 and 2 and table 7 gets row 1, while a row naming
          // no listed table is added to none.
          if (NativeMethods.GetSpecRowTable(info, row) == id)
            table.mEntries.Add(SpecificationTableEntry.Create(row, specification.mNativeId, (SpecificationTableType)type, materialId, (SpecificationLibraryType)library, (SpecificationValidForType)validFor, length, specification.CanChange));
        }
        tables.Add(table);
      }
    }

    /// <summary>
    /// One table a library, in the order the rows first name it, each with the entries of its rows.
    /// </summary>
    internal static unsafe void TranslateNativeToManagedInsulationSpecificationTableObjectCollection(ref List<InsulationSpecificationTable> tables, InsulationSpecification specification)
    {
      int rows = NativeMethods.GetSpecRowCount(specification.GetSpecInfo());
      for (int row = 0; row < rows; row++)
      {
        // The row's library is read as an int from the row's native field 1000 and cast to the
        // library enum.
        InsulationSpecificationLibraryType library = (InsulationSpecificationLibraryType)BridgeFabrication.ReadInt(BridgeFabrication.GetField(InsulationSpecificationTableEntry.GetNativeInfoById(row, specification.mNativeId), 1000));
        // The linear search keeps one table per library; rows with libraries A, B, A give table A
        // with rows 0 and 2, then table B with row 1.
        InsulationSpecificationTable table = tables.Find(t => t.mLibraryType == library);
        if (table == null)
        {
          table = new InsulationSpecificationTable(specification.mNativeId, library, specification);
          tables.Add(table);
        }
        // Every entry is created as long side short side, whatever its library.
        table.mEntries.Add(InsulationSpecificationTableEntry.Create(row, specification.mNativeId, InsulationSpecificationTableType.LongSideShortSide, library, specification.CanChange));
      }
    }

    #endregion

    #region Services

    internal static void TranslateNativeToManagedServiceObjectCollection(ref List<Service> services)
    {
      int count = NativeMethods.GetServiceCount();
      for (int index = 0; index < count; index++)
        services.Add(new Service(NativeMethods.GetServiceId(index)));
    }

    internal static void TranslateNativeToManagedButtonMappingObjectCollection(ref List<ButtonMapping> buttonMappings, int serviceId)
    {
      // Button mappings, like discounts, are identified by index within their service.
      int count = NativeMethods.GetButtonMappingCount(serviceId);
      for (int index = 0; index < count; index++)
        buttonMappings.Add(new ButtonMapping(index, serviceId));
    }

    internal static void TranslateNativeToManagedServiceTemplateObjectCollection(ref List<DB.ServiceTemplate> templates)
    {
      int count = FabAPI.ServiceTemplate_GetCount();
      // Starting at the list's current length appends only records past those already wrapped; if
      // the engine's count is at or below that length nothing is added and nothing is removed.
      for (int index = templates.Count; index < count; index++)
        templates.Add(new DB.ServiceTemplate(FabAPI.ServiceTemplate_GetId(index)));
    }

    internal static unsafe void TranslateNativeToManagedServiceTabObjectCollection(ref List<ServiceTab> tabs, uint templateId)
    {
      int count = FabAPI.ServiceTemplate_GetTabCount(FabAPI.GetServiceTemplate(templateId));
      // Tabs grow the same way as templates, from the first index the list does not hold.
      for (int index = tabs.Count; index < count; index++)
        tabs.Add(new ServiceTab(templateId, index));
    }

    internal static unsafe void TranslateNativeToManagedServiceButtonObjectCollection(ref List<ServiceButton> buttons, uint templateId, int tabId)
    {
      int count = FabAPI.ServiceTab_GetButtonCount(FabAPI.GetServiceTab(templateId, tabId));
      // This loop starts at 0, so every button is appended whatever the list already holds.
      for (int index = 0; index < count; index++)
        buttons.Add(new ServiceButton(templateId, tabId, index));
    }

    internal static unsafe void TranslateNativeToManagedServiceButtonItemObjectCollection(ref List<ServiceButtonItem> items, uint templateId, int tabId, int buttonId)
    {
      int count = FabAPI.ServiceButton_GetItemCount(FabAPI.GetServiceButton(templateId, tabId, buttonId));
      // Items grow like tabs, from the list's current length up to the button's item count.
      for (int index = items.Count; index < count; index++)
        items.Add(new ServiceButtonItem(templateId, tabId, buttonId, index));
    }

    #endregion

    #region Product database and item folders

    /// <summary>
    /// Each definition reads the product database's row mNativeId + 1, so it is given its index.
    /// </summary>
    internal static unsafe void TranslateNativeToManagedProductDefinitionObjectCollection(ref List<ProductDefinition> definitions)
    {
      int count = NativeConversion.ProductDb_GetDefinitionCount(NativeConversion.ProductDb());
      for (int index = 0; index < count; index++)
      {
        // The product database is fetched again on each pass and asked for the definition at this
        // index.
        ProductDefinition definition = new ProductDefinition(NativeConversion.ProductDb_GetDefinition(NativeConversion.ProductDb(), index));
        definition.mNativeId = index;
        definitions.Add(definition);
      }
    }

    /// <summary>
    /// Adds a folder for each of the engine's item folders, each with its subfolders.
    /// </summary>
    internal static unsafe void TranslateNativeToManagedItemFolderObjectCollection(ref List<Content.ItemFolder> folders, ItemDirectories* nativeFolders)
    {
      int count = NativeConversion.GetItemFolderCount(nativeFolders);
      for (int index = 0; index < count; index++)
      {
        Content.ItemFolder folder = new Content.ItemFolder();
        folder.mNativeInfo = NativeConversion.GetItemFolder(nativeFolders, index);
        // The directory is copied into a managed string from the native text, which is read up to
        // its terminating null.
        folder.mDirectory = new string(NativeConversion.GetItemFolderDirectory(folder.mNativeInfo));
        folder.mSubFolders = new List<Content.ItemFolder>();
        // The subfolder list is created before the recursive call fills it through ref; a folder
        // with no subfolders keeps an empty list, and recursion depth follows the folder nesting.
        TranslateNativeToManagedItemFolderObjectCollection(ref folder.mSubFolders, NativeConversion.GetItemSubFolders(folder.mNativeInfo));
        folders.Add(folder);
      }
    }

    #endregion
  }
}
