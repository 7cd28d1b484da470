using System;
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
	/// Represents a base class for inheriting object types that are enclosed within the CustomType domain.
	/// </summary>
	public abstract class CustomType : APIObject
	{
		#region Attributes      
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal bool mIsNone;
        #endregion
		
		#region Properties      

		/// <summary>
		/// Indicates if this Custom Type is an instance of 'none'.
		/// </summary>
		public bool IsNone{ get { return mIsNone; } }

		/// <summary>
		/// Indicates that this object may be modifed.
		/// </summary>
		public bool CanChange
        {
            get
            {
                // A 'none' instance is never editable, whatever the user's permissions.
                if (mIsNone)
                    return false;
                // Beyond that, editability follows only the services database edit permission, so
                // it can change while this object lives.
                if(Database.CanEditServicesDB)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// This is the native id passed at construction, not a managed identity.
        /// </summary>
        public int Id{  get { return mNativeId; } }
        #endregion

		#region Public methods  

		#endregion

		#region Internal methods

		/// <summary>
		/// The native record of this custom type.
		/// </summary>
		internal unsafe void* GetNativeInfo()
		{
			void* info = NativeMethods.GetServiceInfo(mNativeId);
			GC.KeepAlive(this);
			return info;
		}

		#endregion

		#region Constructor     

		internal CustomType(Int32 nativeId)
		{
		    bool bInitializingSucceeded = false;
		    // The try/finally releases the object if construction throws, so a half-built instance
		    // is never left for the finalizer; the same pattern repeats in every constructor in
		    // these files.
		    try
		    {		    	
				mNativeId = nativeId;
				// Instances start as real types; mIsNone is internal and only other code can mark
				// one as 'none'.
				mIsNone = false;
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

		/// <summary>
		/// With bDisposing false (finalizer path) only unmanaged release runs, because managed
		/// references may already be collected.
		/// </summary>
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
					// The base Dispose always runs, even if a release step throws.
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
