/*
 * Wraps a raw pointer to the native end record; it stores the pointer only and never dereferences
 * or frees it.
 */
using Autodesk.Fabrication.Results;
using System.Diagnostics;

namespace Autodesk.Fabrication.Geometry
{
    internal class CADEndInfo3D
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal unsafe global::CADEndInfo3D* mNativeInfo;

        internal unsafe CADEndInfo3D(global::CADEndInfo3D* nativeCadEnd)
        {
            this.mNativeInfo = nativeCadEnd;
        }
    }
}
