/*
 * Represents a drawing line weight as a raw native integer together with the measurement units
 * used to describe it. The code converts between three forms: the public LineWeightEnum, the raw
 * integer held in m_internalValue, and a display string. GetInternalValue and GetExternalValue are
 * inverse tables over the 26 named weights, and each falls back to the by-default weight for
 * anything it does not list. Description chains GetExternalValue into GetLineWeightDescription, so
 * a raw value the tables do not list is shown as Default.
 */
using System;
using System.Diagnostics;
using Autodesk.Fabrication.Units;

namespace Autodesk.Fabrication.LineWeights
{
    /// <summary>
    /// Instances are created only inside the assembly, from a units value and a raw native value;
    /// the public API reads them and converts through the static helpers.
    /// </summary>
    public class LineWeight : APIObject
    {
        /// <summary>
        /// This enum specifies the weight of a line.</summary>
        /// <remarks>
        /// The weight can be specified in milimeters or inches.
        /// </remarks>
        public enum LineWeightEnum
        {
            /// <summary>
            /// The enum numbers are only positions 1 to 24 and differ from the raw native values,
            /// so convert with GetInternalValue and GetExternalValue instead of casting between int
            /// and the enum.
            /// </summary>
            LineWeight1 = 1,
            LineWeight2 = 2,
            LineWeight3 = 3,
            LineWeight4 = 4,
            LineWeight5 = 5,
            LineWeight6 = 6,
            LineWeight7 = 7,
            LineWeight8 = 8,
            LineWeight9 = 9,
            LineWeight10 = 10,
            LineWeight11 = 11,
            LineWeight12 = 12,
            LineWeight13 = 13,
            LineWeight14 = 14,
            LineWeight15 = 15,
            LineWeight16 = 16,
            LineWeight17 = 17,
            LineWeight18 = 18,
            LineWeight19 = 19,
            LineWeight20 = 20,
            LineWeight21 = 21,
            LineWeight22 = 22,
            LineWeight23 = 23,
            LineWeight24 = 24,
            /// <summary>
            /// 100 and 101 keep the two non-width members clear of the numbered range 1 to 24.
            /// </summary>
            LineWeightByLayer = 100,
            LineWeightByDefault = 101
        };

        #region Variables

        /// <summary>
        /// Raw native value: -3 for by default, -1 for by layer, otherwise the metric width in
        /// hundredths of a millimetre, so 25 is 0.25 mm and 211 is 2.11 mm.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int m_internalValue;

        /// <summary>
        /// Only chooses inch or millimetre text for Description; it does not change the stored
        /// value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MeasurementUnits m_units;
        #endregion Variables

        #region Properties
        /// <summary>
        /// Returns the description of the line weight.</summary>
        /// <value>Human readable string shown in the UI.</value>
        public string Description
        {
            get 
            {
                // A raw value not in the table, such as 7, becomes LineWeightByDefault first, so
                // the text is Default rather than a width.
                string description = LineWeight.GetLineWeightDescription(m_units, GetExternalValue(m_internalValue));
                GC.KeepAlive(this);
                return description; 
            }
        }

        /// <summary>
        /// Returns the line weight.</summary>
        /// <value>A valid <see cref="LineWeight.LineWeightEnum">LineWeight.LineWeightEnum</see> value.</value>
        public LineWeight.LineWeightEnum LineWeightValue
        {
            get 
            {
                // Always a named enum member, because GetExternalValue maps every unlisted raw
                // value to LineWeightByDefault.
                LineWeight.LineWeightEnum value = GetExternalValue(m_internalValue);
                GC.KeepAlive(this);
                return value; 
            }
        }
        #endregion Properties

        #region APIObject methods

        /// <summary>
        /// String representation of a <see cref="LineWeight">LineWeight's</see> value.</summary>
        /// <param name="units">Measurement units.</param>
        /// <param name="lineWeightValue">Line weight enum value.</param>
        /// <returns>Return human readable string shown in the UI.</returns>
        public static string GetLineWeightDescription(MeasurementUnits units, LineWeight.LineWeightEnum lineWeightValue)
        {
            string description;

            // Only MeasurementUnits.Imperial selects the inch text; every other units value gets
            // the millimetre text.
            switch (lineWeightValue)
            {
                case LineWeight.LineWeightEnum.LineWeightByDefault:
                    description = "Default";
                    break;
                case LineWeight.LineWeightEnum.LineWeightByLayer:
                    description = "By Layer";
                    break;
                case LineWeight.LineWeightEnum.LineWeight1:
                    // The millimetre text is the raw value divided by 100 to two places, and the
                    // inch text is that width divided by 25.4 and rounded to three places; for
                    // example 0.25 mm gives 0.0098, shown as 0.010 inch.
                    description = units == MeasurementUnits.Imperial ? "0.000 inch" : "0.00 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight2:
                    description = units == MeasurementUnits.Imperial ? "0.002 inch" : "0.05 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight3:
                    description = units == MeasurementUnits.Imperial ? "0.004 inch" : "0.09 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight4:
                    description = units == MeasurementUnits.Imperial ? "0.005 inch" : "0.13 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight5:
                    description = units == MeasurementUnits.Imperial ? "0.006 inch" : "0.15 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight6:
                    description = units == MeasurementUnits.Imperial ? "0.007 inch" : "0.18 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight7:
                    description = units == MeasurementUnits.Imperial ? "0.008 inch" : "0.20 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight8:
                    description = units == MeasurementUnits.Imperial ? "0.010 inch" : "0.25 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight9:
                    description = units == MeasurementUnits.Imperial ? "0.012 inch" : "0.30 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight10:
                    description = units == MeasurementUnits.Imperial ? "0.014 inch" : "0.35 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight11:
                    description = units == MeasurementUnits.Imperial ? "0.016 inch" : "0.40 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight12:
                    description = units == MeasurementUnits.Imperial ? "0.020 inch" : "0.50 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight13:
                    description = units == MeasurementUnits.Imperial ? "0.021 inch" : "0.53 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight14:
                    description = units == MeasurementUnits.Imperial ? "0.024 inch" : "0.60 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight15:
                    description = units == MeasurementUnits.Imperial ? "0.028 inch" : "0.70 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight16:
                    description = units == MeasurementUnits.Imperial ? "0.031 inch" : "0.80 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight17:
                    description = units == MeasurementUnits.Imperial ? "0.035 inch" : "0.90 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight18:
                    description = units == MeasurementUnits.Imperial ? "0.039 inch" : "1.00 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight19:
                    description = units == MeasurementUnits.Imperial ? "0.042 inch" : "1.06 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight20:
                    description = units == MeasurementUnits.Imperial ? "0.047 inch" : "1.20 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight21:
                    description = units == MeasurementUnits.Imperial ? "0.055 inch" : "1.40 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight22:
                    description = units == MeasurementUnits.Imperial ? "0.062 inch" : "1.58 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight23:
                    description = units == MeasurementUnits.Imperial ? "0.079 inch" : "2.00 mm";
                    break;
                case LineWeight.LineWeightEnum.LineWeight24:
                    // The widest weight: raw 211, that is 2.11 mm, and 2.11 / 25.4 = 0.0831, shown
                    // as 0.083 inch.
                    description = units == MeasurementUnits.Imperial ? "0.083 inch" : "2.11 mm";
                    break;
                default:
                    // Reached only when a number outside the enum is cast in; it returns the
                    // zero-width text, not Default. The Description property never lands here,
                    // because GetExternalValue returns only named members.
                    description = units == MeasurementUnits.Imperial ? "0.000 inch" : "0.00 mm";
                    break;
            }
            return description;
        }

        /// <summary>
        /// Stores the raw value as given without checking it; a value that is not in the table is
        /// kept and is read back as by default.
        /// </summary>
        internal LineWeight(MeasurementUnits units, int internalValue)
        {
            bool success = false;
            try
            {
                m_units = units;
                m_internalValue = internalValue;
                success = true;
            }
            finally
            {
                // Runs only if an assignment above threw, so the base releases whatever it already
                // holds.
                if (!success)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Maps an enum member to its raw native value; for the 26 named members it is the exact
        /// inverse of GetExternalValue, for example LineWeight8 gives 25 and 25 gives LineWeight8
        /// again.
        /// </summary>
        internal static int GetInternalValue(LineWeightEnum lineWeightEnum)
        {
            int lineWeightValue;

            switch (lineWeightEnum)
            {
                case LineWeightEnum.LineWeightByDefault:
                    // The two non-width weights use negative numbers, so they cannot clash with
                    // widths, which start at 0.
                    lineWeightValue = -3;
                    break;
                case LineWeightEnum.LineWeightByLayer:
                    lineWeightValue = -1;
                    break;
                case LineWeightEnum.LineWeight1:
                    // The thinnest weight is stored as 0, which GetExternalValue maps back to
                    // LineWeight1 rather than to any special weight.
                    lineWeightValue = 0;
                    break;
                case LineWeightEnum.LineWeight2:
                    lineWeightValue = 5;
                    break;
                case LineWeightEnum.LineWeight3:
                    lineWeightValue = 9;
                    break;
                case LineWeightEnum.LineWeight4:
                    lineWeightValue = 13;
                    break;
                case LineWeightEnum.LineWeight5:
                    lineWeightValue = 15;
                    break;
                case LineWeightEnum.LineWeight6:
                    lineWeightValue = 18;
                    break;
                case LineWeightEnum.LineWeight7:
                    lineWeightValue = 20;
                    break;
                case LineWeightEnum.LineWeight8:
                    lineWeightValue = 25;
                    break;
                case LineWeightEnum.LineWeight9:
                    lineWeightValue = 30;
                    break;
                case LineWeightEnum.LineWeight10:
                    lineWeightValue = 35;
                    break;
                case LineWeightEnum.LineWeight11:
                    lineWeightValue = 40;
                    break;
                case LineWeightEnum.LineWeight12:
                    lineWeightValue = 50;
                    break;
                case LineWeightEnum.LineWeight13:
                    lineWeightValue = 53;
                    break;
                case LineWeightEnum.LineWeight14:
                    lineWeightValue = 60;
                    break;
                case LineWeightEnum.LineWeight15:
                    lineWeightValue = 70;
                    break;
                case LineWeightEnum.LineWeight16:
                    lineWeightValue = 80;
                    break;
                case LineWeightEnum.LineWeight17:
                    lineWeightValue = 90;
                    break;
                case LineWeightEnum.LineWeight18:
                    lineWeightValue = 100;
                    break;
                case LineWeightEnum.LineWeight19:
                    lineWeightValue = 106;
                    break;
                case LineWeightEnum.LineWeight20:
                    lineWeightValue = 120;
                    break;
                case LineWeightEnum.LineWeight21:
                    lineWeightValue = 140;
                    break;
                case LineWeightEnum.LineWeight22:
                    lineWeightValue = 158;
                    break;
                case LineWeightEnum.LineWeight23:
                    lineWeightValue = 200;
                    break;
                case LineWeightEnum.LineWeight24:
                    lineWeightValue = 211;
                    break;
                default:
                    // A number cast from outside the enum is stored as by default (-3) rather than
                    // rejected.
                    lineWeightValue = -3;
                    break;
            }
            return lineWeightValue;
        }

        /// <summary>
        /// Maps a raw native value to the enum by exact match only; values that fall between two
        /// steps, such as 7 or 24, are not rounded to the nearest weight.
        /// </summary>
        internal static LineWeightEnum GetExternalValue(int internalValue)
        {
            LineWeightEnum lineWeightEnum;

            switch (internalValue)
            {
                case -3:
                    lineWeightEnum = LineWeightEnum.LineWeightByDefault;
                    break;
                case -1:
                    lineWeightEnum = LineWeightEnum.LineWeightByLayer;
                    break;
                case 0:
                    lineWeightEnum = LineWeightEnum.LineWeight1;
                    break;
                case 5:
                    lineWeightEnum = LineWeightEnum.LineWeight2;
                    break;
                case 9:
                    lineWeightEnum = LineWeightEnum.LineWeight3;
                    break;
                case 13:
                    lineWeightEnum = LineWeightEnum.LineWeight4;
                    break;
                case 15:
                    lineWeightEnum = LineWeightEnum.LineWeight5;
                    break;
                case 18:
                    lineWeightEnum = LineWeightEnum.LineWeight6;
                    break;
                case 20:
                    lineWeightEnum = LineWeightEnum.LineWeight7;
                    break;
                case 25:
                    lineWeightEnum = LineWeightEnum.LineWeight8;
                    break;
                case 30:
                    lineWeightEnum = LineWeightEnum.LineWeight9;
                    break;
                case 35:
                    lineWeightEnum = LineWeightEnum.LineWeight10;
                    break;
                case 40:
                    lineWeightEnum = LineWeightEnum.LineWeight11;
                    break;
                case 50:
                    lineWeightEnum = LineWeightEnum.LineWeight12;
                    break;
                case 53:
                    lineWeightEnum = LineWeightEnum.LineWeight13;
                    break;
                case 60:
                    lineWeightEnum = LineWeightEnum.LineWeight14;
                    break;
                case 70:
                    lineWeightEnum = LineWeightEnum.LineWeight15;
                    break;
                case 80:
                    lineWeightEnum = LineWeightEnum.LineWeight16;
                    break;
                case 90:
                    lineWeightEnum = LineWeightEnum.LineWeight17;
                    break;
                case 100:
                    lineWeightEnum = LineWeightEnum.LineWeight18;
                    break;
                case 106:
                    lineWeightEnum = LineWeightEnum.LineWeight19;
                    break;
                case 120:
                    lineWeightEnum = LineWeightEnum.LineWeight20;
                    break;
                case 140:
                    lineWeightEnum = LineWeightEnum.LineWeight21;
                    break;
                case 158:
                    lineWeightEnum = LineWeightEnum.LineWeight22;
                    break;
                case 200:
                    lineWeightEnum = LineWeightEnum.LineWeight23;
                    break;
                case 211:
                    lineWeightEnum = LineWeightEnum.LineWeight24;
                    break;
                default:
                    // Every other value, including -2 and anything above 211, falls back to
                    // LineWeightByDefault, so a round trip through GetInternalValue turns such a
                    // value into -3.
                    lineWeightEnum = LineWeightEnum.LineWeightByDefault;
                    break;
            }
            return lineWeightEnum;
        }
        #endregion APIObject methods
    }
}
