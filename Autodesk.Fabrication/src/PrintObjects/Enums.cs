/*
 * Maps named print objects to fixed integer codes, grouped into four int-backed enums. The groups
 * are ancillary items; items, including their connector, damper, collar, airturn, splitter,
 * decoiler, stiffener, sealant, seam, support and variation fields; jobs; and parts. Every member
 * has an explicit value, so the order of declaration changes no code, while editing a number
 * changes what any stored or cast code resolves to. The four enums share one pool of numbers: 1, 2
 * and 4 are job fields, 3, 5 and 6 item fields and 21 a part field. So a bare code does not tell
 * which enum it belongs to. Custom data fields take three consecutive codes: 438 for items and 440
 * for batched data in ItemPrintObjectEnum, and 439 for jobs in JobPrintObjectEnum.
 */
namespace Autodesk.Fabrication.PrintObjects
{
    /// <summary>
    /// Defines which print objects are available within the hardware type contexts. 
    /// </summary>

    public enum AncillaryPrintObjectEnum : int
    {
        //Ancillary Item Properties

        AncillaryName = 472,
        /// <summary>
        /// Ancillary codes fall in two bands: 472 to 479 for name, type, quantity, length, cost,
        /// weight and the two times, and above 5100 for product and data-source fields. Listing
        /// order does not follow value: AncillaryType 473 comes after AncillaryDataSourceName 5307
        /// and before AncillaryQty 474.
        /// </summary>
        AncillaryProductId = 5126,
        /// <summary>
        /// The data-source type and name take adjacent codes 5306 and 5307.
        /// </summary>
        AncillaryDataSourceType = 5306,
        AncillaryDataSourceName = 5307,
        AncillaryType = 473,
        AncillaryLength = 475,
        AncillaryQty = 474,
        AncillaryWeight = 477,
        AncillaryCost = 476,
        AncillaryFabricationTime = 479,
        AncillaryInstallationTime = 478,
        /// <summary>
        /// The ancillary product fields use their own codes, 5449 to 5463, apart from the
        /// item-level product fields such as ItemProductGroup 5067. A print object chosen from one
        /// enum therefore does not read the matching field of the other context.
        /// </summary>
        AncillaryProductGroup = 5461,
        AncillaryProductInstallType = 5462,
        AncillaryProductManufacturer = 5463,
        AncillaryProductMaterial = 5452,
        AncillaryProductSize = 5453,
        AncillaryProductName = 5449,
        AncillaryProductSpecification = 5450,
        AncillaryProductDescription = 5451,
        AncillaryProductSourceDescription = 5454,
        AncillaryProductRange = 5455,
        AncillaryProductFinish = 5456,
        AncillaryProductSupplierId = 5457,          
        /// <summary>
        /// Date and status sit next to each other as 5459 and 5460.
        /// </summary>
        AncillaryProductDate = 5459,    
        AncillaryProductStatus = 5460, 
    }


    /// <summary>
    /// Defines which print objects are available within the hardware type contexts. 
    /// </summary>

    public enum ItemPrintObjectEnum : int
    {
        //Item Properties

        AnfacaArea = 5153,
        /// <summary>
        /// From here to Velocity, members are arranged alphabetically by name rather than by value,
        /// which runs from 3 (ItemDescription) up to 5447 (ItemPcfKey). A new member can be placed
        /// by name without changing any code, but its value must not already be used in this enum.
        /// If two names share one value, Enum.ToString and Enum.GetName may return either name.
        /// </summary>
        AnfacaArea123 = 5155,
        BatchedCompanyAddress = 354,
        BatchedCompanyName = 352,
        BatchedCustomerAddress = 356,
        BatchedCustomerName = 355,
        BatchedCustomerPO = 463,
        /// <summary>
        /// Batched job fields have codes of their own, apart from the job-level codes in
        /// JobPrintObjectEnum. Several sit one above their job counterpart: JobBaseNCNumber is 388
        /// and this is 389, JobDrawingNumber is 459 and BatchedJobDrawingNumber 460,
        /// CustomerPONumber is 462 and BatchedCustomerPO 463.
        /// </summary>
        BatchedJobBaseNCNumber = 389,
        BatchedJobDate = 344,
        BatchedJobDrawingNumber = 460,
        /// <summary>
        /// The two batched free fields are 350 and 351, while the job-level JobDescriptionField1
        /// and JobDescriptionField2 are 339 and 340.
        /// </summary>
        BatchedJobField1 = 350,
        BatchedJobField2 = 351,
        BatchedJobName = 357,
        BatchedJobProject = 345,
        BatchedJobReference = 353,
        /// <summary>
        /// The four batched project levels run 346 to 349, and the job-level JobProjectLevel1 to
        /// JobProjectLevel4 run 335 to 338.
        /// </summary>
        BatchedProjectLevel1 = 346,
        BatchedProjectLevel2 = 347,
        BatchedProjectLevel3 = 348,
        BatchedProjectLevel4 = 349,
        ButtonCode = 5034,
        ButtonCodeId = 5052,
        ButtonSubItemAlias = 5127,
        CadBlock = 492,
        /// <summary>
        /// The X, Y and Z components take 5168 to 5170, directly after ItemCentreOfGravity at 5167,
        /// which holds the combined value.
        /// </summary>
        CentreOfGravityX = 5168,
        CentreOfGravityY = 5169,
        CentreOfGravityZ = 5170,
        DatabaseIdCode = 5044,
        /// <summary>
        /// DIN codes form three runs: DinNo 134, DinStraightArea 135, DinFittingArea 136 and
        /// DinArea 137; the lettered dimensions from 600 to 612; and the combined fields at 698 and
        /// 699.
        /// </summary>
        DinArea = 137,
        DinCombinedFOrN = 698,
        DinCombinedLOrAng = 699,
        DinDimensionA = 600,
        DinDimensionAng = 612,
        DinDimensionB = 601,
        DinDimensionC = 602,
        DinDimensionD = 603,
        DinDimensionE = 604,
        DinDimensionF = 605,
        DinDimensionG = 606,
        DinDimensionH = 607,
        DinDimensionL = 608,
        DinDimensionM = 609,
        DinDimensionN = 610,
        DinDimensionR = 611,
        DinFittingArea = 136,
        DinNo = 134,
        DinStraightArea = 135,
        DoubleWall = 5028,
        Elevation = 5332,
        EquipmentTag = 5302,
        /// <summary>
        /// The hose bending fields occupy 5311 to 5319, but declaration by name scatters them. For
        /// example, HoseBendAngleVerticalComponent 5318 is listed first and
        /// HoseBendingInformationAngle 5311 second.
        /// </summary>
        HoseBendAngleVerticalComponent = 5318,
        HoseBendingInformationAngle = 5311,
        HoseBendingInformationExtensionIn = 5312,
        HoseBendingInformationExtensionOut = 5313,
        HoseBendingInformationTurnRadius = 5314,
        HoseBendInsideLength = 5317,
        HoseCentreToCentreLengthFromBend = 5319,
        HoseCentreToCentreLengthIntoBend = 5316,
        ItemAirturnFabricationTime = 303,
        ItemAirturns = 113,
        ItemAlias = 107,
        ItemAlternate = 5112,
        ItemArea = 43,
        ItemAreaByQty = 140,
        ItemBlankQty = 448,
        ItemBoughtOutFlag = 480,
        ItemBoughtOutSupplier = 284,
        ItemBoxNumber = 5178,
        ItemCatalogueFlag = 129,
        ItemCentreLineLength = 300,
        ItemCentreOfGravity = 5167,
        ItemCertifiedFlag = 446,
        ItemCheckedStatus = 102,
        ItemCollarQuantity = 241,
        ItemComment = 18,
        /// <summary>
        /// ItemConnector3 uses 138, outside the 500 to 502 run of the other three. Connector codes
        /// cannot be computed by adding the connector number to a base value.
        /// </summary>
        ItemConnector1 = 500,
        ItemConnector2 = 501,
        ItemConnector3 = 138,
        ItemConnector4 = 502,
        ItemConnectorFabricationTime = 301,
        ItemConnectorInstallationTime = 305,
        ItemCostCategoryName = 295,
        ItemCostingGroupName = 285,
        ItemCostingStatus = 236,
        ItemCutLength = 80,
        ItemCutLengthByQty = 141,
        ItemCutType = 40,
        ItemDescription = 3,
        ItemDigitiserScale = 5065,
        ItemDimension1 = 26,
        ItemDimension2 = 27,
        ItemDimensionList = 385,
        ItemDrawingName = 5110,
        ItemDuctAreaNoSeams = 5114,
        ItemDuctAreaWithSeams = 5115,
        ItemDuctCost = 5152,
        ItemDuctEnd1Profile = 540,
        ItemDuctEnd2Profile = 541,
        ItemDuctFacing = 433,
        ItemDuctWeight = 5147,
        /// <summary>
        /// The four end sizes are consecutive from 520 to 523, so ItemEnd1Size + (n - 1) gives end
        /// n. The two duct end profiles continue the pattern at 540 and 541.
        /// </summary>
        ItemEnd1Size = 520,
        ItemEnd2Size = 521,
        ItemEnd3Size = 522,
        ItemEnd4Size = 523,
        ItemEntryNumber = 387,
        ItemErectionTime = 77,
        ItemErectionTimeTable = 283,
        ItemErrorFlags = 103,
        ItemExtents = 5343,
        ItemExternalLinkName = 5191,
        ItemExternalLinks = 5190,
        ItemExtraOverFlag = 281,
        ItemFabricationSetTime = 5084,
        /// <summary>
        /// The per-item times are 76 for fabrication, 77 for erection and 78 for machining. The
        /// by-quantity forms are 224 for fabrication, 225 for installation and 226 for machining.
        /// </summary>
        ItemFabricationTime = 76,
        ItemFabricationTimeByQty = 224,
        ItemFabricationTimeTable = 282,
        ItemFacingFabricationTime = 332,
        ItemFallGradient = 5176,
        ItemFittingLongestSide = 420,
        ItemFittingTieRodLengths = 5445,
        ItemFittingType = 5063,
        ItemFlowRate = 5087,
        ItemFlowType = 5086,
        ItemFromCatalogueFlag = 5072,
        ItemGauge = 23,
        /// <summary>
        /// The GUID and its Base64 form take adjacent codes 5156 and 5157.
        /// </summary>
        ItemGloballyUniqueID = 5156,
        ItemGloballyUniqueIDBase64 = 5157,
        ItemHandle = 5094,
        ItemHiddenFlag = 5105,
        ItemInstallationSetTime = 5085,
        ItemInstallationTimeByQty = 225,
        ItemInsulation = 9,
        ItemInsulationArea = 179,
        ItemInsulationFabricationTime = 5033,
        ItemInsulationFacing = 330,
        ItemInsulationGauge = 177,
        ItemInsulationInstallationTime = 5032,
        ItemInsulationMaterial = 176,
        ItemInsulationMaterialAbbreviation = 178,
        ItemInsulationMaterialAndGauge = 175,
        ItemInsulationSpecification = 5171,
        ItemLifeSpan = 5186,
        ItemListIndex = 5320,
        ItemMachiningTime = 78,
        ItemMachiningTimeByQty = 226,
        ItemMaterial = 5078,
        ItemMaterialAbbreviation = 22,
        ItemMaterialGauge = 5,
        ItemMaterialSpecification = 5344,
        ItemMaterialStandard = 5137,
        ItemMaterialWeight = 257,
        ItemMaterialWeightByQty = 258,
        ItemNodeToNodeLength = 5140,
        ItemNotes = 8,
        ItemNumber = 20,
        ItemOldStatus = 5295,
        ItemOldStatusDateTime = 5296,
        ItemOldStatusUserId = 5297,
        ItemOperatingCostRate = 5185,
        ItemOrderNumber = 17,
        ItemPageNumber = 359,
        ItemPallet = 174,
        ItemPartsCount = 152,
        ItemPartsNested = 104,
        ItemPartsNestingPriority = 5075,
        ItemPartsSheared = 5003,
        ItemPatternAngle = 146,
        ItemPatternGroup = 41,
        ItemPatternLength = 145,
        ItemPatternLengthAngle = 147,
        ItemPcfKey = 5447,
        ItemPosition = 5342,
        ItemPriceListName = 238,
        ItemProductDate = 5082,
        ItemProductDescription = 5073,
        ItemProductDiscount = 5081,
        ItemProductFinish = 5301,
        ItemProductGroup = 5067,
        ItemProductInstallType = 5068,
        ItemProductListRevision = 5012,
        ItemProductMaterial = 5079,
        ItemProductName = 5070,
        ItemProductRange = 5300,
        ItemProductSize = 5080,
        ItemProductSourceDescription = 5299,
        ItemProductSpecification = 5071,
        ItemProductStatus = 5083,
        ItemProductSupplier = 5069,
        ItemProductSupplierId = 5088,
        ItemPurchasingOrderCode = 5334,
        ItemPurchasingSupplier = 5333,
        ItemQtyLength = 230,
        ItemQuantity = 29,
        ItemRoll = 5446,
        ItemScanCode = 5056,
        ItemScanCodeGuid = 5163,
        ItemScanCodeHandle = 5095,
        ItemScannedCount = 5154,
        ItemSealantFabricationTime = 5104,
        ItemSealantInstallationTime = 5144,
        ItemSeam1 = 550,
        ItemSeamFabricationTime = 5101,
        ItemSeamInstallationTime = 5102,
        ItemSectionName = 229,
        ItemSectionPageNumber = 341,
        ItemSectionRetrofitFlag = 5188,
        ItemSectionRetrofitPercentage = 5187,
        ItemSectionSiteDifficultuyFactor = 5116,
        ItemServiceAbbreviation = 5096,
        ItemServiceName = 5026,
        ItemServiceType = 5025,
        ItemSkinGauge = 5047,
        ItemSkinMaterial = 5046,
        ItemSkinMaterialAndGauge = 5045,
        ItemSourceFilename = 6,
        ItemSourceName = 5132,
        ItemSourcePath = 404,
        ItemSourceSize = 5133,
        ItemSpecification = 19,
        ItemSpecificationAbbreviation = 5146,
        ItemSplitterAncillaryFabricationTime = 5292,
        ItemSplitterAncillaryInstallationTime = 5293,
        ItemSplitterAncillaryMaterialCost = 5294,
        ItemSpoolName = 5113,
        ItemStatus = 5019,
        ItemStdFinishedLength = 163,
        ItemStdStraightLength = 143,
        ItemStdStraightQty = 142,
        ItemStiffenerFabricationTime = 302,
        ItemStiffenerInstalltionTime = 306,
        ItemStiffeners = 202,
        ItemStraightLongestSide = 161,
        ItemStraightShortestSide = 162,
        ItemStraightSmallFinishedLength = 164,
        ItemStructureFixingType = 5148,
        ItemSubAssemblyDescription = 5108,
        ItemSubAssemblyItemNumber = 5109,
        ItemSupportFabricationRate = 5055,
        ItemSupportFabricationTime = 304,
        ItemSupportInstallationRate = 5054,
        ItemSupportInstallationTime = 308,
        ItemVolume = 5074,
        ItemWeight = 30,
        ItemWeightByQty = 139,
        ItemWetWeight = 5303,
        ItemWireGauge = 5341,
        ItemZone = 5111,
        /// <summary>
        /// Luka areas run 5005 for the total, 5006 for straights, 5007 for fittings and 5008 for
        /// square-to-round.
        /// </summary>
        LukaArea = 5005,
        LukaFittingArea = 5007,
        LukaSqrRndArea = 5008,
        LukaStraightArea = 5006,
        /// <summary>
        /// ONorm codes are 700 for area, 701 for the number and 702 to 715 for the dimensions, in
        /// the same order as their names.
        /// </summary>
        ONormArea = 700,
        ONormDimA = 702,
        ONormDimA1 = 703,
        ONormDimA2 = 704,
        ONormDimB = 705,
        ONormDimB1 = 706,
        ONormDimD = 707,
        ONormDimE = 708,
        ONormDimF = 709,
        ONormDimH = 710,
        ONormDimL = 711,
        ONormDimL1 = 712,
        ONormDimL2 = 713,
        ONormDimO = 714,
        ONormDimR = 715,
        ONormNr = 701,
        OwnerInformation = 5308,
        PressureDrop = 5159,
        ProductCode = 5029,
        ProductCodeId = 5053,
        SmallStraightLength = 144,
        StraightLength = 5049,
        Velocity = 5158,

        /// <summary>
        /// After the alphabetical run, cost and rate members appear in blank-line groups that are
        /// sorted neither by name nor by value. The seam and sealant costs, 5100 and 5103,
        /// interleave with the seam and sealant time codes 5101, 5102 and 5104 listed above.
        /// </summary>
        ItemSeamCost = 5100,
        ItemSealantCost = 5103,

        /// <summary>
        /// Base, connector, support, stiffener and airturn material costs are consecutive from 262
        /// to 266. The insulation material cost sits apart at 288.
        /// </summary>
        ItemBaseMaterialCost = 262,
        ItemConnectorMaterialCost = 263,
        ItemSupportMaterialCost = 264,
        ItemStiffenerMaterialCost = 265,
        ItemAirturnMaterialCost = 266,
        ItemInsulationMaterialCost = 288,

        /// <summary>
        /// The nett manufacturing rate is 218 and its extension 223. They bracket the erection and
        /// fabrication rate and extension codes 219 to 222 declared below.
        /// </summary>
        NettItemManufactoringRate = 218,
        NettItemInsulatingRate = 493,
        NettItemManufacturingExtn = 223,

        ItemFacingMaterialCost = 331,
        ItemDuctFacingCost = 434,

        NettItemErectionRate = 219,
        NettItemErectionExtn = 221,
        NettItemFabricationRate = 220,
        NettItemFabricationExtn = 222,
        /// <summary>
        /// The nett item rate and extension are 133 and 231, while the gross forms further down are
        /// 31 and 32.
        /// </summary>
        NettItemRate = 133,
        NettItemExtn = 231,

        ItemPriceListCost = 483,

        ItemNettInsulationFacingCost = 5024,
        ItemInsulationFabricationCost = 5042,
        ItemInsulationInstallationCost = 5043,

        ItemMaterialHandlingMarkUp = 403,

        /// <summary>
        /// The supply-only codes run 232 and 233 for nett, then 234 and 235 for the gross forms
        /// declared below.
        /// </summary>
        NettItemRateSupplyOnly = 232,
        NettItemExtnSupplyOnly = 233,

        ItemConnectorFabricationCost = 5058,
        ItemConnectorInstallationCost = 5057,

        ItemConnectorRate = 5062,
        ItemSupportRate = 5061,

        ItemNettCostExcludingInsulation = 5022,
        ItemGrossInsulationFixingCost = 5023,

        ItemPriceListCostWithoutDiscount = 5151,


        ItemGrossCostExcludingInsulation = 5021,

        GrossItemRate = 31,
        GrossItemExtn = 32,

        GrossItemRateSupplyOnly = 234,
        GrossItemExtnSupplyOnly = 235,

        ItemInsulationGrossCost = 5020,

        /// <summary>
        /// The gross labour rates take 5036 to 5039. Manufacturing is 5036, fabrication 5037,
        /// installation 5038 and insulating 5039, which differs from the declaration order.
        /// </summary>
        GrossItemManufacturingRate = 5036,
        GrossItemInsulatingRate = 5039,
        GrossItemInstallationRate = 5038,
        GrossItemFabricationRate = 5037,

        /// <summary>
        /// Invoiced-to-date and outstanding cost are adjacent at 260 and 261.
        /// </summary>
        ItemCostInvoicedToDate = 260,
        ItemOutstandingCost = 261,

        /// <summary>
        /// connector properties
        /// </summary>
        ConnectorName = 33,
        /// <summary>
        /// Doc tools attach the summary above only to ConnectorName. These following connector
        /// members carry no summary of their own.
        /// </summary>
        ConnectorMaterialSlide = 5059,
        ConnectorMaterialDrive = 5060,
        ConnectorDuctWidth = 34,
        ConnectorPipeOd = 5321,
        ConnectorPipeId = 5448,
        ConnectorDuctDepth = 35,
        ConnectorEndSize = 393,
        ConnectorEffectiveSize = 5098,
        ConnectorEffectiveFlatSpan = 5131,
        ConnectorLongSideShortSide = 482,
        ConnectorProfile = 394,

        /// <summary>
        /// The two connector lengths, 36 and 37, follow duct width 34 and duct depth 35.
        /// </summary>
        ConnectorLength1 = 36,
        ConnectorLength2 = 37,

        ConnectorBolts = 98,
        ConnectorClips = 287,
        ConnectorCorners = 99,
        ConnectorLength = 100,
        ConnectorEffectiveLength = 5143,
        ConnectorProfiledFlag = 298,

        ConnectorLibrary = 101,
        ConnectorType = 116,

        ConnectorQty = 118,
        ConnectorCutQty = 117,
        ConnectorGasketName = 407,
        ConnectorGasketLength = 408,
        ConnectorBoltsName = 416,
        ConnectorClipsName = 417,
        ConnectorCornersName = 419,
        /// <summary>
        /// The oval-specific connector fields are consecutive from 5089 to 5092.
        /// </summary>
        ConnectorOvalRoundDiameter = 5089,
        ConnectorOvalEquivalentDiameter = 5090,
        ConnectorOvalizingSpacers = 5091,
        ConnectorOvalizingStroke = 5092,
        ConnectorLocation = 5099,
        /// <summary>
        /// Location is 5099 and its X, Y and Z positions are 5134 to 5136. The top and bottom Z
        /// positions sit separately at 5172 and 5173.
        /// </summary>
        ConnectorLocationXPosition = 5134,
        ConnectorLocationYPosition = 5135,
        ConnectorLocationZPosition = 5136,
        ConnectorLocationZPositionTop = 5172,
        ConnectorLocationZPositionBottom = 5173,
        
        /// <summary>
        /// Connector cost and times start a run of component cost and time codes that continues
        /// through the stiffener, support and airturn groups below.
        /// </summary>
        ConnectorCost = 267,
        ConnectorInstallationTime = 269,
        ConnectorFabricationTime = 270,

        /// <summary>
        /// damper properties
        /// </summary>
        DamperName = 379,
        /// <summary>
        /// Damper codes run from 379 to 384, but material 384, gauge 383 and size 382 are declared
        /// in reverse order.
        /// </summary>
        DamperIndexDescription = 380,
        DamperUsedFlag = 381,
        DamperMaterial = 384,
        DamperGauge = 383,
        DamperSize = 382,

        /// <summary>
        /// collar properties
        /// </summary>
        CollarName = 209,
        /// <summary>
        /// Collar codes run from 209 to 217, apart from the blank length and blank size at 239 and
        /// 240.
        /// </summary>
        CollarLibraryType = 210,
        CollarCutFlag = 211,
        CollarMajorAxis = 212,
        CollarDiameter = 213,
        CollarCutSize = 214,
        CollarCutLength = 215,
        CollarBlankLength = 239,
        CollarBlankSize = 240,
        CollarSeam = 216,
        CollarConnector = 217,

        /// <summary>
        /// Airturn properties
        /// </summary>
        AirturnName = 119,
        /// <summary>
        /// The airturn track and vane lengths are 120 and 121, and the cut lengths and quantities
        /// sit in the 309 to 315 band.
        /// </summary>
        AirturnTrackLength = 120,
        AirturnVaneLength = 121,

        AirturnTrackCutLength = 310,
        AirturnTrackCentreCutLength = 314,
        AirturnVaneCutLength = 309,

        AirturnVaneQty = 122,
        AirturnTrackQty = 311,
        AirturnTrackCentreQty = 312,
        AirturnOutsideBoltQty = 313,
        AirturnCentreBoltQty = 315,

        AirturnSet = 205,
        AirturnCost = 277,
        AirturnWeight = 278,

        AirturnFabricationTime = 279,


        /// <summary>
        /// Splitter properties
        /// </summary>
        SplitterName = 123,
        /// <summary>
        /// Splitter codes run from 123 to 128, and fixings and their quantity are 320 and 321.
        /// </summary>
        SplitterSizeList = 126,
        SplitterLength = 124,
        SplitterTotalWidth = 125,
        SplitterQty = 127,
        SplitterCutFlag = 128,
        SplitterFixings = 320,
        SplitterFixingsQty = 321,

        /// <summary>
        /// DECOILER - properties
        /// </summary>
        DecoilerCutLength = 155,
        /// <summary>
        /// The four folds and their count take 156 to 160, right after the cut length at 155.
        /// </summary>
        DecoilerFold1 = 156,
        DecoilerFold2 = 157,
        DecoilerFold3 = 158,
        DecoilerFold4 = 159,
        DecoilerFoldCount = 160,
        DecoilerType = 5066,
        DecoilerBeading = 5174,

        /// <summary>
        /// Stiffener properties
        /// </summary>
        StiffenerName = 187,
        /// <summary>
        /// Stiffener codes mostly sit from 187 to 204 and around 324 to 429. Later additions sit
        /// above 5000, such as the rod and bolt types 5179 to 5184.
        /// </summary>
        StiffenerMaterial = 5004,
        StiffenerCentralType = 188,
        StiffenerEndType = 5014,
        StiffenerSpacing = 189,
        StiffenerCentresCount = 402,
        StiffenerSmallEndWidth = 190,
        StiffenerSmallEndDepth = 191,
        StiffenerLargeEndWidth = 192,
        StiffenerLargeEndDepth = 193,
        StiffenerDuctLength = 201,
        StiffenerTieRodQty = 194,
        StiffenerCornerType = 327,
        StiffenerCornerQty = 324,
        StiffenerLongSide = 196,
        StiffenerShortSide = 197,
        StiffenerLongSideLength = 5030,
        StiffenerShortSideLength = 5031,
        StiffenerLongSideQty = 203,
        StiffenerShortSideQty = 204,
        StiffenerCutLength = 198,
        StiffenerTieRodLSLength = 426,
        StiffenerTieRodSSLength = 427,
        StiffenerLongSideRodType = 5179,
        StiffenerShortSideRodType = 5180,
        StiffenerLongSideBoltType = 5181,
        StiffenerShortSideBoltType = 5182,
        StiffenerLongSideBoltQty = 5183,
        StiffenerShortSideBoltQty = 5184,
        StiffenerTieRodLSQty = 429,
        StiffenerTieRodSSQty = 428,
        StiffenerPositionType = 5093,
        StiffenerEndIndex = 5149,
        StiffenerCentreIndex = 5150,
        StiffenerCost = 199,
        StiffenerWeight = 200,

        /// <summary>
        /// The stiffener fabrication and installation times are 271 and 272, fabrication first
        /// despite the declaration order.
        /// </summary>
        StiffenerInstallationTime = 272,
        StiffenerFabricationTime = 271,

        /// <summary>
        /// Sealant properties
        /// </summary>
        SealantDescription = 396,
        /// <summary>
        /// Sealant codes are 396 to 400, while installation time sits alone at 5145.
        /// </summary>
        SealantLength = 397,
        SealantWeight = 399,
        SealantCost = 398,
        SealantFabricationTime = 400,
        SealantInstallationTime = 5145,

        /// <summary>
        /// Seam properties
        /// </summary>
        SeamName = 466,
        /// <summary>
        /// Seam codes are consecutive from 466 to 471: name, length, cost, weight, fabrication
        /// time, installation time.
        /// </summary>
        SeamLength = 467,
        SeamWeight = 469,
        SeamCost = 468,
        SeamFabricationTime = 470,
        SeamIntallationTime = 471,

        /// <summary>
        /// Support properties
        /// </summary>
        SupportName = 243,
        SupportQty = 244,

        SupportBearer = 245,
        SupportBearerQty = 246,
        SupportBearerCutLength = 247,
        SupportBearerLength = 342,
        SupportInsert = 316,
        SupportInsertLength = 317,

        SupportRods = 248,
        SupportRodQty = 249,
        SupportRodCutLength = 250,
        SupportRodLength = 343,

        SupportClips = 251,
        SupportClipsQty = 252,

        SupportBolts = 253,
        SupportBoltsQty = 254,

        SupportFixings = 318,
        SupportFixingsQty = 319,

        /// <summary>
        /// Component cost and time codes form one sequence across groups. Connector takes 267 to
        /// 270, stiffener times 271 and 272, support cost, weight and times 273 to 276, and airturn
        /// cost, weight and fabrication time 277 to 279.
        /// </summary>
        SupportCost = 273,
        SupportWeight = 274,
        SupportFabricationTime = 275,

        SupportInstallationTime = 276,


        /// <summary>
        /// Variation properties
        /// </summary>
        ItemVariationName = 292,
        /// <summary>
        /// Variation codes occupy 289 to 294, and the quantity or length field sits apart at 406.
        /// </summary>
        ItemVariationDate = 293,
        ItemVariationType = 291,
        ItemVariationAddRate = 289,
        ItemVariationOmitRate = 290,
        ItemVariationIndex = 294,
        ItemVariationQtyLength = 406,

        //Custom Data Fields
        
        ItemCustomDataField = 438,

        /// <summary>
        /// The batched custom data field is 440, two above ItemCustomDataField 438, with the
        /// job-level field taking 439.
        /// </summary>
        BatchedCustomDataField = 440
    }


    /// <summary>
    /// Defines which print objects are available within the hardware type contexts. 
    /// </summary>

    public enum JobPrintObjectEnum : int
    {        
        //Job Properties
        CompanyAddress = 14,
        /// <summary>
        /// Job members are arranged alphabetically by name, with the custom data field last. An int
        /// cast to JobPrintObjectEnum succeeds for any value, so Enum.IsDefined is the way to tell
        /// whether a code names a job field.
        /// </summary>
        CurrentUserDescription = 405,
        CustomerName = 15,
        CustomerPONumber = 462,
        JobBaseNCNumber = 388,
        JobCompany = 4,
        JobCreationUser = 449,
        JobDate = 1,
        JobDescription = 455,
        JobDescriptionField1 = 339,
        JobDescriptionField2 = 340,
        JobDrawingNumber = 459,
        JobFabricationLabourRate = 5040,
        JobFileName = 59,
        JobInstallationLabourRate = 5041,
        JobProject = 2,
        JobProjectInformation = 5011,
        JobProjectLevel1 = 335,
        JobProjectLevel2 = 336,
        JobProjectLevel3 = 337,
        JobProjectLevel4 = 338,
        JobProjectNotes = 453,
        JobReference = 13,
        JobRequiredByDate = 450,
        JobRequiredByTime = 457,
        JobSpecialTagInformation = 456,
        /// <summary>
        /// The system date and time are 83 and 237, far apart despite being paired by name.
        /// </summary>
        SystemDate = 83,
        SystemTime = 237,

        /// <summary>
        /// 439 lies between ItemCustomDataField 438 and BatchedCustomDataField 440 in
        /// ItemPrintObjectEnum.
        /// </summary>
        JobCustomDataField = 439
     }

    /// <summary>
    /// Defines which print objects are available within the hardware type contexts. 
    /// </summary>

    public enum PartPrintObjectEnum : int
    {
        //Part Properties

        CombinedItemNo_PartNo_Devs = 917,
        /// <summary>
        /// Part-level codes are spread from 21 (PartNoInItem) to 5464 (PartUserDefinedField).
        /// Development fields share the 902 to 918 band with CombinedItemNo_PartNo_Devs 917 and
        /// DevelopmentRotaryDiameter 915.
        /// </summary>
        DevelopmentBlankSize = 430,
        DevelopmentFillerPartFlag = 5331,
        DevelopmentHeight = 431,
        DevelopmentPartIndex = 5189,
        DevelopmentRotaryDiameter = 915,
        DevelopmentWidth = 432,
        PartBendingInformation = 360,
        PartDevelopmentName = 114,
        PartInsulationFlag = 186,
        PartMaterialAbrv = 182,
        PartMaterialDenity = 255,
        PartMaterialGauge = 183,
        PartMaterialStandard = 5138,
        PartNameIndex = 5177,
        PartNoInItem = 21,
        PartQty = 208,
        PartSkinFlag = 5048,
        PartUserDefinedField = 5464,
        /// <summary>
        /// The development block below is ordered by neither name nor value. For example, gauge 909
        /// precedes material 910 and weight 907.
        /// </summary>
        DevelopmentMaterialGauge = 909,
        DevelopmentMaterial = 910,
        DevelopmentWeight = 907,
        DevelopmentArea = 902,
        DevelopmentBaseQty = 903,
        DevelopmentNestedQty = 904,
        DevelopmentGauge = 911,
        DevelopmentInsulationFlag = 908,
        DevelopmentDefaultSheetSize = 913,
        DevelopmentExportFilename = 912,
        /// <summary>
        /// Development bending information at 918 has its own code, apart from
        /// PartBendingInformation at 360.
        /// </summary>
        DevelopmentPartBendingInformation = 918,
    }
}
