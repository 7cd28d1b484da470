/*
 * Mesh container holding lists of vertex and normal points, a list of index triples and an
 * optional colour. The constructor starts all three lists empty, and the getters hand out those
 * same list objects, so callers fill or edit the mesh in place.
 */
using System.Collections.Generic;
using Autodesk.Fabrication.Results;
using System.Diagnostics;
using System.Drawing;

namespace Autodesk.Fabrication.Geometry
{
    internal class Shell : APIObject
    {
        /// <summary>
        /// Null means no override; internal so assembly code can set it after construction, since
        /// no public setter exists.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal Color? mColourOverride;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Point3D> mVertices;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Point3D> mNormals;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<TriangleIndex> mTriangles;

        #region Properties

        public List<Point3D> Vertices
        {
            get
            {
                // Returns the live list, not a copy; changes by one caller are visible to every
                // other holder.
                return this.mVertices;
            }
        }
        public List<Point3D> Normals
        {
            get
            {
                return this.mNormals;
            }
        }
        public List<TriangleIndex> Triangles
        {
            get
            {
                return this.mTriangles;
            }
        }
        public Color? ColourOverride
        {
            get
            {
                return this.mColourOverride;
            }
        }

        #endregion

        #region Methods

        internal Shell()
        {
            bool initOk = false;
            try
            {
                this.mVertices = new List<Point3D>();
                this.mNormals = new List<Point3D>();
                this.mTriangles = new List<TriangleIndex>();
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
