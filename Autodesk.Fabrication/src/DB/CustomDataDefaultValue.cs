using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using Autodesk.Fabrication.Exceptions;
using COLORREF = DWORD;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Class defining custom data default values.
    /// </summary>
    #region Class Definition
    public abstract class CustomDataDefaultValue
    {
        #region Internal Variables
        /// <summary>
        /// ID of custom data item.
        /// </summary>
        #region ID
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int mNativeId;
        #endregion

        /// <summary>
        /// Indicates whether this custom data item applies to job data.
        /// </summary>
        #region CustomJobData
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal bool mCustomJobData;
        #endregion
        #endregion

        #region Functions
        /// <summary>
        /// Constructor for class.
        /// </summary>
        /// <param name="nativeId">Custom data ID.</param>
        /// <param name="customJobData">Custom data applies to job data indicator.</param>
        internal CustomDataDefaultValue(int nativeId, bool customJobData)
        {
            // Only the id and the job-data flag are stored, and the native record is looked up
            // again on every access.
            mNativeId = nativeId;
            mCustomJobData = customJobData;
        }

        /// <summary>
        /// Returns the native data pointer.
        /// </summary>
        /// <returns>A unsafe UniDataDef*.</returns>
        internal unsafe UniDataDef* GetNativeInfo()
        {
            // The record is found by id in either the job or the database custom data set, chosen
            // by mCustomJobData.
            UniDataDef* info = CustomData.GetCustomItemNativeInfo(mNativeId, mCustomJobData);
            // This keeps the wrapper reachable until the lookup returns.
            GC.KeepAlive(this);
            return info;
        }
        #endregion
    }
    #endregion
}
