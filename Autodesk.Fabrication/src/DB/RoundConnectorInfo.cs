using Autodesk.Fabrication.Internal;

namespace Autodesk.Fabrication.DB
{
	/// <summary>
	/// Represents a round connector.
	/// </summary>
	public class RoundConnectorInfo : ConnectorInfo
	{
		/// <summary>
		/// Identifies the connector end geometry types used by a round connector.
		/// </summary>
		public enum ConnectorEndGeometryType
		{
			/// <summary>
			/// Selects the regular connector end geometry.
			/// </summary>
			Standard,

			/// <summary>
			/// Selects the blank connector end geometry. The blank connector is used to cap a fitting end or a
			/// fitting leg so that it can end without attaching it to any pipe or duct.
			/// </summary>
			Blank,

			/// <summary>
			/// Selects the step down connector end geometry.
			/// </summary>
			StepDown,

			/// <summary>
			/// Selects the hex end connector end geometry.
			/// </summary>
			HexEnd,

			/// <summary>
			/// Selects a connector end geometry with a square profile.
			/// </summary>
			Square,

			/// <summary>
			/// Selects the pipe work push fit connector end geometry.
			/// </summary>
			PushFit = 6
		}

		/// <summary>
		/// Identifies end connection type for pipes.
		/// </summary>
		public enum PipeEndType
		{
			/// <summary>
			/// The values are explicit and run from 0 to 10. NotSet is 0, which is the default of
			/// an unassigned field of this type.
			/// </summary>
			NotSet = 0,
			ButtWeld = 1,
			Compression = 2,
			Flanged = 3,
			LinerClamped = 4,
			LinerNut = 5,
			ReducingLinerNut = 6,
			MalePart = 7,
			Plain = 8,
			Screwed = 9,
			SocketWeld = 10
		}

		/// <summary>
		/// The table of the connector's end geometry, built on first access and then reused until
		/// ReleaseBreakPointTable clears it.
		/// </summary>
		public override ConnectorBreakPointTable BreakPointTable
		{
			get
			{
				if (mBreakPointTable == null)
				{
					if ((ConnectorEndGeometryType)NativeMethods.GetConnectorEndType(mNativeId) == ConnectorEndGeometryType.HexEnd)
					{
						mBreakPointTable = new RoundHexEndConnectorBreakPointTable(mNativeId, CanChange);
					}
					else
					{
						mBreakPointTable = new RoundConnectorBreakPointTable(mNativeId, CanChange);
					}
				}
				return mBreakPointTable;
			}
		}

		/// <summary>
		/// Type and native id checks are left to ConnectorInfo.Create and the base constructor.
		/// </summary>
		internal RoundConnectorInfo(int nativeConnId) : base(nativeConnId) { }

		/// <summary>
		/// This class holds nothing of its own to release. The try/finally keeps the same shape as
		/// the base so that base cleanup always runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	}
}
