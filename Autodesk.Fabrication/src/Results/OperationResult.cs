using DotNetInstrumentation;

namespace Autodesk.Fabrication.Results
{
    /// <summary>
    /// Base class holding information about the result of an operation.
    /// </summary>
    public abstract class OperationResult
    {
        /// <summary>
        /// Only this assembly can create results; ReturnObject is null unless an operation sets it.
        /// </summary>
        internal OperationResult() { mReturnObject = null; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal string mMessage;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal ResultStatus mStatus;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal object mReturnObject;

        /// <summary> Human readable string of the result. </summary>
        public string Message
        {
            get { return mMessage; }
        }

        /// <summary> Status of the result, Success or Failure. </summary>
        public ResultStatus Status
        {
            get { return mStatus; }
        }

        /// <summary> Result object. Consumers must implicitly cast the object based on the method called. </summary>
        public object ReturnObject
        {
            // Typed as object, so callers cast it to the type the called method produces; check
            // for null first.
            get { return mReturnObject; }
        }
    }
}
