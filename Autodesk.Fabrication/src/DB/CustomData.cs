using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Autodesk.Fabrication.Exceptions;
using COLORREF = DWORD;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Class defining custom data.
    /// </summary>
    #region Class Definition
    public partial class CustomData : APIObject
    {
        #region Internal Variables
        /// <summary>
	/// The default value for this custom data item.
	/// </summary>
        #region DefaultValue
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal CustomDataDefaultValue mDefaultValue;
        #endregion

	/// <summary>
	/// Indicates whether this custom data item applies to job data.
	/// </summary>
        #region CustomJobData
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool mCustomJobData;
        #endregion
        #endregion

	/// <summary>
	/// Returns the id for this custom data item.
	/// </summary>
        #region Id
	public int Id
	{
	    get
	    {
		// mNativeId is declared outside this file, in the other part of the partial class.
		return mNativeId;
	    }
	}
	#endregion

	#region Constructors
	/// <summary>
	/// Constructor for custom data.
	/// </summary>
	/// <param name="nativeId">Custom data id.</param>
	/// <param name="customJobData">Custom data applies to job data indicator.</param>
	internal CustomData(int nativeId, bool customJobData)
	{
	    // There is no default value at construction, so it stays null until something assigns it.
	    mDefaultValue = null;
	    bool initOK = false;
	    try
	    {
		mNativeId = nativeId;
		// This flag picks which custom data set the id is resolved against on each access.
		mCustomJobData = customJobData;
		initOK = true;
	    }
	    finally
	    {
		// Only plain assignments sit in the try, so disposal here does not happen in practice.
		if (!initOK)
		    base.Dispose(true);
	    }
	}
	#endregion

	/// <summary>
	/// Returns a pointer to the native UniDataDef structure.
	/// </summary>
	#region GetNativeInfo
	internal unsafe UniDataDef* GetNativeInfo()
	{
	    // The pointer is not cached; it is resolved again each time from the id and the job flag.
	    UniDataDef* info = GetCustomItemNativeInfo(mNativeId, mCustomJobData);
	    // The wrapper stays alive until the lookup completes.
	    GC.KeepAlive(this);
	    return info;
	}
	#endregion

	/// <summary>
	/// Returns the engine's custom data record with the id, from the job's custom data or the
	/// items' custom data.
	/// </summary>
	internal static unsafe UniDataDef* GetCustomItemNativeInfo(int id, bool jobData)
	{
	    return NativeMethods.GetCustomDataInfo(id, jobData ? 1 : 0);
	}
    }
    #endregion
}
