using System;
using System.Collections.Generic;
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
	/// Represents a Service Template
	/// </summary>
	public partial class ServiceTemplate : APIManagedObject
	{
		#region Attributes      
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UInt32 mNativeId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal List<ServiceTab> mServiceTabs;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal List<ServiceTemplateCondition> mConditions;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Object mLock;
		#endregion
		#region Properties      

		/// <summary>
		/// The Unique Identifier for this object instance within a given doc or database.
		/// </summary>
		public Int32 Id{ get { return (Int32)mNativeId; }}

		/// <summary>
		/// The ServiceTabs of the ServiceTemplate.
		/// </summary>
		public System.Collections.ObjectModel.ReadOnlyCollection<ServiceTab> ServiceTabs
		{
			get
			{
				// The tabs the engine has beyond those listed are added, so a tab just added is
				// found.
				APIObjectFactory.TranslateNativeToManagedServiceTabObjectCollection(ref mServiceTabs, mNativeId);
				var value = mServiceTabs.AsReadOnly();
				GC.KeepAlive(this);
				return value;
			}
		}

		#endregion
		#region Public methods  

        /// <summary>
        /// Adds a new ServiceTab to the ServiceTemplate. If the name is already being used, this operation will fail.
        /// </summary>
        /// <param name="name">The name for the ServiceTab</param>
        /// <returns>The DBOperationResult for this operation</returns>
        public unsafe DBOperationResult AddServiceTab(string name)
        {
            DBOperationResult operationResult = new DBOperationResult();
            operationResult.mStatus = ResultStatus.Failed;

            if (!Database.CanEditServicesDB)
            {
                operationResult.mMessage = "The operation requires Edit Service Database user permissions";
                GC.KeepAlive(this);
                return operationResult;
            }

            // A name made only of whitespace is also rejected.
            if (string.IsNullOrWhiteSpace(name))
            {
                operationResult.mMessage = "The ServiceTab name cannot be null or empty";
                GC.KeepAlive(this);
                return operationResult;
            }

            // The lock keeps the name check and the add from interleaving on this template, so two
            // calls cannot both pass the uniqueness check. It only guards callers that use this
            // same instance.
            lock (mLock)
            {
                try
                {
                    // look for a tab with the given name
                    // we don't want any tabs with the same name
                    bool foundExistingTab = false;
                    foreach (ServiceTab tab in ServiceTabs)
                    {
                        // Tabs with no name are skipped, so they never count as duplicates.
                        if (tab.Name == null)
                            continue;
                        // The comparison is ordinal and case-sensitive, so "Duct" and "duct" can
                        // both exist.
                        if (tab.Name.Equals(name))
                        {
                            foundExistingTab = true;
                            break;
                        }
                    }

                    if (foundExistingTab)
                    {
                        operationResult.mMessage = "The ServiceTab name must be unique"; 
                        return operationResult;
                    }

                    // if we haven't found one, create a new
                    NativeString nativeName = new NativeString(name);
                    FabAPI.ServiceTemplate_AddTab(GetNativeInfo(), nativeName.String);

                    ServiceTab serviceTab = null;
                    foreach (ServiceTab tab in ServiceTabs)
                    {
                        if (tab.Name == null)
                            continue;

                        if (tab.Name.Equals(name))
                        {
                            serviceTab = tab;
                            break;
                        }
                    }

                    // If no tab with the name appears after the add, the call reports failure even
                    // though the native add ran.
                    if (serviceTab == null)
                    {
                        operationResult.mMessage = "There was an error adding the ServiceTab to the ServiceTemplate";
                        return operationResult;
                    }

                    operationResult.mReturnObject = serviceTab;
                    operationResult.mMessage = "The ServiceTab was added to the ServiceTemplate";
                    operationResult.mStatus = ResultStatus.Succeeded;

                    // Services are refreshed only on success, after the result is filled in.
                    FabAPI.UpdateServices();
                }
                catch (Exception ex)
                {
                    // Exceptions become a Failed result instead of propagating; the status stays
                    // Failed.
                    operationResult.mMessage = "Exception: " + ex.Message;
                }
            }

            GC.KeepAlive(this);
            return operationResult; 
        }
		#endregion

		#region Internal methods

		internal unsafe ServiceTemplateDef* GetNativeInfo()
		{
			ServiceTemplateDef* info = FabAPI.GetServiceTemplate(mNativeId);
			GC.KeepAlive(this);
			return info;
		}

		#endregion
		
		#region Constructor
		
		/// <summary>
		/// Id casts this unsigned id to Int32, so values above Int32.MaxValue show as negative.
		/// </summary>
		internal ServiceTemplate(UInt32 nativeId)
		{
            bool bInitializingSucceeded = false;
		    try
		    {
				mNativeId = nativeId;
				mServiceTabs = new List<ServiceTab>();
                mConditions = new List<ServiceTemplateCondition>();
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
