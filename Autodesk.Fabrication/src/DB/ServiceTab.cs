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

using Autodesk.Fabrication.APIInternal.SdkLog;

namespace Autodesk.Fabrication.DB
{
	/// <summary>
	/// Represents a Tab to be added to a dashboard Service Template by package authors
	/// </summary>
	public partial class ServiceTab : APIObject
	{
		#region Attributes      
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Int32 mNativeId;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal List<ServiceButton> mServiceButtons;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal Object mLock;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal UInt32 mServiceTemplateId;
		
		#endregion
		#region Properties      

		/// <summary>
		/// The Unique Identifier for this object instance within a given doc or database.
		/// </summary>
		public Int32 Id { get { return mNativeId; } }

		/// <summary>
		/// The name of the ServiceTab.
		/// </summary>
		public unsafe string Name
		{
			get
			{
				string name = new string(FabAPI.ServiceTab_GetName(GetNativeInfo()));
				GC.KeepAlive(this);
				return name;
			}
		}

		/// <summary>
		/// The ServiceButtons of the ServiceTab.
		/// </summary>
		public System.Collections.ObjectModel.ReadOnlyCollection<ServiceButton> ServiceButtons
		{
			get
			{
				// Filled from native data when empty, like Database.ServiceTypes.
				if (mServiceButtons.Count == 0)
					Autodesk.Fabrication.APIInternal.APIObjectFactory.TranslateNativeToManagedServiceButtonObjectCollection(ref mServiceButtons, mServiceTemplateId, mNativeId);
				var value = mServiceButtons.AsReadOnly();
				GC.KeepAlive(this);
				return value;
			}
		}

        /// <summary>
        /// Allows you to include the ServiceTab in a service filter when you are using the *Fill methods
        /// </summary>
        public unsafe bool IsExcludedFromFill
        {
            get
            {
                // The native call returns nonzero for excluded.
                bool excluded = FabAPI.Model_IsExcludedFromServiceFill(GetNativeInfo()) != 0;
                GC.KeepAlive(this);
                return excluded;
            }
            set
            {
                // Without edit permission the assignment is silently ignored and nothing reports
                // it.
                if (!Database.CanEditServicesDB)
                {
                    GC.KeepAlive(this);
                    return;
                }

                int exclude = value ? 1 : 0;
                FabAPI.Model_ExcludeFromServiceFill(GetNativeInfo(), exclude);
                // Services are refreshed after the change so it takes effect.
                FabAPI.UpdateServices();
                GC.KeepAlive(this);
            }
        }
        #endregion

        #region Public methods  

		#endregion

		#region Internal methods

		internal unsafe ServiceTabDef* GetNativeInfo()
		{
			ServiceTabDef* info = FabAPI.GetServiceTab(mServiceTemplateId, mNativeId);
			GC.KeepAlive(this);
			return info;
		}

		#endregion
		
		#region Constructor
		
		/// <summary>
		/// The tab is located by the template id plus its own index.
		/// </summary>
		internal ServiceTab(UInt32 nativeServiceTemplateId, Int32 nativeIndex)
		{
            bool bInitializingSucceeded = false;
		    try
		    {
				mServiceTemplateId = nativeServiceTemplateId;
				mNativeId = nativeIndex;
				mServiceButtons = new List<ServiceButton>();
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
