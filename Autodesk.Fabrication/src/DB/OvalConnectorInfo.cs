using Autodesk.Fabrication.Internal;

namespace Autodesk.Fabrication.DB
{
	/// <summary>
	/// Represents an Oval connector.
	/// </summary>
	public class OvalConnectorInfo : ConnectorInfo
	{
		/// <summary>
		/// Identifies the connector end geometry types used by an Oval connector.
		/// </summary>
		public enum ConnectorEndGeometryType
		{
			/// <summary>
			/// Selects the regular connector end geometry.
			/// </summary>
			Standard,

			/// <summary>
			/// Selects the blank connector end geometry. The blank connector is used to cap a fitting end or a fitting
			/// leg so that it can end without attaching it to any pipe or duct.
			/// </summary>
			Blank
		}

		/// <summary>
		/// The table is built on first access and then reused until ReleaseBreakPointTable clears
		/// it.
		/// </summary>
		public override ConnectorBreakPointTable BreakPointTable
		{
			get
			{
				if (mBreakPointTable == null)
				{
					// CanChange is read only when the table is built, so the table takes the
					// editability this connector has at that moment.
					mBreakPointTable = new OvalConnectorBreakPointTable(mNativeId, CanChange);
				}
				return mBreakPointTable;
			}
		}

		internal OvalConnectorInfo(int nativeConnId) : base(nativeConnId) { }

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
