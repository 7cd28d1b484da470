using System;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

using Autodesk.Fabrication.DB.Keywords;
using Autodesk.Fabrication.Results;
using Autodesk.Fabrication.Utils;
using Autodesk.Fabrication.Content;
using Autodesk.Fabrication.Graphics;
using Autodesk.Fabrication.ModelGeneration;
using Autodesk.Fabrication.DB;

using Autodesk.Fabrication.Interface;
using Autodesk.Fabrication.Exceptions;

using Autodesk.Fabrication.APIInternal;
using Autodesk.Fabrication.APIInternal.SdkLog;

namespace Autodesk.Fabrication.DB
{
	/// <summary>
	/// The Item class represents a single item that will be populated into the services dashboard
	/// </summary>
	public partial class ServiceButtonItem : APIManagedObject
	{
		#region Attributes      
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Int32 mNativeIndex;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal UInt32 mServiceTemplateId;
		
		// Indexes of the parents of this parameter
		internal Int32 mServiceButtonId;
        internal Int32 mServiceTabId;
		#endregion
		
		#region Properties      

		/// <summary>
		/// The full path to the Autodesk Fabrication Item Xml (.itm) File that will be populated.
		/// </summary>
		public string ItemPath
		{
            set 
            {
                // An invalid path is ignored without notice; the setter cannot report why it
                // failed.
                DBOperationResult pathResult = IsValidItemPath(value);
                if (pathResult.mStatus == ResultStatus.Failed)
                    return;

                // The path is stored in absolute form with forward slashes, so the stored value
                // may differ from what was assigned.
                string itmPath = Path.GetFullPath(value).Replace("\\", "/");
                SetItemPathInternal(itmPath, true);
            } 
			get
			{
				return GetItemPathInternal(true);
			}
		}

		#endregion
		#region Public methods  

		#endregion

		#region Internal methods

		internal unsafe ServiceButtonItemDef* GetNativeInfo()
		{
			ServiceButtonItemDef* info = FabAPI.GetServiceButtonItem(mServiceTemplateId, mServiceTabId, mServiceButtonId, mNativeIndex);
			GC.KeepAlive(this);
			return info;
		}

		/// <summary>
		/// Stores the path, then refreshes the services when asked.
		/// </summary>
		internal unsafe void SetItemPathInternal(string itmPath, bool updateServices)
		{
			using (NativeString nativePath = new NativeString(itmPath))
			{
				FabAPI.ServiceButtonItem_SetPath(GetNativeInfo(), nativePath.String);
			}
			if (updateServices)
				FabAPI.UpdateServices();
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Reads the stored path, reloading the item's services cache first when asked.
		/// </summary>
		internal unsafe string GetItemPathInternal(bool reloadCache)
		{
			if (reloadCache)
				ReloadCache();
			string path = new string(FabAPI.ServiceButtonItem_GetPath(GetNativeInfo()));
			GC.KeepAlive(this);
			return path;
		}
		#endregion
		
		#region Constructor
		
		/// <summary>
		/// The item is located by template, tab, button and its own index; all four must stay in
		/// step with the native data.
		/// </summary>
		internal ServiceButtonItem(UInt32 nativeServiceTemplateId, Int32 nativeTabId, Int32 nativeButtonId, Int32 nativeIndex)
		{
            bool bInitializingSucceeded = false;
		    try
		    {
				mServiceTemplateId = nativeServiceTemplateId;
				mServiceTabId = nativeTabId;
				mServiceButtonId = nativeButtonId;
				mNativeIndex = nativeIndex;
                bInitializingSucceeded = true;
            }
		    finally
		    {
		        if (!bInitializingSucceeded)
                    this.Dispose(true);
            }
		}

        internal static DBOperationResult IsValidItemPath(string itemPath)
        {
            DBOperationResult operationResult = new DBOperationResult();
            operationResult.mStatus = ResultStatus.Failed;
            // This is checked first so that File.Exists and Path.GetFullPath never see a null or
            // blank path.
            if (string.IsNullOrWhiteSpace(itemPath))
            {
                operationResult.mMessage = "The itm path cannot be null or empty";
                return operationResult;
            }

            // The file must exist before its extension is checked, so a missing file reports 'does
            // not exist' even when it is not an .itm.
            if (!File.Exists(PathUtils.GetSafePath(itemPath)))
            {
                operationResult.mMessage = "The itm path does not exist";
                return operationResult;
            }

            string fullPath = Path.GetFullPath(itemPath).Replace("\\", "/");
            string extension = Path.GetExtension(fullPath);
            // The extension check ignores case, so ".ITM" is accepted.
            if (!string.IsNullOrWhiteSpace(extension) && extension.ToLower().Equals(".itm"))
            {
                // The file is fully loaded to prove it parses; this costs a content load on every
                // validation.
                Item item = ContentManager.LoadItem(fullPath);
                if (item == null)
                {

                    operationResult.mMessage = "The itm file is not valid";
                    return operationResult;
                }
                operationResult.mStatus = ResultStatus.Succeeded;
                return operationResult;
            }

            operationResult.mMessage = "The file is not an itm";
            return operationResult;
        }
        #endregion

        #region Destructor

        #endregion

        #region IDisposable     
        internal unsafe void ReloadCache()
        {
            // The zero and null arguments mean the invalidation is not narrowed to one template,
            // tab or button.
            FabAPI.Model_InvalidateServicesCache(GetNativeInfo(), 0, 0, null, 1, null);
        }

        private void __Dispose([MarshalAs(UnmanagedType.I1)] bool bDisposing)
		{
			if (bDisposing)
			{
				try
				{
					ReleaseManagedResources();
					ReleaseUnmanagedResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseUnmanagedResources();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		/// <summary>
		/// Called for this class to release managed resources.
		/// </summary>
		override protected void ReleaseManagedResources()
		{
		}
		/// <summary>
		/// Called for this class to release unmanaged resources.
		/// </summary>
		override protected void  ReleaseUnmanagedResources()
		{
		}

		/// <summary>
		/// Releases the unmanaged resources held by this object.
		/// </summary>
		/// <param name="bDisposing">True means that Dispose() is being called by the user application for this object.</param>
		protected override void Dispose([MarshalAs(UnmanagedType.I1)] bool bDisposing)
		{
			__Dispose(bDisposing);
		}

		#endregion

	}
}
