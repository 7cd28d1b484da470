namespace Autodesk.Fabrication.Units
{
    /// <summary>
    /// Specifies the measurement units
    /// </summary>
    public enum MeasurementUnits
    {
        /// <summary>
        /// Metric is zero, so default(MeasurementUnits) is Metric.
        /// </summary>
        Metric = 0x00000000,        // milimeter and angular degrees
        Imperial = 0x00000001,      // imperial and angular degrees
    }

    /// <summary>
    /// Specifies the time displaying unit.
    /// </summary>
    public enum TimeUnits
    {
        /// <summary>
        /// Every value shares the 0x00020000 base, and the unit is held in the second byte: 0x00
        /// seconds, 0x01 minutes, 0x02 hours. The default of 0 is not a named unit.
        /// </summary>
        Seconds = 0x00020000,
        Minutes = 0x00020100,
        Hours = 0x00020200
    }
}
