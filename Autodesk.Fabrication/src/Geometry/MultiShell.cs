/*
 * Collects the geometry of one item as separate pieces: a body shell, an insulation shell, one
 * shell per connector, and lists of dimensions and annotations. Native face data comes in through
 * AddFacesToShell, tagged with the piece it belongs to.
 */
namespace Autodesk.Fabrication.Geometry
{
    using System;
    using System.Collections.Generic;

    //internal so users cannot create this Geometry from the API
    class MultiShell : APIObject
    {
        /// <summary>
        /// kBody is 1 and the members that follow take 2 through 5 in order.
        /// </summary>
        public enum ShellType
        {
            kBody = 1,
            kInsulation,
            kConnectors,
            kAnnotations,
            kDimensions
        }

        Shell mBody;
        Shell mInsulation;
        List<Shell> mConnectors;
        List<Dimension> mDimensions;
        List<Annotation> mAnnotations;

        public Shell Body
        {
            get { return mBody; }
        }

        public Shell Insulation
        {
            get { return mInsulation; }
        }

        /// <summary>
        /// Returns the live list, so a caller can change its contents directly.
        /// </summary>
        public List<Shell> Connectors
        {
            get { return mConnectors; }
        }

        public List<Dimension> Dimensions
        {
            get { return mDimensions; }
        }

        public List<Annotation> Annotations
        {
            get { return mAnnotations; }
        }

        /// <summary>
        /// Body and insulation start as empty shells rather than null, so faces can be added to
        /// them at once.
        /// </summary>
        internal MultiShell()
        {
            bool success = false;
            try
            {
                mBody = new Shell();
                mInsulation = new Shell();
                mConnectors = new List<Shell>();
                mAnnotations = new List<Annotation>();
                mDimensions = new List<Dimension>();

                success = true;
            }
            finally
            {
                if (!success)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Calls for body and insulation add to the same shell each time, so repeated calls
        /// accumulate faces, while each connector call creates a new Shell and appends it.
        /// Annotations, dimensions and any other value return without reading shell3d.
        /// </summary>
        unsafe internal void AddFacesToShell(Shell3D* shell3d, MultiShell.ShellType whichShell)
        {

            Shell currShell;
            switch (whichShell)
            {
                case MultiShell.ShellType.kBody:
                    currShell = mBody;
                    break;
                case MultiShell.ShellType.kInsulation:
                    currShell = mInsulation;
                    break;
                case MultiShell.ShellType.kConnectors:
                    currShell = new Shell();
                    break;
                default:
                    return;
            }

            if (null != currShell)
            {
                currShell.AddFaces(shell3d);

                // The shell is appended only after AddFaces returns, so a connector whose AddFaces
                // throws is not added to the list.
                if (MultiShell.ShellType.kConnectors == whichShell)
                {
                    mConnectors.Add(currShell);
                }
                GC.KeepAlive(this);
            }


        }




    }

}
