using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Represents each element of the Fabrication database.
    /// Contains all the objects that exists in each table of the Database,
    /// It allows to add/remove objects and modify their properties.
    /// <para>Note: The added/removed/modified objects are not permanently saved in the database, they are just in memory, Database.SaveXXXXX must be used to permanently save.</para></summary>
    public partial class Database : APIObject
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<InstallationRate> mInstallationRates = new List<InstallationRate>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<FabricationRate> mFabricationRates = new List<FabricationRate>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<InstallationTimesTableBase> mInstallationTimesTable = new List<InstallationTimesTableBase>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<FabricationTimesTableBase> mFabricationTimesTable = new List<FabricationTimesTableBase>();

        /// <summary>
        /// List of all ServiceTypes.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<Autodesk.Fabrication.DB.ServiceType> ServiceTypes
        {
            get
            {
                // The list is filled from native data on first read only; an empty native table
                // gives an empty list, so the translation is tried again on every later read.
                if (mServiceTypes.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedServiceTypeObjectCollection(ref mServiceTypes);
                }

                // Callers get a read-only view, but it reflects later changes to the cached list.
                return mServiceTypes.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all materials, each with its gauges.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<Material> Materials
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mMaterials.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedMaterialObjectCollection(ref mMaterials);
                }
                return mMaterials.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all seams.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<SeamInfo> Seams
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mSeams.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedSeamObjectCollection(ref mSeams);
                }
                return mSeams.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all connectors, each of the class of its shape.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<ConnectorInfo> Connectors
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mConnectors.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedConnectorObjectCollection(ref mConnectors);
                }
                return mConnectors.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all supplier groups.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<SupplierGroup> SupplierGroups
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mSupplierGroups.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedSupplierGroupObjectCollection(ref mSupplierGroups);
                }
                return mSupplierGroups.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all fabrication times tables.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<FabricationTimesTableBase> FabricationTimesTable
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mFabricationTimesTable.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedFabricationTimesTableObjectCollection(ref mFabricationTimesTable);
                }
                return mFabricationTimesTable.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all installation times tables.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<InstallationTimesTableBase> InstallationTimesTable
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mInstallationTimesTable.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedInstallationTimesTableObjectCollection(ref mInstallationTimesTable);
                }
                return mInstallationTimesTable.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all ancillaries, each of the class of its type.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<AncillaryBase> Ancillaries
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mAncillaries.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedAncillaryObjectCollection(ref mAncillaries);
                }
                return mAncillaries.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all services.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<Service> Services
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mServices.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedServiceObjectCollection(ref mServices);
                }
                return mServices.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all specifications.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<Specification> Specifications
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mSpecifications.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedSpecificationObjectCollection(ref mSpecifications);
                }
                return mSpecifications.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all insulation specifications.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<InsulationSpecification> InsulationSpecifications
        {
            get
            {
                // Filled from native data when empty, like ServiceTypes.
                if (mInsSpecifications.Count == 0)
                {
                    APIInternal.APIObjectFactory.TranslateNativeToManagedInsulationSpecificationObjectCollection(ref mInsSpecifications);
                }
                return mInsSpecifications.AsReadOnly();
            }
        }

        /// <summary>
        /// List of all service templates.
        /// </summary>
        public static System.Collections.ObjectModel.ReadOnlyCollection<ServiceTemplate> ServiceTemplates
        {
            get
            {
                // The templates the engine has beyond those listed are added, so one just added is
                // listed too.
                APIInternal.APIObjectFactory.TranslateNativeToManagedServiceTemplateObjectCollection(ref mServiceTemplates);
                return mServiceTemplates.AsReadOnly();
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<SupplierGroup> mSupplierGroups = new List<SupplierGroup>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<Material> mMaterials = new List<Material>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<Service> mServices = new List<Service>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<ServiceTemplate> mServiceTemplates = new List<ServiceTemplate>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<ItemStatus> mItemStatuses = new List<ItemStatus>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<JobStatus> mJobStatuses = new List<JobStatus>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<Section> mSections = new List<Section>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<Specification> mSpecifications = new List<Specification>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<InsulationSpecification> mInsSpecifications = new List<InsulationSpecification>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<SplitterInfo> mSplitters = new List<SplitterInfo>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<StiffenerInfo> mStiffeners = new List<StiffenerInfo>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<AirturnInfo> mAirturns = new List<AirturnInfo>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<Facing> mFacings = new List<Facing>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<ConnectorInfo> mConnectors = new List<ConnectorInfo>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<CustomData> mCustomItemData = new List<CustomData>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<CustomData> mCustomJobData = new List<CustomData>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<ServiceType> mServiceTypes = new List<ServiceType>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<SeamInfo> mSeams = new List<SeamInfo>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<DamperInfo> mDampers = new List<DamperInfo>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static List<AncillaryBase> mAncillaries = new List<AncillaryBase>();

        /// <summary>
        /// mLock and mLocateLock are separate; the Locate methods take only mLocateLock.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static object mLock = new object();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static object mLocateLock = new object();

        // =============================================================================
        // Methods
        // =============================================================================

        /// <summary>
        /// Adds a new Service Template in the database with an empty description.
        /// Newly added services are in-memory and need a save for persistence.
        /// </summary>
        /// <param name="name">Name for the new service.</param>
        /// <returns>The result of the operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult AddServiceTemplate(string name)
        {
            // Overload that passes an empty description.
            return AddServiceTemplate(name, string.Empty);
        }
        
        /// <summary>
        /// Adds a new Service Template in the database.
        /// Newly added services are in-memory and need a save for persistence.
        /// </summary>
        /// <param name="name">Name for the new service template.</param>
        /// <param name="description">Description for the new service template.</param>
        /// <returns>The result of the operation, with the new ServiceTemplate as its ReturnObject.</returns>
        public static unsafe Autodesk.Fabrication.Results.DBOperationResult AddServiceTemplate(string name, string description)
        {
            Autodesk.Fabrication.Results.DBOperationResult result = new Autodesk.Fabrication.Results.DBOperationResult();
            result.mStatus = Autodesk.Fabrication.Results.ResultStatus.Failed;

            if (!CanEditServicesDB)
            {
                result.mMessage = "The operation requires Edit Service Database user permissions";
                return result;
            }

            if (string.IsNullOrWhiteSpace(name))
            {
                result.mMessage = "The ServiceTemplate name cannot be null or empty";
                return result;
            }

            using (APIInternal.NativeString nativeName = new APIInternal.NativeString(name))
            using (APIInternal.NativeString nativeDescription = new APIInternal.NativeString(description))
            {
                uint id = FabAPI.AddServiceTemplate(nativeName.String, nativeDescription.String);
                // The new template is listed once the list is read again.
                foreach (ServiceTemplate template in ServiceTemplates)
                {
                    if (template.mNativeId == id)
                    {
                        result.mReturnObject = template;
                    }
                }
            }

            if (result.mReturnObject == null)
            {
                result.mMessage = "There was an error adding the ServiceTemplate to the database";
                return result;
            }

            result.mMessage = "The ServiceTemplate was added to the database";
            result.mStatus = Autodesk.Fabrication.Results.ResultStatus.Succeeded;
            FabAPI.UpdateServices();
            return result;
        }

        /// <summary>
        /// Saves an area of the in-memory database to the native database; name is the area's
        /// name in the messages.
        /// </summary>
        internal static unsafe Autodesk.Fabrication.Results.DBOperationResult SaveDBArea(int area, string name)
        {
            Autodesk.Fabrication.Results.DBOperationResult result = new Autodesk.Fabrication.Results.DBOperationResult();
            result.mStatus = Autodesk.Fabrication.Results.ResultStatus.Failed;

            if (!CanEditDB)
            {
                result.mMessage = APIStrings.EditDatabasePermission;
                return result;
            }

            if (Module1.Database_Save(Module1.Database(), area) == 0)
            {
                result.mMessage = name + " could not be saved";
                return result;
            }

            result.mMessage = name + " saved successfully";
            result.mStatus = Autodesk.Fabrication.Results.ResultStatus.Succeeded;
            return result;
        }

        /// <summary>
        /// Save all the product costs to the native database. 
        /// <para>Price List Tables, Price Lists, Price Values</para></summary>
        /// <returns>DBOperationResult for price lists saving operation.</returns>
        /// <remarks>Use this method after modifying, adding or deleting Price Lists, Price Tables or Suppliers.</remarks>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveProductCosts()
        {
            // Each Save method passes a native area number plus a display name; the numbers are
            // not unique: 5 and 16 are each used by several saves.
            return SaveDBArea(25, "Price Lists");
        }

        /// <summary>
        /// Save all the fabrication times to the native database.
        /// </summary>
        /// <returns>DBOperationResult for times saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveFabricationTimes()
        {
            return SaveDBArea(24, "Fabrication Times Tables");
        }
        
        /// <summary>
        /// Save all the installation times to the native database.
        /// </summary>
        /// <returns>DBOperationResult for times saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveInstallationTimes()
        {
            return SaveDBArea(23, "Installation Times Tables");
        }
        
        /// <summary>
        /// Stores all Status in the native DB.
        /// <para>Use this method after modifying, adding or deleting Status.</para></summary>
        /// <returns>DBOperationResult for item statuses saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveItemStatuses()
        {
            return SaveDBArea(5, "Item Statuses");
        }

        /// <summary>
        /// Stores all Status in the native DB.
        /// <para>Use this method after modifying, adding or deleting Status.</para></summary>
        /// <returns>DBOperationResult for job statuses saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveJobStatuses()
        {
            return SaveDBArea(16, "Job Statuses");
        }

        /// <summary>
        /// Stores all Custom data in the native DB.
        /// </summary>
        /// <returns>DBOperationResult for custom data saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveCustomData()
        {
            // Uses area 16, the same number as SaveJobStatuses.
            return SaveDBArea(16, "Custom Data");
        }
        
        /// <summary>
        /// Stores all Service Types in the native DB.
        /// <para>Use this method after modifying, adding or deleting service types.</para></summary>
        /// <returns>DBOperationResult for service types saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveServiceTypes()
        {
            // Area 5 is also used by SaveItemStatuses and SaveServices.
            return SaveDBArea(5, "Service Types");
        }
        
        /// <summary>
        /// Stores all Services in the native DB.
        /// <para>Use this method after modifying, adding or deleting services.</para></summary>
        /// <returns>DBOperationResult for services saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveServices()
        {
            return SaveDBArea(5, "Services");
        }

        /// <summary>
        /// Stores all Materials in the native DB.
        /// <para>Use this method after modifying, adding or deleting materials.</para></summary>
        /// <returns>DBOperationResult for materials saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveMaterials()
        {
            return SaveDBArea(2, "Materials");
        }

        /// <summary>
        /// Stores all Facing in the native DB.
        /// <para>Use this method after modifying, adding or deleting facings.</para>
        /// </summary>
        /// <returns>DBOperationResult for facings saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveFacings()
        {
            return SaveDBArea(40, "Facings");
        }

        /// <summary>
        /// Stores all Sections in the native DB.
        /// <para>Use this method after modifying, adding or deleting sections.</para>
        /// </summary>
        /// <returns>DBOperationResult for sections saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveSections()
        {
            return SaveDBArea(35, "Sections");
        }
        
        /// <summary>
        /// Stores all Connectors in the native DB.
        /// </summary>
        /// <returns>DBOperationResult for connectors saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveConnectors()
        {
            return SaveDBArea(3, "Connectors");
        }
        /// <summary>
        /// Stores all Dampers in the native DB.
        /// </summary>
        /// <returns>DBOperationResult for dampers saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveDampers()
        {
            return SaveDBArea(12, "Dampers");
        }

        /// <summary>
        /// Stores all Specifications in the native DB.
        /// <para>Use this method after modifying, adding or deleting specifications.</para></summary>
        /// <returns>DBOperationResult for specifications saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveSpecifications()
        {
            return SaveDBArea(1, "Specifications");
        }

        /// <summary>
        /// Stores all Insulation Specifications in the native DB.
        /// <para>Use this method after modifying, adding or deleting Insulation specifications.</para></summary>
        /// <returns>DBOperationResult for insulation specifications saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveInsulationSpecifications()
        {
            return SaveDBArea(37, "Insulation Specifications");
        }
        
        /// <summary>
        /// Stores all Seams in the native DB.
        /// </summary>
        /// <returns>DBOperationResult for seams saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveSeams()
        {
            return SaveDBArea(4, "Seams");
        }
        /// <summary>
        /// Stores all Ancillaries in the native DB.
        /// </summary>
        /// <returns>DBOperationResult for ancillaries saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveAncillaries()
        {
            return SaveDBArea(7, "Ancillaries");
        }
        
        /// <summary>
        /// Stores all Stiffeners in the native DB.
        /// <para>Use this method after modifying, adding or deleting stiffeners.</para></summary>
        /// <returns>DBOperationResult for stiffeners saving operation.</returns>
        public static Autodesk.Fabrication.Results.DBOperationResult SaveStiffeners()
        {
            return SaveDBArea(13, "Stiffeners");
        }

        /// <summary>
        /// Clear all the current values in the in-memory database
        /// </summary>
        public static void Clear()
        {
            // Each table is emptied in place rather than replaced, so references held elsewhere to
            // these lists also see them empty. Tables that are already empty are skipped.
            CleanCollection(mInstallationTimesTable);
            CleanCollection(mFabricationTimesTable);
            CleanCollection(mSupplierGroups);
            CleanCollection(mItemStatuses);
            CleanCollection(mJobStatuses);
            CleanCollection(mSections);
            CleanCollection(mSpecifications);
            CleanCollection(mInsSpecifications);
            CleanCollection(mMaterials);
            CleanCollection(mServices);
            CleanCollection(mServiceTemplates);
            CleanCollection(mSplitters);
            CleanCollection(mStiffeners);
            CleanCollection(mConnectors);
            CleanCollection(mCustomItemData);
            CleanCollection(mCustomJobData);
            CleanCollection(mServiceTypes);
            CleanCollection(mSeams);
            CleanCollection(mDampers);
            CleanCollection(mAirturns);
            CleanCollection(mAncillaries);
            CleanCollection(mFabricationRates);
            CleanCollection(mInstallationRates);
            // Facing.None lives outside mFacings and stays alive after Clear.
            CleanCollection(mFacings);
        }

        /// <summary>
        /// Clear a collection in the database.  
        /// </summary>
        /// <typeparam name="T">Type of the collection that will be cleared.</typeparam>
        /// <param name="collection">The collection object.</param>
        private static void CleanCollection<T>(List<T> collection)
        {
            // A null or empty list is left as is; otherwise TrimExcess gives back the spare
            // capacity after clearing.
            if (collection != null && collection.Count > 0)
            {
                collection.Clear();
                collection.TrimExcess();
            }
        }
        
        /// <summary>
        /// Locates and returns a service object from the in-memory list.
        /// </summary>
        /// <param name="serviceId">The native service identifier.</param>
        /// <returns>The service instance or null if not located.</returns>
        internal static Service LocateService(int serviceId)
        {
            int iIndex = 0;

            // The bound reads the Services property while the elements are read from mServices
            // directly, so both must refer to the same list. Unlike the other Locate methods, no
            // lock is taken here.
            for (iIndex = 0; iIndex < Services.Count; iIndex++)
            {
                // Matches on Id, whereas the other lookups compare mNativeId; with duplicate ids
                // the first match wins.
                if (mServices[iIndex].Id == serviceId)
                {
                    return mServices[iIndex];
                }
            }

            return null;
        }
        
        /// <summary>
        /// Locates and returns a material in the database.
        /// </summary>
        /// <param name="material">The native material identifier.</param>
        /// <returns>The Material instance or null when not found.</returns>
        internal static Material LocateMaterial(int material)
        {
            // Lookups are serialized on mLocateLock. The lock is not reentrant-safe across threads
            // while the Materials property fills the list.
            Monitor.Enter(mLocateLock);
            try
            {
                // A linear scan: the first entry with a matching native id is returned, null if
                // none matches.
                foreach (Material lMaterial in Database.Materials)
                {
                    if (lMaterial.mNativeId == material)
                        return lMaterial;
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Monitor.Exit(mLocateLock);
            }
        }



        /// <summary>
        /// Locates and returns a seam object from the in-memory list.
        /// </summary>
        /// <param name="seam">The native seam identifier.</param>
        /// <returns>The seam instance or null if not located.</returns>
        internal static SeamInfo LocateSeam(int seam)
        {
            // No lock is taken for seams, unlike materials and connectors.
            foreach(SeamInfo lSeam in Database.Seams)
            {
                if(lSeam.mNativeId == seam)
                    return lSeam;
            }

            return null;
        }

        /// <summary>
        /// Locates and returns a connector in the database.
        /// </summary>
        /// <param name="connector">The native connector identifier.</param>
        /// <returns>The connector instance or null when not found.</returns>
        internal static ConnectorInfo LocateConnector(int connector)
        {
            Monitor.Enter(mLocateLock);
            try
            {
                foreach (Fabrication.DB.ConnectorInfo lCnnct in Database.Connectors)
                {
                    if (lCnnct.mNativeId == connector)
                        return lCnnct;
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Monitor.Exit(mLocateLock);
            }
        }

        /// <summary>
        /// Locates and returns a supplier group with the specified native ID from the database.
        /// </summary>
        /// <param name="supplier">The native supplier group identifier.</param>
        /// <returns>The SupplierGroup instance or null when not found.</returns>
        internal static SupplierGroup LocateSupplierGroup(int supplier)
        {
            Monitor.Enter(mLocateLock);
            try
            {
                // A supplier group is looked up by native id within the lock; returns null on no
                // match.
                foreach (DB.SupplierGroup lSupp in Database.SupplierGroups)
                {
                    if (lSupp.mNativeId == supplier)
                        return lSupp;
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Monitor.Exit(mLocateLock);
            }
        }
        
        /// <summary>
        /// Locates and returns a fab times table with the specified native ID from the database.
        /// </summary>
        /// <param name="table">The native times table identifier.</param>
        /// <returns>The FabricationTimesTable instance or null when not found.</returns>
        internal static FabricationTimesTableBase LocateFabricationTimesTable(int table)
        {
            Monitor.Enter(mLocateLock);
            try
            {
                // Uses the FabricationTimesTable property, so the first lookup may fill the cache.
                foreach (DB.FabricationTimesTableBase lTab in Database.FabricationTimesTable)
                {
                    if (lTab.mNativeId == table)
                        return lTab;
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Monitor.Exit(mLocateLock);
            }
        }
        
        /// <summary>
        /// Locates and returns an installation times table with the specified native ID.
        /// </summary>
        /// <param name="table">The native times table identifier.</param>
        /// <returns>The InstallationTimesTable instance or null when not found.</returns>
        internal static InstallationTimesTableBase LocateInstallationTimesTable(int table)
        {
            Monitor.Enter(mLocateLock);
            try
            {
                foreach (DB.InstallationTimesTableBase lTab in Database.InstallationTimesTable)
                {
                    if (lTab.mNativeId == table)
                        return lTab;
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Monitor.Exit(mLocateLock);
            }
        }

        /// <summary>
        /// Locates and returns an ancillary from the local database.
        /// </summary>
        /// <param name="ancillaryId">The native ancillary identifier.</param>
        /// <returns>The ancillary instance or null when not found.</returns>
        internal static AncillaryBase LocateAncillary(int ancillaryId)
        {
            Monitor.Enter(mLocateLock);
            try
            {
                // Iterates all ancillary kinds together, so an id is matched regardless of
                // ancillary type.
                foreach (DB.AncillaryBase lAnc in Database.Ancillaries)
                {
                    if (lAnc.mNativeId == ancillaryId)
                        return lAnc;
                }

                return null;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                Monitor.Exit(mLocateLock);
            }
        }
                
        /// <summary>
        /// Indicates if the user has permissions to edit the database.
        /// </summary>
        internal static unsafe bool CanEditDB
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool returnValue;
                // A zero result from AccessCheck means the write permission is missing.
                if (Module1.AccessCheck(Module1.MapUser(), Module1.PERMISSION.PERMISSION_WRITE) == 0)
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = true;
                }
                return returnValue;
            }
        }
        /// <summary>
        /// Indicates if the user has permissions to edit the services database. Returns true even if the user has permissions to edit sections.
        /// </summary>
        internal static unsafe bool CanEditServicesDB
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Either write or the services editor permission is enough; false is returned only
                // when both checks return 0.
                if (Module1.AccessCheck(Module1.MapUser(), Module1.PERMISSION.PERMISSION_WRITE) == 0 && Module1.AccessCheck(Module1.MapUser(), Module1.PERMISSION.PERMISSION_DB_EDITOR_SERVICES) == 0)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Indicates if the user has permissions to edit the sections database.
        /// </summary>
        internal static unsafe bool CanEditSectionsDB
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any one of write, services editor or sections editor grants edit; all three must
                // be 0 to deny.
                if (Module1.AccessCheck(Module1.MapUser(), Module1.PERMISSION.PERMISSION_WRITE) == 0 && Module1.AccessCheck(Module1.MapUser(), Module1.PERMISSION.PERMISSION_DB_EDITOR_SERVICES) == 0 && Module1.AccessCheck(Module1.MapUser(), Module1.PERMISSION.PERMISSION_DB_EDITOR_SECTIONS) == 0)
                {
                    return false;
                }
                return true;
            }
        }
        
        internal static Autodesk.Fabrication.Results.DBOperationResult SaveEstimating()
        {
            // Area 15 is not used by any public Save method here.
            return SaveDBArea(15, "Estimating");
        }
        internal static unsafe void PartiallyWipeCompetitiveData([MarshalAs(UnmanagedType.U1)] bool save)
        {
            // The save flag is sent as 1 or 0; the third argument is fixed at 1.
            Module1.Database_WipeJobData(Module1.Database(), save ? 1 : 0, 1);
        }
    }
}
