using System;
using System.Linq;

namespace Autodesk.Fabrication.DB
{
    /// <summary>
    /// Specifies an action that should be performed for job status changes.
    /// </summary>
    public enum JobStatusAction
    {
        Nothing,
        Copy,
        Move
    }

    /// <summary>
    /// Specifies the materials usage
    /// </summary>
    public enum MaterialUsage
    {
        Main,
        Insulation,
        Ductboard
    }

    /// <summary>
    /// Defines the how an item cost should be calculated from a break point table.
    /// </summary>
    public enum BreakPointCostedBy
    {
        ByLength,
        ByQuantity
    }

    /// <summary>
    /// Defines how items are compared to one another using a break point table.
    /// </summary>
    public enum BreakPointCompareBy
    {
        /// <summary>
        /// Zero is Equal, so an unset or default BreakPointCompareBy compares by exact match, not
        /// by less-than-or-equal.
        /// </summary>
        LessThanEqualTo = 1,
        Equal = 0
    }

    /// <summary>
    /// States whether the prices should be specified as cost values or percentages.
    /// </summary>
    public enum DiscountType
    {
        /// <summary>
        /// PercentageDecrease is zero and so is the default value. Multiply sits between the two
        /// percentage modes, so the numeric order does not mean "decrease, then increase".
        /// </summary>
        PercentageDecrease = 0,
        Multiply = 1, 
        PercentageIncrease = 2,
        
    }

    /// <summary>
    /// Identifies the type of a table in the UI.
    /// </summary>
    public enum TableType
    {
        /// <summary>
        /// BreakPoint is zero and so is the default TableType.
        /// </summary>
        BreakPoint = 0,
        ProductId = 1
    }



    /// <summary>
    /// Defines the types of break points available. 
    /// </summary>
    
    public enum PriceListBreakPointType
    {
        /// <summary>
        /// No active break points.
        /// </summary>
        
        None = 0,
        
        /// <summary>
        /// The break point applied to a single axial length.
        /// </summary>
        
        Dim1 = 1,
        
        /// <summary>
        /// The break point applied to the sum of two axial lengths.
        /// </summary>
        
        Dim2 = 2,
        
        /// <summary>
        /// The break point applied to the sum of three axial lengths.
        /// </summary>
        
        Dim3 = 3,
        
        /// <summary>
        /// The break point applied to the area of a ductwork part.
        /// </summary>
        
        Area = 4,
        
        /// <summary>
        /// The break point applied to the weight of an item.
        /// </summary>
        
        Weight = 5,
        
        /// <summary>
        /// The break point applied to the average gauge of a ductwork part.
        /// </summary>
        
        Gauge = 6,
        
        /// <summary>
        /// The break point related to the width (or radius) of the first duct end, as defined by the product ID.
        /// </summary>
        
        DuctEnd1WidthOrDiameter = 7,
        
        /// <summary>
        /// The break point related to the depth of the first duct end, as defined by the product ID.
        /// </summary>
        
        DuctEnd1Depth = 8,
        
        /// <summary>
        /// The break point related to the width (or radius) of the second duct end, as defined by the product ID.
        /// </summary>
        
        DuctEnd2WidthOrDiameter = 9,
        
        /// <summary>
        /// The break point related to the depth of the second duct end, as defined by the product ID.
        /// </summary>
        
        DuctEnd2Depth = 10,
        
        /// <summary>
        /// The break point related to the width (or radius) of the third duct end, as defined by the product ID.
        /// </summary>
        
        DuctEnd3WidthOrDiameter = 11,
        
        /// <summary>
        /// The break point related to the depth of the third duct end, as defined by the product ID.
        /// </summary>
        
        DuctEnd3Depth = 12,
        
        /// <summary>
        /// The break point related to the long side of the duct, as defined by the product ID.
        /// </summary>
        
        LongSide = 13,
        
        /// <summary>
        /// The break point related to the short side of the duct, as defined by the product ID.
        /// </summary>
        
        ShortSide = 14,

        /// <summary>
        /// The break point related to the half periphery
        /// </summary>
        
        HalfPeriphery = 15,

        /// <summary>
        /// The break point related to the diagonal of the ONorm style fittings
        /// </summary>
        
        PeripheryDiagonal = 16,
        
        /// <summary>
        /// The break point related to the inline length of a fitting part.
        /// </summary>
        
        CentreLineLength = 17,
        
        /// <summary>
        /// The break point related to the angle between the patterns in a ductwork part or an ONorm fitting.
        /// </summary>
        
        PatternAngle = 18,

        /// <summary>
        /// The break point related to the full periphery
        /// </summary>

        FullPeriphery = 19,

        /// <summary>
        /// The break point related to the wire gauge
        /// </summary>
        
        WireGauge = 20,

        /// <summary>
        /// The break point related to the insulation gauge
        /// </summary>

        InsulationGauge = 21,
    }

    /// <summary>
    /// Status of a product entry.
    /// </summary>
    public enum ProductEntryStatus
    {
        ///<summary>Setting status to active will enable a product entry</summary>
        Active = 0,
        
        ///<summary>Setting status to discontinued will mean it can not be used as if inactive or in 
        ///an unnamed table</summary>
        Discontinued = 1, 
        
        ///<summary>Used to exclude some products from being used in some tables</summary>
        PriceOnApplication = 2 
        
    }

    /// <summary>
    /// Defines the types of break points available. 
    /// </summary>
    
    public enum TimesTableBreakPointType
    {
        /// <summary>
        /// These values do not line up with PriceListBreakPointType. For example, Weight is 5 there
        /// and 7 here, and Area is 4 there and 10 here. Casting one enum to the other by its
        /// integer picks the wrong break point, so map between them by name. Values 8 and 9 are
        /// unused here.
        /// </summary>
        None = 0,
        CentreLineLength = 1,
        LongSide = 2,
        ShortSide = 3,
        HalfPeriphery = 4,
        PeripheryDiagonal = 5,
        PatternAngle = 6,
        Weight = 7,
        /// <summary>
        /// The numbering jumps from 7 to 10, so 8 and 9 have no name in this enum.
        /// </summary>
        Area = 10,
        Dim1 = 11,
        Dim2 = 12,
        DuctEnd1WidthOrDiameter = 13,
        DuctEnd1Depth = 14,
        DuctEnd2WidthOrDiameter = 15,
        DuctEnd2Depth = 16,
        DuctEnd3WidthOrDiameter = 17,
        DuctEnd3Depth = 18,
        FullPeriphery = 19,
        /// <summary>
        /// Density and NumberOfParts have no PriceListBreakPointType counterpart.
        /// </summary>
        Density = 20,
        Gauge = 21,
        WireGauge = 22,
        DuctEnd1Periphery = 23,
        DuctEnd2Periphery = 24,
        DuctEnd3Periphery = 25,
        InsulationGauge = 26,
        NumberOfParts = 27,
    }

    /// <summary>
    /// Defines a specification used in sizing or sizing plus displaying duct work.
    /// </summary>
    
    public enum SpecificationType
    {
        /// <summary>
        /// Value used when a specification type can not be determined.
        /// </summary>
        Invalid = -1,
        
        
        /// <summary>
        /// The standard sizing specification
        /// </summary>
        Standard = 0,
        

        /// <summary>
        /// The splitter sizing specification
        /// </summary>
        Splitter = 1,
        

        /// <summary>
        /// The NSC sizing specification
        /// </summary>
        NSC = 2,
                
        /// <summary>
        /// The item rate sizing specification
        /// </summary>
        ItemRate = 3,
        

        /// <summary>
        /// The effective diameter sizing specification
        /// </summary>
        EffectiveDiameter = 4,
        

        /// <summary>
        /// The stiffener width sizing specification
        /// </summary>
        SiffenerWidth = 5,
        

        /// <summary>
        /// The connector draw sizing specification
        /// </summary>
        ConnectorDraw = 6,
        
                       
        /// <summary>
        /// The connector draw diameter adjust specification
        /// </summary>
        DiameterAdjust = 7,
        

        /// <summary>
        /// The hanger display specification
        /// </summary>
        Hanger = 8,

        /// <summary>
        /// The insulation display specification
        /// </summary>
        Insulation = 9,
        

        /// <summary>
        /// The stiffener depth specification
        /// </summary>
        StiffenerDepth = 10,
        

        /// <summary>
        /// The stiffener Long Side width specification
        /// </summary>
        SiffenerLS = 11
    }

    /// <summary>
    /// Defines which product type that a specification is valid for.
    /// </summary>
    
    public enum SpecificationValidForType
    {
        /// <summary>
        /// 255 is not FittingsOnly | StraightsOnly, which is 3. A bitwise test such as (value &amp;
        /// FittingsOnly) is true for AllTypes, but AllTypes does not equal the union of the other
        /// two. The default of 0 has no name.
        /// </summary>
        AllTypes = 255,
        /// <summary>
        /// Specification is only valid for duct fittings
        /// </summary>
        FittingsOnly = 1,

        /// <summary>
        /// Specification is only valid for duct straights
        /// </summary>
        StraightsOnly = 2,
    }

    /// <summary>
    /// Defines the stiffener type
    /// </summary>
    public enum StiffenerType
    {
        /// <summary>
        /// Both is 3, which equals Internal | External. A bitwise test on Internal or External is
        /// therefore also true for Both.
        /// </summary>
        None = 0,
        Internal = 1,
        External = 2,
        Both = 3,
        
    }

    /// <summary>
    /// specifies the type of custom data field type
    /// </summary>
    public enum CustomDataType
    {
        /// <summary>
        /// Numbering starts at 1, so default(CustomDataType) is 0 and has no named member.
        /// </summary>
        String = 1,
        Integer = 2,
        Double = 3
    }

    /// <summary>
    /// Specifies the add mode of custom data fields
    /// </summary>
    public enum CustomDataAddMode
    {
        /// <summary>
        /// Always is zero and is the default add mode.
        /// </summary>
        Always = 0,
        User = 1
    }

    /// <summary>
    /// Specifies the domain that the connector is to be exported to
    /// </summary>
    public enum ConnectorDomainType
    {
        /// <summary>
        /// The value 2 is unused. Pipework is 3, not 2, so code that counts members or iterates by
        /// index must not assume the values are contiguous.
        /// </summary>
        NotSet = 0,
        HVAC = 1,
        Pipework = 3,
        ElectricalContainment = 4
    }

    /// <summary>
    /// Specifies the Damper Control type
    /// </summary>
    public enum DamperControlType
    {
        /// <summary>
        /// None is zero, so a default DamperControlType means no control.
        /// </summary>
        None = 0,
        Plain = 1,
        Mechanical = 2,
        Circle = 3,
        Handle = 4,
        PushPull = 5,
        Simple = 6
    }

    /// <summary>
    /// Specifies the allowed values of the Gender that the connector is to be exported
    /// </summary>
    public enum ConnectorSexType
    {
        /// <summary>
        /// Male is zero, so an unset ConnectorSexType reads as Male rather than None. None is 2.
        /// </summary>
        Male = 0,
        Female = 1,
        None = 2
    }

    

    /// <summary>
    /// Specifies the material's type for FPD export
    /// </summary>
    public enum MaterialType
    {
        /// <summary>
        /// Undefined is 999, not 0. A default MaterialType is therefore 0, which has no name and is
        /// not Undefined.
        /// </summary>
        Undefined = 999,
        Ductwork = 1,
        Pipework = 2,
        ElectricalContainment = 3
    }

    /// <summary>
    /// Specifies the type of insulation specification library.
    /// </summary>    
    public enum InsulationSpecificationLibraryType
    {
        /// <summary>
        /// Each value is a distinct bit, so values can be combined with bitwise OR. The enum has no
        /// [Flags] attribute, so ToString on a combination prints a number. The value 0x010
        /// (Standard in SpecificationLibraryType) is absent here.
        /// </summary>
        Rectangular = 0x002,
        Round = 0x004,
        FlatOval = 0x008,               
        Pipework = 0x100,
        Electrical = 0x200
    }
    /// <summary>
    /// Specifies the type of insulation specification table.
    /// </summary>
    public enum InsulationSpecificationTableType
    {
        /// <summary>
        /// Bit 0 marks the long-side/short-side form, matching the low bit of
        /// SpecificationTableType.
        /// </summary>
        SingleDimension = 0x00,
        LongSideShortSide = 0x01
    }

    /// <summary>
    /// Specifies the library type that the table should be associated with.
    /// </summary>
    
    public enum SpecificationLibraryType
    {
        /// <summary>
        /// These are the same bit values as InsulationSpecificationLibraryType plus Standard
        /// (0x010). Casting between the two only keeps its meaning for shared members.
        /// </summary>
        Rectangular = 0x002,
        Round = 0x004,
        FlatOval = 0x008,
        Standard = 0x010,
        
        Pipework = 0x100,
        Electrical = 0x200,
    }
    /// <summary>
    /// Specifies the type of specification table.
    /// </summary>    
    public enum SpecificationTableType
    {
        /// <summary>
        /// Bit 0 selects long-side/short-side, and bit 1 adds length. So 0x03 is exactly
        /// LongSideShortSide | SingleDimensionPlusLength.
        /// </summary>
        SingleDimension = 0x00,
        LongSideShortSide = 0x01,
        SingleDimensionPlusLength = 0x02,
        LongSideShortSidePlusLength = 0x03,
    }
    /// <summary>
    /// Specifies the library type that the connector belongs to.
    /// </summary>
    
    public enum ConnectorLibraryType
    {
        /// <summary>
        /// Numbering starts at 1, so the default of 0 has no name.
        /// </summary>
        Rectangular = 1,
        Round = 2,
        Oval = 3
    }
}
