using System;
using System.Collections.Generic;

using Autodesk.Fabrication.APIInternal;
using Autodesk.Fabrication.Results;

namespace Autodesk.Fabrication.DB
{
  /// <summary>
  /// This class manages read-only access to the Product Database.
  /// </summary>
  public class ProductDatabase
  {
      #region FIELDS

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      static List<ProductSupplier> mSuppliers = new List<ProductSupplier>();

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      static List<ProductDefinition> mProductDefinitions = new List<ProductDefinition>();

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      static List<ProductGroup> mProductGroups = new List<ProductGroup>();

      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      static bool mProductDefinitionsLoaded = false;
      #endregion

      /// <summary>
      /// The product definitions of the product database.
      /// </summary>
      public static System.Collections.ObjectModel.ReadOnlyCollection<ProductDefinition> ProductDefinitions
      {
          get
          {
              // Loaded from native data once, and again after Clear, Reload or CreateProductGroup.
              if (!mProductDefinitionsLoaded)
              {
                  APIObjectFactory.TranslateNativeToManagedProductDefinitionObjectCollection(ref mProductDefinitions);
                  mProductDefinitionsLoaded = true;
              }
              return mProductDefinitions.AsReadOnly();
          }
      }

#region METHODS

        public static unsafe string LookUpSupplierId(string databaseId, int supplierId)
        {
            NativeString nativeDatabaseId = new NativeString(databaseId);
            // The supplier number is first mapped to an index and then looked up against
            // databaseId. The native id buffer is copied into a new managed string.
            return new string(NativeConversion.ProductDb_GetSupplierId(NativeConversion.LookUpProductDBSupplier(NativeConversion.ProductDb(), nativeDatabaseId.String, -1, NativeConversion.ProductDb_SupplierIndex(NativeConversion.ProductDb(), supplierId))));
        }

        /// <summary>
        /// Creates a new product group entry. Results
        /// </summary>
        /// <param name="description">The description of the new product group</param>
        /// <returns>The result of the create opertion. A result value of <value>Succeeded</value> or <value>Warning</value> indicates the product group was created.
        /// On success, any existing ProductDefinition objects should be managed instance should be disposed of (since they may ProductGroup information).
        /// The Autodesk.Fabrication.DB.ProductDatabase.ProductDefinitions property can then be used to get the update collection of product definitions.
        /// If the result value is <value>Failed</value> the product group was not created (something invalid was passed).</returns>
        public static unsafe DBOperationResult CreateProductGroup(string description)
        {
            DBOperationResult createResult = new DBOperationResult();
            createResult.mStatus = ResultStatus.Failed;

            // Edit rights are checked before anything else, so callers without them never touch
            // the native database.
            if (!Database.CanEditDB)
            {
                createResult.mMessage = "The operation requires Edit Database user permissions";
                return createResult;
            }

            // A null, empty or whitespace-only description fails here without any native call.
            if (string.IsNullOrWhiteSpace(description))
            {
                createResult.mMessage = "The product group description cannot be null or empty";
            }
            else
            {
                NativeString nativeDescription = new NativeString(description);

                // A zero from the add call is taken as "not already present", and only then is the
                // group created. Any other outcome is reported as already existing.
                if (NativeConversion.ProductDb_AddProductGroup(NativeConversion.ProductDb(), 0, nativeDescription.String, 0) == 0 &&
                    NativeConversion.ProductDb_CreateProductGroup(NativeConversion.ProductDb(), 0, nativeDescription.String, 0) != 0)
                {
                    createResult.mStatus = ResultStatus.Succeeded;
                    createResult.mMessage = "The product group was added successfully";
                    // The next read of ProductDefinitions gives the updated collection.
                    CleanCollection<ProductDefinition>(mProductDefinitions);
                    mProductDefinitionsLoaded = false;
                }
                else
                {
                    createResult.mMessage = "The product group already exists";
                }
            }

            return createResult;
        }

        /// <summary>
        /// Locks the product database for editing and saves any changes back to the database on disk.
        /// </summary>
        /// <returns>The result of the save opertion. A result value of <value>Succeeded</value> or <value>Warning</value> indicates the product database was modified and saved </returns>
        public static unsafe DBOperationResult Save()
        {
            DBOperationResult saveResult = new DBOperationResult();
            saveResult.mStatus = ResultStatus.Failed;

            if (!Database.CanEditDB)
            {
                saveResult.mMessage = "The operation requires Edit Database user permissions";
                return saveResult;
            }

            // A nonzero return from the lock call is taken to mean another editor holds the
            // database, and the method returns before any write.
            if (NativeConversion.ProductDb_Lock(NativeConversion.ProductDb()) != 0)
            {   
                saveResult.mMessage = "The product database is locked for editing";
                return saveResult;
            }

            // This step must succeed before ProductDb_Save is attempted. If it fails, the failure
            // is reported as a locking failure.
            if (NativeConversion.ProductDb_SetDefinitionAdded(NativeConversion.ProductDb(), 0) != 0)
            {
                if (NativeConversion.ProductDb_Save(NativeConversion.ProductDb()) == 0)
                {
                    saveResult.mMessage = "The product database could not be saved";
                }
                else
                {
                    saveResult.mStatus = ResultStatus.Succeeded;
                    saveResult.mMessage = "The product database was saved successfully";
                }
            }
            else
            {
                saveResult.mMessage = "The product database could not be locked for saving";
            }

            // Resets the product database' access status.
            NativeConversion.ProductDb_Unlock(NativeConversion.ProductDb());

            return saveResult;
        }

        /// <summary>
        /// Reloads the product database from disk discarding any changes made.
        /// </summary>
        /// <returns>The result of the reload opertion. A result value of <value>Succeeded</value> indicates the product database was reloaded </returns>
        /// <remarks>This operation is intended to be used when there is another application updating the product database with new definitions
        /// that need to be loaded by a host application. This operation is not intended to be used for resetting changes during the edit process.
        /// As such - this method provides no support for locking the database in the event another edit is on-going.
        /// </remarks>
        public static unsafe DBOperationResult Reload()
        {
            // Reload ignores edit permissions and locking, and any unsaved changes are discarded.
            DBOperationResult reloadResult = new DBOperationResult();
            reloadResult.mStatus = ResultStatus.Failed;

            if (NativeConversion.ProductDb_Load(NativeConversion.ProductDb(), 0, -1) == 0)
            {
                reloadResult.mMessage = "The product database could not be reloaded";
            }
            else
            {
                reloadResult.mStatus = ResultStatus.Succeeded;
                reloadResult.mMessage = "The product database was reloaded successfully";
                // The next read of ProductDefinitions lists the reloaded definitions.
                CleanCollection<ProductDefinition>(mProductDefinitions);
                mProductDefinitionsLoaded = false;
            }

            return reloadResult;
        }

        public static void Clear()
        {
            // Only the cached managed lists are emptied here; the native database is left as it
            // is.
            CleanCollection<ProductSupplier>(mSuppliers);
            CleanCollection<ProductDefinition>(mProductDefinitions);
            CleanCollection<ProductGroup>(mProductGroups);
            mProductDefinitionsLoaded = false;
        }

        private static void CleanCollection<T>(List<T> collection)
        {
            if (collection != null)
            {
                // Clearing and trimming is skipped for empty lists, so calling this repeatedly
                // costs nothing.
                if (collection.Count > 0)
                {
                    collection.Clear();
                    collection.TrimExcess();
                }
            }
        }
        #endregion
    }
}
