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
	/// The ServiceTemplateCondition class implements the *DetailedServiceType operations.
	/// It defines length, diameter, angle, and arbitrary angle detailed service data that may 
	/// be conditionally used to drive a service configuration as a part is being routed. The numeric
	/// criterion are applied to operations that use this configuration that match the condition.
	/// </summary>
	public class ServiceTemplateCondition : APIObject
	{
		#region Attributes      
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal UInt32 mServiceTemplateId;
        #endregion
		
		#region Public methods  
		#endregion

		#region Internal methods

		#endregion
		
		#region Constructor
		
		/// <summary>
		/// The condition is located by the template index plus its own index; neither is checked
		/// here.
		/// </summary>
		internal ServiceTemplateCondition(UInt32 nativeServiceTemplateIndex, Int32 nativeConditionIndex)
		{
            bool bInitializingSucceeded = false;
		    try
		    {
				mServiceTemplateId = nativeServiceTemplateIndex;
				mNativeId = nativeConditionIndex;
                bInitializingSucceeded = true;
            }
		    finally
		    {
		        if (!bInitializingSucceeded)
                    this.Dispose(true);
            }
		}

        /// <summary>
        /// Both bounds use -1 as an 'unset' marker; any other negative value fails.
        /// </summary>
        internal static DBOperationResult ConditionValuesAreValid(double greaterThan, double lessThanEqualTo)
        {
            DBOperationResult operationResult = new DBOperationResult();
            operationResult.mStatus = ResultStatus.Failed;

            // For example, lessThanEqualTo -1 passes, while -0.5 fails.
            if (lessThanEqualTo < 0 && lessThanEqualTo != -1.0)
            {
                operationResult.mMessage = "lessThanEqualTo must be positive or -1";
                return operationResult;
            }

            // greaterThan follows the same rule, so greaterThan -1 means no lower bound.
            if (greaterThan < 0 && greaterThan != -1.0)
            {
                operationResult.mMessage = "greaterThan must be positive or -1";
                return operationResult;
            }

            // The ordering is checked only when the upper bound is set; an equal pair such as 5
            // and 5 passes. greaterThan 10 with lessThanEqualTo 5 fails, but 10 with -1 passes.
            if (lessThanEqualTo < greaterThan && lessThanEqualTo != -1.0)
            {
                operationResult.mMessage = "lessThanEqualTo value must be greater than the greaterThan value";
                return operationResult;
            }

            // The result starts as Failed, so every early return above reports failure.
            operationResult.mStatus = ResultStatus.Succeeded;
            return operationResult;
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
