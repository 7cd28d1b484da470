using System.Diagnostics;

namespace Autodesk.Fabrication.DB
{
	/// <summary>
	/// Represents the connector stepdown information.
	/// </summary>
	public class ConnectorStepDown
	{
		/// <summary>
		/// Identifies the connector end geometry stepdown option used to define the stepdown, e.g. liner thickness
		/// or value.
		/// </summary>
		public enum OptionType
		{
			/// <summary>
			/// The stepdown is defined by the liner thickness.
			/// </summary>
			LinerThickness = 0,
			/// <summary>
			/// The stepdown is defined by a value.
			/// </summary>
			Value = 1
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal OptionType mOption;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal double mValue;

		/// <summary>
		/// Gets the selected stepdown option, e.g. liner thickness or value of the connector.
		/// </summary>
		public OptionType Option
		{
			get { return mOption; }
		}

		/// <summary>
		/// Gets the value of the connector stepdown option.
		/// </summary>
		public double Value
		{
			get { return mValue; }
		}

		/// <summary>
		/// Only this assembly creates these. Public callers get Option and Value through read-only
		/// getters, and Value is read according to Option.
		/// </summary>
		internal ConnectorStepDown(OptionType option, double value)
		{
			this.mOption = option;
			this.mValue = value;
		}
	}
}
