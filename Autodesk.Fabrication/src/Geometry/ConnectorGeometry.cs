using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Autodesk.Fabrication.Geometry
{
	/// <summary>
	/// Represents the connector geometry.
	/// </summary>
	internal class ConnectorGeometry
	{
		/// <summary>
		/// These fields are only ever read through the getters below, so they stay null unless
		/// something sets them.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Shell mBody = null;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private List<Shell> mSubShells = null;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Point3D mGripPt = null;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Point3D mEndOfFittingPt = null;

		/// <summary>
		/// Gets the Body of the connector geometry.
		/// </summary>
		public Shell Body
		{
			get { return mBody; }
		}

		/// <summary>
		/// Gets the Sub Shell of the connector geometry.
		/// </summary>
		public ReadOnlyCollection<Shell> SubShells
		{
			get
			{
				// AsReadOnly wraps the list without copying it, so later changes to the list show
				// through the returned collection.
				var returnValue = mSubShells.AsReadOnly();
				// Keeps this object reachable until the wrapper is built, so it cannot be
				// finalized partway through the getter.
				GC.KeepAlive(this);
				return returnValue;
			}
		}

		/// <summary>
		/// Gets the grip point used to connect to a duct.
		/// </summary>
		public Point3D GripPt
		{
			get { return mGripPt; }
		}

		/// <summary>
		/// Gets the end of fitting point.
		/// </summary>
		public Point3D EndOfFittingPt
		{
			get { return mEndOfFittingPt; }
		}
	}
}
