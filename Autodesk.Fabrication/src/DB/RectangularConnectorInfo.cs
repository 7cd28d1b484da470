using Autodesk.Fabrication.Internal;

namespace Autodesk.Fabrication.DB
{
	/// <summary>
	/// Represents a rectangular connector.
	/// </summary>
	public class RectangularConnectorInfo : ConnectorInfo
	{
		/// <summary>
		/// Identifies the connector end geometry types used by a rectangular connector.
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
			/// Selects the Coupling Plate connector end geometry.
			/// </summary>
			CouplingPlate = 5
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
					switch ((ConnectorEndGeometryType)NativeMethods.GetConnectorEndType(mNativeId))
					{
						case ConnectorEndGeometryType.StepDown:
							mBreakPointTable = new RectangularStepDownConnectorBreakPointTable(mNativeId, CanChange);
							break;
						case ConnectorEndGeometryType.CouplingPlate:
							mBreakPointTable = new RectangularCouplingPlateConnectorBreakPointTable(mNativeId, CanChange);
							break;
						default:
							mBreakPointTable = new RectangularConnectorBreakPointTable(mNativeId, CanChange);
							break;
					}
				}
				return mBreakPointTable;
			}
		}

		/// <summary>
		/// Created only through ConnectorInfo.Create for the Rectangular shape.
		/// </summary>
		internal RectangularConnectorInfo(int nativeConnId) : base(nativeConnId) { }

		/// <summary>
		/// This class holds nothing of its own to release. Base Dispose runs on both paths.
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
