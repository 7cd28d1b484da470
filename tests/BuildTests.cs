/*
 * Checks values the add-in reports without loading a database. These are the application version
 * string and the line weight descriptions in metric and imperial units, including the by-layer and
 * default entries. It also checks that the two add-in exception types keep the inner exception
 * given to them and do not derive from each other.
 */
using System;
using Autodesk.Fabrication.ApplicationServices;
using Autodesk.Fabrication.LineWeights;
using Autodesk.Fabrication.Units;
using FabricationAddin.Exceptions;
using Xunit;

namespace Tests
{
    public class BuildTests
    {
        [Fact]
        public void VersionNumber()
        {
            Assert.Equal("26.02.071", Application.VersionNumber);
        }

        [Fact]
        public void LineWeightDescriptions()
        {
            // The same weight enum gives millimetre text for metric and inch text for imperial, so
            // the units argument alone picks the format.
            Assert.Equal("0.25 mm", LineWeight.GetLineWeightDescription(MeasurementUnits.Metric, LineWeight.LineWeightEnum.LineWeight8));
            Assert.Equal("0.010 inch", LineWeight.GetLineWeightDescription(MeasurementUnits.Imperial, LineWeight.LineWeightEnum.LineWeight8));
            Assert.Equal("By Layer", LineWeight.GetLineWeightDescription(MeasurementUnits.Imperial, LineWeight.LineWeightEnum.LineWeightByLayer));
            Assert.Equal("Default", LineWeight.GetLineWeightDescription(MeasurementUnits.Metric, LineWeight.LineWeightEnum.LineWeightByDefault));
        }

        [Fact]
        public void ExceptionsKeepTheirCauseAndStayApart()
        {
            var cause = new FormatException("bad");
            Exception badFormat = new FabricationAPIBadFormatException("format", cause);
            Exception duplicate = new FabricationAPIDuplicateIDException("duplicate", cause);

            Assert.Same(cause, badFormat.InnerException);
            Assert.Same(cause, duplicate.InnerException);
            // Both directions are checked, so a catch clause for one of these exceptions never
            // catches the other.
            Assert.False(badFormat is FabricationAPIDuplicateIDException);
            Assert.False(duplicate is FabricationAPIBadFormatException);
        }
    }
}
