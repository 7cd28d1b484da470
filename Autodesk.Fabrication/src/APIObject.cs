using DotNetInstrumentation;

namespace Autodesk.Fabrication
{
    /// <summary> Asbtract base class for all API Objects returned in the API.
    /// Objects of this type can dispose both managed and unmanaged resources. </summary>
    public abstract class APIObject : APIManagedObject
    {
        /// <summary>
        /// Stays -1 until a derived constructor assigns the native id or index.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal int mNativeId = -1;
    }
}
