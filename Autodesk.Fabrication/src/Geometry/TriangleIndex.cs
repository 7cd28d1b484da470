/*
 * Holds three integer indices fixed at construction and exposed through read-only properties; no
 * range or duplicate check is made, so negative or repeated indices are stored as given.
 */
using Autodesk.Fabrication.Results;
using System.Diagnostics;

namespace Autodesk.Fabrication.Geometry
{
    internal class TriangleIndex : APIObject
    {
        /// <summary>
        /// Private, unlike Point3D's fields, so no other code can alter the indices after creation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mIndex1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mIndex2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int mIndex3;

        #region Properties

        public int Index1
        {
            get
            {
                return this.mIndex1;
            }
        }
        public int Index2
        {
            get
            {
                return this.mIndex2;
            }
        }
        public int Index3
        {
            get
            {
                return this.mIndex3;
            }
        }

        #endregion

        #region Methods

        internal TriangleIndex(int index1, int index2, int index3)
        {
            // The initOk flag lets finally tell a completed body from one that threw; only the
            // failed case disposes the base object.
            bool initOk = false;
            try
            {
                this.mIndex1 = index1;
                this.mIndex2 = index2;
                this.mIndex3 = index3;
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
        #endregion
    }
}
