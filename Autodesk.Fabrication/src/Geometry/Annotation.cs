/*
 * Read-only record for one annotation: a position, two further points, an integer type, a text
 * value and a prefix. The internal constructor fixes all six values, and the getters expose them
 * unchanged; the class does no checking or conversion.
 */
using System;
using Autodesk.Fabrication.Results;
using System.Diagnostics;

namespace Autodesk.Fabrication.Geometry
{
    internal class Annotation
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mType;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Point3D mPosition;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Point3D mPt1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Point3D mPt2;
        /// <summary>
        /// Kept as text, unlike the numeric value held by Dimension.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mPrefix;

        public Point3D Position
        {
            get
            {
                return this.mPosition;
            }
        }
        public Point3D Pt1
        {
            get
            {
                return this.mPt1;
            }
        }
        public Point3D Pt2
        {
            get
            {
                return this.mPt2;
            }
        }
        public int Type
        {
            get
            {
                return this.mType;
            }
        }
        public string Value
        {
            get
            {
                return this.mValue;
            }
        }
        public string Prefix
        {
            get
            {
                return this.mPrefix;
            }
        }

        /// <summary>
        /// Arguments are stored as given, including null points or strings; the Point3D references
        /// are shared with the caller, not copied.
        /// </summary>
        internal Annotation(Point3D position, Point3D pt1, Point3D pt2, int type, string value, string prefix)
        {
            this.mPosition = position;
            this.mPt1 = pt1;
            this.mPt2 = pt2;
            this.mValue = value;
            this.mPrefix = prefix;
            this.mType = type;
        }
    }
}
