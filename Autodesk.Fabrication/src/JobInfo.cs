using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Fabrication.APIInternal;

namespace Autodesk.Fabrication
{
	public class JobInfo
	{
	  #region FIELDS

	  [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	  internal static List<Autodesk.Fabrication.DB.CustomData> mCustomJobData = new List<Autodesk.Fabrication.DB.CustomData>();
	  internal static List<Autodesk.Fabrication.DB.JobStatus> mStatuses;
	  #endregion

	  #region PUBLIC METHODS

	  /// <summary>
	  /// Updates the custom job custom data fields
	  /// The custom job data static fields are updated after the CloseJob Event occurs, irrespective of whether custom data has been updated or not. 
	  /// The custom job data fields will be locked to the value requested (see the Reset parameter)
	  /// </summary>
	  /// <param name="reset">
	  /// If True then the request is removed and the custom job data field will once again reflect the current
	  /// state of the job.
	  /// If false then the field will not be updated and the last requested value(s) provided in the eventargs will be retained
	  /// </param>
	  public static unsafe void UpdateCustomData([MarshalAs(UnmanagedType.U1)] bool reset)
	  {
		  // The native call takes the reset flag as an int: 1 drops the requested values, and 0
		  // keeps the last requested values locked.
		  NativeConversion.UpdateJobInfoCustomData(NativeConversion.CurrentJobInfo(), reset ? 1 : 0);
    }
		#endregion
  }
}
