/*
 * 3D point that is read-only from outside: public getters expose the coordinates while the fields
 * stay internal, so only code in this assembly can change them after construction.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Fabrication.Results;
using System.Diagnostics;

namespace Autodesk.Fabrication.Geometry
{
    /// <summary>
    /// Simple 3D point with double-precision X,Y, and Z coordinates.
    /// </summary>
    public class Point3D : APIObject
    {
        /// <summary>
        /// Internal rather than private, so other classes in this assembly may write coordinates
        /// directly.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _x;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _y;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal double _z;

        public double X
        {
            get
            {
                return this._x;
            }
        }

        public double Y
        {
            get
            {
                return this._y;
            }
        }

        public double Z
        {
            get
            {
                return this._z;
            }
        }

        internal Point3D(double x, double y, double z)
        {
            // initOk stays false only if the body throws; in that case finally disposes the base
            // before the exception escapes.
            bool initOk = false;
            try
            {
                this._x = x;
                this._y = y;
                this._z = z;
                initOk = true;
            }
            finally
            {
                if (!initOk)
                {
                    base.Dispose(true);
                }
            }
        }
    }
}
