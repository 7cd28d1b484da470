/*
 * Wraps a native connector record identified by an integer id, with subclasses for the round,
 * rectangular and oval shapes that Create picks from a library type. Two shared sentinels, None
 * and NotUsed, are built lazily and can never be changed. CanMatch uses those sentinel flags to
 * settle some cases before asking native code whether two connectors fit. Dispose releases this
 * class's resources first and then always hands over to the base class.
 */
namespace Autodesk.Fabrication.DB
{
	using System;
	using System.Diagnostics;
	using Autodesk.Fabrication.Internal;
	using Autodesk.Fabrication.APIInternal;

	/// <summary>
	/// The base class for connector types. All connectors are defined as either a round, rectangular or oval connector.
	/// </summary>
	public class ConnectorInfo : DBEntry
	{

		public static ConnectorInfo None
		{
			get
			{
				// Both sentinels lock the same object, so each is created only once even when
				// threads race on first access.
				lock (mNoneLock)
				{
					if (mNone == null)
					{
						mNone = new ConnectorInfo(0);
						mNone.mIsNone = true;
					}
					return mNone;
				}
			}
		}

	    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
	    internal static ConnectorInfo mNone = null;

		public static unsafe ConnectorInfo NotUsed
		{
			get
			{
				lock (mNoneLock)
				{
					if (mNotUsed == null)
					{
						NativeMethods.GetConnectorInfoByName(new NativeString("Not Used").String);
						mNotUsed = new ConnectorInfo(-1000000);
						mNotUsed.mIsNotUsed = true;
					}
					return mNotUsed;
				}
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal static ConnectorInfo mNotUsed = null;

		public bool IsNotUsed
		{
			get { return mIsNotUsed; }
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool mIsNotUsed;

		public override bool CanChange
		{
			get
			{
				// The sentinels are read-only no matter what the base class reports.
				if (mIsNone || mIsNotUsed) return false;
				return base.CanChange;
			}
		}

		public virtual ConnectorBreakPointTable BreakPointTable
		{
			get { return null; }
		}

		/// <summary>
		/// Returns a value indicating whether this connector can be matched to another connector.
		/// </summary>
		/// <param name="otherConnector">The other connector.</param>
		/// <returns>True if this connector can be matched to otherConnector. False otherwise.</returns>
		public unsafe bool CanMatch(ConnectorInfo otherConnector)
		{
		    var connectorInfo = GetConnectorInfo();
		    // If this connector cannot change, which includes both sentinels, or the other is
		    // NotUsed, the result is false. A null otherConnector throws only when CanChange is
		    // true, because the && stops before the other connector is read.
		    if (CanChange && !otherConnector.mIsNotUsed)
			{
				// Matching against None succeeds without a native call.
				if (otherConnector.mIsNone)
				{
					// Keeps this object reachable until the native pointer fetched above is no
					// longer used.
					GC.KeepAlive(this);
					return true;
				}

				var matched = NativeMethods.CanConnectorMatchSection(connectorInfo, otherConnector.GetConnectorInfo()) != 0;

				GC.KeepAlive(this);
				return matched;
			    
			}
			GC.KeepAlive(this);
		    return false;
		}

		protected override void ReleaseManagedResources()
		{
		}

		protected override void ReleaseUnmanagedResources()
		{
		}

		internal ConnectorInfo(int nativeConnId) : base(nativeConnId)
		{
			mBreakPointTable = null;

			// If the field setup throws, ok stays false and the finally block disposes the base.
			var ok = false;
			try
			{
				mIsNone = false;
				mIsNotUsed = false;
				ok = true;
			}
			finally
			{
				if (!ok)
				    base.Dispose(true);
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal ConnectorBreakPointTable mBreakPointTable;

		/// <summary>
		/// Any shape other than Round, Rectangular or Oval throws InvalidOperationException.
		/// </summary>
		internal static ConnectorInfo Create(ConnectorLibraryType type, int nativeConnId)
		{
			if (type == ConnectorLibraryType.Round)
			{
				return new RoundConnectorInfo(nativeConnId);
			}

			if (type == ConnectorLibraryType.Rectangular)
			{
				return new RectangularConnectorInfo(nativeConnId);
			}

			if (type == ConnectorLibraryType.Oval)
			{
				return new OvalConnectorInfo(nativeConnId);
			}

			throw new InvalidOperationException("Invalid shape when trying to create new connector");
		}

		/// <summary>
		/// Round or HVAC is always valid. Oval rejects Pipework and ElectricalContainment, and any
		/// other shape rejects only Pipework. For example, Oval with Pipework gives false, and
		/// Rectangular with ElectricalContainment gives true.
		/// </summary>
		internal static bool ValidateConnectorShapeAndDomain(ConnectorLibraryType shape, ConnectorDomainType domain)
		{
			if (shape == ConnectorLibraryType.Round || domain == ConnectorDomainType.HVAC)
			{
				return true;
			}

			if (shape == ConnectorLibraryType.Oval)
			{
				if (domain == ConnectorDomainType.Pipework || domain == ConnectorDomainType.ElectricalContainment)
				{
					return false;
				}
			}
			else
			{
				if (domain == ConnectorDomainType.Pipework)
				{
					return false;
				}
			}

			return true;
		}

		internal void ReleaseBreakPointTable()
		{
			mBreakPointTable = null;
		}

		protected override unsafe DbEntry* GetInfo()
		{
			return (DbEntry*)GetConnectorInfo();
		}

		internal unsafe ConnDef* GetConnectorInfo()
		{
			ConnDef* info = NativeMethods.GetConnectorInfo(mNativeId);
			GC.KeepAlive(this);
			return info;
		}

		protected override void Dispose(bool disposing)
		{
			// When disposing is true, both release steps run; on the finalizer path only the
			// unmanaged one runs. In both cases finally makes sure base.Dispose runs even if a
			// release throws.
			if (disposing)
			{
				try
				{
					ReleaseManagedResources();
					ReleaseUnmanagedResources();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				try
				{
					ReleaseUnmanagedResources();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
	}
}
