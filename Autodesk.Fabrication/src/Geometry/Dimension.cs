/*
 * Read-only record for one dimension: four points (to, from and two reference points), an integer
 * type, a numeric value and a prefix string. The internal constructor sets every field and the
 * getters return them unchanged, so an instance cannot be altered from outside the class after
 * creation.
 */
using System;
using Autodesk.Fabrication.Results;
using System.Diagnostics;

namespace Autodesk.Fabrication.Geometry
{
    internal class Dimension
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Point3D mTo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Point3D mFrom;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Point3D mRefTo;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Point3D mRefFrom;
        /// <summary>
        /// Stored as a double, unlike Annotation's string value; no rounding or units are applied
        /// here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double mValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string mPrefix;

        #region Properties

        public Point3D To
        {
            get
            {
                return this.mTo;
            }
        }
        public Point3D From
        {
            get
            {
                return this.mFrom;
            }
        }
        public Point3D RefTo
        {
            get
            {
                return this.mRefTo;
            }
        }
        public Point3D RefFrom
        {
            get
            {
                return this.mRefFrom;
            }
        }
        public int Type
        {
            get
            {
                return this.mType;
            }
        }
        public double Value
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

        #endregion

        #region Methods

        /// <summary>
        /// Parameter order is to, from, refTo, refFrom, then type, value, prefix; the four Point3D
        /// parameters share one type, so swapping positional arguments among them would still
        /// compile.
        /// </summary>
        internal Dimension(Point3D to, Point3D from, Point3D refTo, Point3D refFrom, int type, double value, string prefix)
        {
            this.mTo = to;
            this.mFrom = from;
            this.mRefTo = refTo;
            this.mRefFrom = refFrom;
            this.mValue = value;
            this.mPrefix = prefix;
            this.mType = type;
        }

        #endregion
    }
}
