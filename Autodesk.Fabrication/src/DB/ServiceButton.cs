using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using mod = Autodesk.Fabrication.ModelGeneration;
using Log = Autodesk.Fabrication.APIInternal.SdkLog.Logger;
using Autodesk.Fabrication.DB.Keywords;
using Autodesk.Fabrication.Results;
using Autodesk.Fabrication.Utils;
using Autodesk.Fabrication.Content;
using Autodesk.Fabrication.Graphics;
using Autodesk.Fabrication.ModelGeneration;
using Autodesk.Fabrication.DB;

using Autodesk.Fabrication.Interface;
using Autodesk.Fabrication.Exceptions;

using Autodesk.Fabrication.APIInternal.SdkLog;

namespace Autodesk.Fabrication.DB
{
	/// <summary>
	/// The Button class implements the type of setting used by a particular user-defined service. A service template can
	/// have multiple ServiceTabs, each ServiceTab can have multiple ServiceButtons, and each ServiceButton can have multiple ServiceButtonItems.
	/// Items can be used to supply components in addition to the ItemTypeCodes, Family, and Sizes defined in your services setup. They can also be used
	/// to supply valves, fans, accessories, or other components.
	/// </summary>
	public partial class ServiceButton : APIObject
	{
		#region Attributes      
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Int32 mNativeId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal List<ServiceButtonItem> mServiceButtonItems;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Object mLock;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal UInt32 mServiceTemplateId;
        internal Int32 mServiceButtonTabId;
		
		#endregion
		#region Properties      
		/// <summary>
		/// The Unique Identifier for this object instance within a given doc or database.
		/// </summary>
		public Int32 Id{ get { return mNativeId; }}

		/// <summary>
		/// The ServiceButtonItems of the ServiceButton.
		/// </summary>
		public System.Collections.ObjectModel.ReadOnlyCollection<ServiceButtonItem> ServiceButtonItems
		{
			get
			{
				// The items the engine has beyond those listed are added, so an item just added is
				// listed too.
				Autodesk.Fabrication.APIInternal.APIObjectFactory.TranslateNativeToManagedServiceButtonItemObjectCollection(ref mServiceButtonItems, mServiceTemplateId, mServiceButtonTabId, mNativeId);
				var value = mServiceButtonItems.AsReadOnly();
				GC.KeepAlive(this);
				return value;
			}
		}

		#endregion
		#region Public methods

        /// <summary>
        /// Add an item to the service button. 
        /// When a service is configured to take a part through, if
        /// the service has no ServiceTemplateConditions specified, then the first 
        /// ServiceButtonItem will be added to the model/database. 
        /// </summary>
        /// <param name="itmFilePath">The absolute path of the .itm file to insert into the model. 
        /// Only .itm support is currently provided with this service feature, but more content types may 
        /// be available in the future.</param>
        /// <param name="condition">Only required if using detailed service data in your workflow. Otherwise, pass in null</param>
        public DBOperationResult AddServiceButtonItem(string itmFilePath, ServiceTemplateCondition condition)
        {
            DBOperationResult result = new DBOperationResult();
            result.mStatus = ResultStatus.Failed;

            // The permission is checked before the path, so a caller without edit rights never
            // gets path errors.
            if (!Database.CanEditServicesDB)
            {
                result.mMessage = "The operation requires Edit Service Database user permissions";
                // GC.KeepAlive keeps this object reachable until each return, so it is not
                // finalized while native calls that use its info are running.
                GC.KeepAlive(this);
                return result;
            }

            // The item path error is returned unchanged, carrying its own message.
            DBOperationResult pathResult = ServiceButtonItem.IsValidItemPath(itmFilePath);
            if (pathResult.mStatus == ResultStatus.Failed)
            {
                GC.KeepAlive(this);
                return pathResult;
            }
            
            // The path is normalised the same way as in the ItemPath setter, so stored paths match
            // whichever way an item is added.
            string itmPath = Path.GetFullPath(itmFilePath).Replace("\\", "/");
            GC.KeepAlive(this);
            // A null condition is passed through unchecked; the doc comment allows null when
            // detailed service data is not used.
            return AddServiceButtonItemInternal(itmPath, condition, true, true);	
        }

		#endregion

		#region Internal methods

		internal unsafe ServiceButtonDef* GetNativeInfo()
		{
			ServiceButtonDef* info = FabAPI.GetServiceButton(mServiceTemplateId, mServiceButtonTabId, mNativeId);
			GC.KeepAlive(this);
			return info;
		}

		/// <summary>
		/// Adds the item to the button, then refreshes the services and the new item's cache as
		/// asked; the new ServiceButtonItem is the ReturnObject.
		/// </summary>
		internal unsafe DBOperationResult AddServiceButtonItemInternal(string itmPath, ServiceTemplateCondition condition, bool updateServices, bool reloadCache)
		{
			DBOperationResult result = new DBOperationResult();
			using (Autodesk.Fabrication.APIInternal.NativeString nativePath = new Autodesk.Fabrication.APIInternal.NativeString(itmPath))
			{
				FabAPI.ServiceButton_AddItem(GetNativeInfo(), nativePath.String, condition == null ? -1 : condition.mNativeId);
			}
			var items = ServiceButtonItems;
			ServiceButtonItem item = items[items.Count - 1];
			if (updateServices)
				FabAPI.UpdateServices();
			if (reloadCache)
				item.ReloadCache();
			result.mReturnObject = item;
			result.mMessage = "The ServiceButtonItem was added to the ServiceButton";
			result.mStatus = ResultStatus.Succeeded;
			GC.KeepAlive(this);
			return result;
		}

		#endregion
		
		#region Constructor
		
		/// <summary>
		/// The button is located by the template id and tab index plus its own id.
		/// </summary>
		internal ServiceButton(UInt32 nativeServiceTemplateId, Int32 nativeServiceTabId, Int32 nativeId)
		{
            bool bInitializingSucceeded = false;
		    try
		    {
				mServiceTemplateId = nativeServiceTemplateId;
				mServiceButtonTabId = nativeServiceTabId;
				mNativeId = nativeId;
				mServiceButtonItems = new List<ServiceButtonItem>();
				mLock = new Object();
                bInitializingSucceeded = true;
            }
		    finally
		    {
		        if (!bInitializingSucceeded)
                    this.Dispose(true);
            }
		}

        #endregion

        #region Destructor

        #endregion

        #region IDisposable     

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
