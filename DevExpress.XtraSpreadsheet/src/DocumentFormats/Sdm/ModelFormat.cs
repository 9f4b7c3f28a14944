/*
 * Holds the codes of a binary spreadsheet model format as compile-time constants in one static
 * class that has no methods and no state. The codes fall into separate groups: paired section
 * signatures and versions, a short group for conditional formats, one-byte kind codes for cell
 * values, colours, drawing effects, colour transforms, text, bullets, charts, paths and
 * notification contexts, int object markers with -1 for EndOfObjects, and int history item codes.
 * The same number appears in several groups, so 0 is at once BlankValue, ColorEmpty, CategoryAxis,
 * UnknownObject and CompositeHistoryItem, and a code has meaning only inside the group it is read
 * as. Because they are const, C# copies each value into the calling code at compile time, so code
 * built against an older copy keeps the old numbers until it is rebuilt.
 */
using DevExpress.XtraSpreadsheet.Model;
using System;
using System.IO.Compression;

namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm {
  /// <summary>
  /// Fixed codes of the binary model format. Every value here is written into saved data, so
  /// changing one makes earlier data read as something else. Add new codes with unused values and
  /// leave existing ones as they are.
  /// </summary>
  public static class ModelFormat {
    /// <summary>
    /// Section signatures and versions come in pairs, and each section has its own version number.
    /// A reader can compare both before it reads a section's body.
    /// </summary>
    public const string Signature = "SpreadsheetDocumentModel";
    /// <summary>
    /// Version is the partner of Signature, the top-level name. Every version here is 1. Each is
    /// its own constant, so raising one section's number leaves the other pairs and the top-level
    /// pair unchanged.
    /// </summary>
    public const int Version = 1;
    /// <summary>
    /// Section names are plain strings that differ only in spelling and length. A check must match
    /// the whole name, case included, because some names begin with the same letters, as the
    /// History pair below shows.
    /// </summary>
    public const string DocumentCacheSignature = "DocumentCache";
    public const int DocumentCacheVersion = 1;
    public const string DrawingCacheSignature = "DrawingCache";
    public const int DrawingCacheVersion = 1;
    public const string PivotCacheSignature = "PivotCache";
    public const int PivotCacheVersion = 1;
    public const string SlicerCacheSignature = "SlicerCache";
    public const int SlicerCacheVersion = 1;
    public const string StyleSheetSignature = "StyleSheet";
    public const int StyleSheetVersion = 1;
    public const string SharedStringsSignature = "SharedStrings";
    public const int SharedStringsVersion = 1;
    public const string WorkbookGlobalsSignature = "WorkbookGlobals";
    public const int WorkbookGlobalsVersion = 1;
    /// <summary>
    /// Worksheet and Chartsheet have separate names and separate versions, so the format of one
    /// sheet kind can move to a new version while the other stays at 1.
    /// </summary>
    public const string WorksheetSignature = "Worksheet";
    public const int WorksheetVersion = 1;
    public const string ChartsheetSignature = "Chartsheet";
    public const int ChartsheetVersion = 1;
    public const string DocumentPropertiesSignature = "DocumentProperties";
    public const int DocumentPropertiesVersion = 1;
    public const string VbaProjectSignature = "VbaProject";
    public const int VbaProjectVersion = 1;
    /// <summary>
    /// CustomXmlParts, CustomUI and CustomData all begin with the six letters of "Custom" and first
    /// differ at the seventh character: X, U and D.
    /// </summary>
    public const string CustomXmlPartsSignature = "CustomXmlParts";
    public const int CustomXmlPartsVersion = 1;
    public const string CustomUISignature = "CustomUI";
    public const int CustomUIVersion = 1;
    public const string CustomDataSignature = "CustomData";
    public const int CustomDataVersion = 1;
    public const string DataModelSignature = "DataModel";
    public const int DataModelVersion = 1;
    /// <summary>
    /// "History" is exactly the first seven characters of "HistoryObjects". A test that only checks
    /// whether a name starts with a signature would accept HistoryObjects where History is
    /// expected, so whole strings must be compared.
    /// </summary>
    public const string HistorySignature = "History";
    public const int HistoryVersion = 1;
    public const string CalculationChainSignature = "CalculationChain";
    public const int CalculationChainVersion = 1;
    public const string DependenciesTreeSignature = "DependenciesTree";
    public const int DependenciesTreeVersion = 1;
    public const string HistoryObjectsSignature = "HistoryObjects";
    public const int HistoryObjectsVersion = 1;

    // Conditional Format
    public const short ConditionalFormatInfo = 1;
    /// <summary>
    /// These three codes are 16-bit shorts, unlike the byte groups below, and they start at 1
    /// rather than 0. A zero short therefore matches none of them, and a new conditional format
    /// kind takes 4.
    /// </summary>
    public const short DataBarInfo = 2;
    public const short IconSetInfo = 3;

    /// <summary>
    /// Cell value kinds, stored as one byte, run from 0 to 5 with no gaps. Blank is 0, which is
    /// also the default value of a byte field.
    /// </summary>
    public const byte BlankValue = 0;
    public const byte NumericValue = 1;
    public const byte SharedStringValue = 2;
    public const byte InlineTextValue = 3;
    public const byte BoolValue = 4;
    /// <summary>
    /// ErrorValue, 5, is the highest cell value kind. Any byte from 6 to 255 matches none of the
    /// six listed kinds, and a new kind should take 6 to keep the run free of gaps.
    /// </summary>
    public const byte ErrorValue = 5;

    /// <summary>
    /// Colour kinds run from 0 to 3. ColorEmpty is 0, so a zero-filled byte reads back as "no
    /// colour" rather than as a real colour kind.
    /// </summary>
    public const byte ColorEmpty = 0;
    /// <summary>
    /// The three real colour kinds are 1, 2 and 3, in the order known, named, RGB. The next free
    /// colour kind is 4.
    /// </summary>
    public const byte ColorKnown = 1;
    public const byte ColorNamed = 2;
    public const byte ColorRgb = 3;

    // DRAWING EFFECTS
    public const byte AlphaCeilingEffect = 0;
    /// <summary>
    /// Effect codes run from 0 to 29 with no gaps, 30 kinds in one byte, so a new kind takes 30.
    /// They are neither alphabetical nor grouped by prefix: the Alpha kinds are at 0, 1 and 24 to
    /// 29. Find a code by its value, not by its neighbours.
    /// </summary>
    public const byte AlphaFloorEffect = 1;
    public const byte GrayScaleEffect = 2;
    public const byte TransformEffect = 3;
    public const byte TintEffect = 4;
    public const byte SolidColorReplacementEffect = 5;
    public const byte SoftEdgeEffect = 6;
    public const byte RelativeOffsetEffect = 7;
    public const byte ReflectionEffect = 8;
    public const byte PresetShadowEffect = 9;
    public const byte OuterShadowEffect = 10;
    public const byte LuminanceEffect = 11;
    public const byte InnerShadowEffect = 12;
    public const byte HSLEffect = 13;
    public const byte GlowEffect = 14;
    public const byte FillOverlayEffect = 15;
    public const byte FillEffect = 16;
    /// <summary>
    /// Effect, 17, has no qualifier in its name. It is still a kind of its own, separate from every
    /// other code in the group, ContainerEffect at 19 included.
    /// </summary>
    public const byte Effect = 17;
    public const byte DuotoneEffect = 18;
    public const byte ContainerEffect = 19;
    public const byte ColorChangeEffect = 20;
    public const byte BlurEffect = 21;
    public const byte BlendEffect = 22;
    public const byte BiLevelEffect = 23;
    public const byte AlphaReplaceEffect = 24;
    public const byte AlphaOutsetEffect = 25;
    public const byte AlphaModulateFixedEffect = 26;
    public const byte AlphaModulateEffect = 27;
    public const byte AlphaInverseEffect = 28;
    public const byte AlphaBiLevelEffect = 29;

    // DRAWING COLOR TRANSFORMS
    public const byte TintColorTransform = 0;
    /// <summary>
    /// Transforms run from 0 to 27. From Alpha onward most come in triples of plain, Offset and
    /// Modulation: Alpha 5, 6, 7; Hue 8, 9, 10; Luminance 11, 12, 13; Saturation 14, 15, 16; Red
    /// 17, 18, 19; Green 20, 21, 22; Blue 23, 24, 25. Within a triple, Offset is the plain code
    /// plus 1 and Modulation is the plain code plus 2.
    /// </summary>
    public const byte ShadeColorTransform = 1;
    public const byte ComplementColorTransform = 2;
    public const byte InverseColorTransform = 3;
    public const byte GrayscaleColorTransform = 4;
    public const byte AlphaColorTransform = 5;
    public const byte AlphaOffsetColorTransform = 6;
    public const byte AlphaModulationColorTransform = 7;
    public const byte HueColorTransform = 8;
    public const byte HueOffsetColorTransform = 9;
    public const byte HueModulationColorTransform = 10;
    public const byte LuminanceColorTransform = 11;
    public const byte LuminanceOffsetColorTransform = 12;
    public const byte LuminanceModulationColorTransform = 13;
    public const byte SaturationColorTransform = 14;
    public const byte SaturationOffsetColorTransform = 15;
    public const byte SaturationModulationColorTransform = 16;
    public const byte RedColorTransform = 17;
    public const byte RedOffsetColorTransform = 18;
    public const byte RedModulationColorTransform = 19;
    public const byte GreenColorTransform = 20;
    public const byte GreenOffsetColorTransform = 21;
    public const byte GreenModulationColorTransform = 22;
    public const byte BlueColorTransform = 23;
    public const byte BlueOffsetColorTransform = 24;
    public const byte BlueModulationColorTransform = 25;
    /// <summary>
    /// Gamma and InverseGamma, 26 and 27, end the group outside the triples. A new transform takes
    /// 28, which would break the triple pattern unless new codes are added three at a time.
    /// </summary>
    public const byte GammaColorTransform = 26;
    public const byte InverseGammaColorTransform = 27;

    // TEXT TYPES
    public const byte DrawingTextRun = 0;
    /// <summary>
    /// There are three text piece kinds: run 0, field 1 and line break 2. These values overlap the
    /// bullet, axis and path codes, so the group has to be known from where the byte sits.
    /// </summary>
    public const byte DrawingTextField = 1;
    public const byte DrawingTextLineBreak = 2;

    // TEXT BULLET TYPES
    public const byte BulletSizePoints = 0;
    /// <summary>
    /// Bullet codes run from 0 to 10 without gaps, so a new kind takes 11. BulletNoBullets is the
    /// highest value, not 0, so a zero byte in this position reads as BulletSizePoints.
    /// </summary>
    public const byte BulletSizePercentage = 1;
    public const byte BulletTextFont = 2;
    public const byte BulletColor = 3;
    public const byte BulletBlip = 4;
    public const byte BulletCharacter = 5;
    public const byte BulletAutoNumbered = 6;
    public const byte BulletColorFollowText = 7;
    public const byte BulletSizeFollowText = 8;
    public const byte BulletTypefaceFollowText = 9;
    public const byte BulletNoBullets = 10;

    // CHART AXIS TYPES
    public const byte CategoryAxis = 0;
    /// <summary>
    /// There are four axis kinds, 0 to 3. CategoryAxis is 0, so a zero byte in this position reads
    /// as a category axis. SeriesAxis is the last, so the next free kind is 4.
    /// </summary>
    public const byte ValueAxis = 1;
    public const byte DateAxis = 2;
    public const byte SeriesAxis = 3;

    // CHART DATA REFERECENCE TYPES
    public const byte AutomaticDataReference = 0;
    /// <summary>
    /// There are two data reference kinds: 0 is Automatic and 1 is Regular. A new kind takes 2.
    /// </summary>
    public const byte RegularDataReference = 1;

    // SHAPE GUIDE TYPES
    public const byte PathArc = 0;
    /// <summary>
    /// Path codes 0 to 5 are in alphabetical order of their suffix, Arc through QuadraticBezier. A
    /// new code must still take 6 even if that breaks the alphabetical order, because moving
    /// existing values would change what they mean.
    /// </summary>
    public const byte PathClose = 1;
    public const byte PathCubicBezier = 2;
    public const byte PathLine = 3;
    public const byte PathMove = 4;
    public const byte PathQuadraticBezier = 5;

    // SHARED FORMULA NOTIFICATION CONTEXT TYPES
    public const byte InsertRangeNotificationContext = 0;
    /// <summary>
    /// There are four context kinds, 0 to 3. The two range kinds come first, then the two
    /// defined-name kinds, and the next free value is 4.
    /// </summary>
    public const byte RemoveRangeNotificationContext = 1;
    public const byte DefinedNameRemovedNotificationContext = 2;
    public const byte DefinedNamesClearedNotificationContext = 3;

    // Markers
    public const int EndOfObjects = -1;
    /// <summary>
    /// EndOfObjects is -1, below every object kind here, so it differs from every one of them.
    /// UnknownObject takes 0, and a zero int in this position therefore reads as an unknown object,
    /// not as a cell.
    /// </summary>
    public const int UnknownObject = 0;
    /// <summary>
    /// Object kinds run from 1 (Cell) to 76 (SlicerCacheItem) with no gaps, so a new kind takes 77.
    /// These int codes share numbers with the history codes below: Cell and
    /// DrawingBlipEmbeddedChangeHistoryItem are both 1.
    /// </summary>
    public const int Cell = 1;
    public const int Row = 2;
    public const int Column = 3;
    public const int TableColumn = 4;
    public const int Table = 5;
    public const int TableStyle = 6;
    public const int Hyperlink = 7;
    public const int Comment = 8;
    public const int CommentRun = 9;
    public const int DataValidation = 10;
    public const int IgnoredError = 11;
    public const int ConditionalFormatting = 12;
    public const int Scenario = 13;
    public const int InputCell = 14;
    public const int SparklineGroup = 15;
    public const int Sparkline = 16;
    public const int HFPicture = 17;
    public const int CellRange = 18;
    public const int FloatingObject = 19;
    public const int ChartAxis = 20;
    public const int LegendEntry = 21;
    public const int ChartView = 22;
    public const int ChartSeries = 23;
    public const int DataLabel = 24;
    public const int DataPoint = 25;
    public const int ErrorBars = 26;
    public const int Trendline = 27;
    public const int BandFormat = 28;
    public const int ShapeProperties = 29;
    public const int TextParagraph = 30;
    public const int TextRun = 31;
    public const int DrawingGradientStop = 32;
    public const int AdjustablePoint = 33;
    public const int ShapeConnection = 34;
    public const int ShapePath = 35;
    public const int ShapeGuide = 36;
    public const int SharedFormula = 37;
    public const int ExternalLink = 38;
    public const int AutoFilterColumn = 39;
    public const int SortCondition = 40;
    public const int CustomFilter = 41;
    public const int PivotTable = 42;
    public const int PivotField = 43;
    public const int PivotCacheRecordValue = 44;
    /// <summary>
    /// PivotCache (45) and SlicerCache (75) share their names with section signatures, but they are
    /// int object codes while the section names are strings. The two sets are kept in separate
    /// constants and do not mix.
    /// </summary>
    public const int PivotCache = 45;
    public const int ChartDataReference = 46;
    public const int DrawingFill = 47;
    public const int OfficeImage = 48;
    public const int PivotCacheField = 49;
    public const int PivotDataField = 50;
    public const int PivotItem = 51;
    public const int PivotFilter = 52;
    public const int PivotAreaReference = 53;
    public const int PivotFormat = 54;
    public const int PivotConditionalFormat = 55;
    public const int PivotArea = 56;
    public const int PivotChartFormat = 57;
    public const int PivotHierarchy = 58;
    public const int MemberProperty = 59;
    public const int ChartPivotFormat = 60;
    public const int PivotFieldReference = 61;
    public const int PivotPageField = 62;
    public const int PivotCacheCalculatedItem = 63;
    public const int DrawingBullet = 64;
    public const int DrawingText3D = 65;
    public const int DrawingTextAutoFit = 66;
    public const int DrawingUnderlineFill = 67;
    public const int DrawingStrokeUnderline = 68;
    public const int ChartText = 69;
    public const int DrawingTextTabStop = 70;
    public const int ColorTransform = 71;
    public const int DrawingEffect = 72;
    public const int PathInstruction = 73;
    /// <summary>
    /// Slicer, SlicerCache and SlicerCacheItem are the last three object kinds, 74 to 76. They are
    /// appended at the top of the run rather than placed next to the pivot codes 42 to 63.
    /// </summary>
    public const int Slicer = 74;
    public const int SlicerCache = 75;
    public const int SlicerCacheItem = 76;

    // History Item Types
    public const int CompositeHistoryItem = 0;
    /// <summary>
    /// History single codes start at 0 with CompositeHistoryItem and from there run one apart, with
    /// no gaps, up to ShapeInsertedHistoryItem at 176.
    /// </summary>
    public const int DrawingBlipEmbeddedChangeHistoryItem = 1;
    public const int DrawingBlipLinkChangeHistoryItem = 2;
    public const int DrawingBlipCompressionStateHistoryItem = 3;
    public const int DrawingBlipImageChangeHistoryItem = 4;
    public const int SourceRectangleHistoryItem = 5;
    public const int FillRectangleHistoryItem = 6;
    public const int DrawingBlipFillInfoIndexChangeHistoryItem = 7;
    public const int DrawingBlipTileInfoIndexChangeHistoryItem = 8;
    public const int PatternTypePropertyChangedHistoryItem = 9;
    public const int GradientStopPositionPropertyChangedHistoryItem = 10;
    public const int GradientTileRectPropertyChangedHistoryItem = 11;
    public const int GradientFillRectPropertyChangedHistoryItem = 12;
    public const int DrawingFillPropertyChangedHistoryItem = 13;
    /// <summary>
    /// The four Scene3D codes are 14 to 17. One is a vector coordinate change and three are
    /// info-index changes.
    /// </summary>
    public const int Scene3DVectorCoordinateChangeHistoryItem = 14;
    public const int Scene3DPropertiesInfoIndexChangeHistoryItem = 15;
    public const int Scene3DCameraRotationInfoIndexChangeHistoryItem = 16;
    public const int Scene3DLightRigRotationInfoIndexChangeHistoryItem = 17;
    public const int DrawingContainerEffectNameChangedHistoryItem = 18;
    public const int DrawingContainerEffectTypeChangedHistoryItem = 19;
    public const int DrawingContainerEffectHasEffectsListChangedHistoryItem = 20;
    public const int ModelAdjustableRectHistoryItem = 21;
    /// <summary>
    /// Drawing text codes run from 22 to 38. The text body codes, 32 and 33, sit between the inset
    /// codes, 30 and 31, and the underline codes, 34 and 35.
    /// </summary>
    public const int DrawingTextRunTextPropertyChangedHistoryItem = 22;
    public const int DrawingTextFieldIdPropertyChangedHistoryItem = 23;
    public const int DrawingTextFieldTypePropertyChangedHistoryItem = 24;
    public const int DrawingTextFontStringChangedHistoryItem = 25;
    public const int DrawingTextFontByteChangedHistoryItem = 26;
    public const int DrawingTextParagraphInfoIndexChangeHistoryItem = 27;
    public const int DrawingTextSpacingInfoIndexChangeHistoryItem = 28;
    public const int DrawingTextParagraphPropertiesBulletChangedHistoryItem = 29;
    public const int DrawingTextInsetChangeHistoryItem = 30;
    public const int DrawingTextInsetHasValuesChangeHistoryItem = 31;
    public const int DrawingTextBodyPropertiesText3DChangedHistoryItem = 32;
    public const int DrawingTextBodyPropertiesAutoFitChangedHistoryItem = 33;
    public const int DrawingStrokeUnderlineChangedHistoryItem = 34;
    public const int DrawingUnderlineFillChangedHistoryItem = 35;
    public const int DrawingLanguageChangedHistoryItem = 36;
    public const int DrawingTextCharacterPropertiesBookmarkChangedHistoryItem = 37;
    public const int DrawingTextParagraphOptionsChangedHistoryItem = 38;
    /// <summary>
    /// The five data source and query codes, 39 to 43, are followed by ChangeChartSeriesHistoryItem
    /// at 44. That code is kept apart from the main chart block, which starts at 65.
    /// </summary>
    public const int DataComponentInfoAddHistoryItem = 39;
    public const int SelectDataSourceHistoryItem = 40;
    public const int ManageQueriesHistoryItem = 41;
    public const int ManageRelationsHistoryItem = 42;
    public const int ManageDataSourcesHistoryItem = 43;
    public const int ChangeChartSeriesHistoryItem = 44;
    public const int TableSavedDescriptionsHistoryItem = 45;
    public const int TableSavedDescriptionsBeforeOperationHistoryItem = 46;
    public const int ArrayFormulaRangeAndExpressionChangedHistoryItem = 47;
    public const int ArrayFormulaRangeChangedHistoryItem = 48;
    public const int ChangePivotTableStyleInfoStyleNameHistoryItem = 49;
    public const int ChangePivotTableStyleInfoBooleanHistoryItem = 50;
    public const int MarkupPivotTablesForInvalidateFormatCacheHistoryItem = 51;
    public const int PivotTableStateHistoryItem = 52;
    public const int PivotTableResetFieldItemsHistoryItem = 53;
    public const int PivotCacheAddSharedItemHistoryItem = 54;
    public const int PivotCacheRemoveSharedItemHistoryItem = 55;
    public const int CalculationIterationsEnabledHistoryItem = 56;
    public const int CalculationPrecisionAsDisplayedHistoryItem = 57;
    public const int MarkupDependentsForRecalculationHistoryItem = 58;
    /// <summary>
    /// There are six page break codes, 59 to 64: insert, remove at, clear, two range variants and
    /// copy.
    /// </summary>
    public const int PageBreakInsertHistoryItem = 59;
    public const int PageBreakRemoveAtHistoryItem = 60;
    public const int PageBreakClearHistoryItem = 61;
    public const int PageBreakRangeRemovingHistoryItem = 62;
    public const int PageBreakRangeInsertingHistoryItem = 63;
    public const int PageBreakCopyHistoryItem = 64;
    /// <summary>
    /// Chart codes run from 65 to 123 in one block. Legend, manual layout, axis, title, chart view,
    /// series, data point, marker, error bar and trendline property codes all sit inside it.
    /// </summary>
    public const int ChartInsertedHistoryItem = 65;
    public const int ChartStylePropertyChangedHistoryItem = 66;
    public const int LegendOverlayPropertyChangedHistoryItem = 67;
    public const int LegendVisiblePropertyChangedHistoryItem = 68;
    public const int LegendPositionPropertyChangedHistoryItem = 69;
    public const int LegendEntryDeletePropertyChangedHistoryItem = 70;
    /// <summary>
    /// The five manual layout codes follow Left, Top, Width, Height, Target at 71 to 75. A new
    /// layout property would not fit here without moving values, so it needs a free value
    /// elsewhere.
    /// </summary>
    public const int ManualLayoutLeftPropertyChangedHistoryItem = 71;
    public const int ManualLayoutTopPropertyChangedHistoryItem = 72;
    public const int ManualLayoutWidthPropertyChangedHistoryItem = 73;
    public const int ManualLayoutHeightPropertyChangedHistoryItem = 74;
    public const int ManualLayoutTargetPropertyChangedHistoryItem = 75;
    public const int SurfaceOptionsThicknessPropertyChangedHistoryItem = 76;
    public const int PictureOptionsStackUnitPropertyChangedHistoryItem = 77;
    public const int ColorMapOverridePropertyChangedHistoryItem = 78;
    public const int ColorMapOverrideIsDefinedPropertyChangedHistoryItem = 79;
    public const int AxisCrossesValuePropertyChangedHistoryItem = 80;
    public const int AxisPositionPropertyChangedHistoryItem = 81;
    public const int AxisTickLabelSkipPropertyChangedHistoryItem = 82;
    public const int AxisTickMarkSkipPropertyChangedHistoryItem = 83;
    public const int AxisMajorUnitPropertyChangedHistoryItem = 84;
    public const int AxisMinorUnitPropertyChangedHistoryItem = 85;
    public const int TitleOptionsOverlayPropertyChangedHistoryItem = 86;
    public const int ChartTextPropertyChangedHistoryItem = 87;
    public const int ChartTextPlainTextPropertyChangedHistoryItem = 88;
    public const int ChartTextRunTextPropertyChangedHistoryItem = 89;
    public const int ChartViewAxesPropertyChangedHistoryItem = 90;
    public const int ChartViewGapWidthPropertyChangedHistoryItem = 91;
    public const int BarChartOverlapPropertyChangedHistoryItem = 92;
    public const int BarChartShapePropertyChangedHistoryItem = 93;
    public const int ChartViewGapDepthPropertyChangedHistoryItem = 94;
    public const int ChartViewFirstSliceAnglePropertyChangedHistoryItem = 95;
    public const int RadarChartStylePropertyChangedHistoryItem = 96;
    public const int ScatterChartStylePropertyChangedHistoryItem = 97;
    public const int DoughnutChartHoleSizePropertyChangedHistoryItem = 98;
    public const int BubbleScalePropertyChangedHistoryItem = 99;
    public const int OfPieSecondPieSizePropertyChangedHistoryItem = 100;
    public const int OfPieSplitPosPropertyChangedHistoryItem = 101;
    public const int OfPieSplitTypePropertyChangedHistoryItem = 102;
    public const int InvertIfNegativePropertyChangedHistoryItem = 103;
    public const int SeriesIndexPropertyChangedHistoryItem = 104;
    public const int SeriesOrderPropertyChangedHistoryItem = 105;
    public const int SeriesArgumentsPropertyChangedHistoryItem = 106;
    public const int SeriesValuesPropertyChangedHistoryItem = 107;
    public const int BarSeriesShapePropertyChangedHistoryItem = 108;
    public const int PieSeriesExplosionPropertyChangedHistoryItem = 109;
    public const int SeriesSmoothPropertyChangedHistoryItem = 110;
    public const int BubbleSizePropertyChangedHistoryItem = 111;
    public const int Bubble3DPropertyChangedHistoryItem = 112;
    public const int DataPointBubble3DPropertyChangedHistoryItem = 113;
    public const int DataPointExplosionPropertyChangedHistoryItem = 114;
    public const int MarkerSymbolPropertyChangedHistoryItem = 115;
    public const int MarkerSizePropertyChangedHistoryItem = 116;
    public const int DataLabelSeparatorPropertyChangedHistoryItem = 117;
    public const int ErrorBarsMinusPropertyChangedHistoryItem = 118;
    public const int ErrorBarsPlusPropertyChangedHistoryItem = 119;
    public const int ErrorBarsValuePropertyChangedHistoryItem = 120;
    public const int TrendlineNamePropertyChangedHistoryItem = 121;
    public const int ChartDataFormatCodePropertyChangedHistoryItem = 122;
    public const int ChartsRowColumnVisibilityChangedHistoryItem = 123;
    /// <summary>
    /// Defined-name codes are 124 to 127. DefinedIsHiddenChangeIsHiddenHistoryItem, 126, is built
    /// differently from its neighbours' names but belongs to the same four-value run.
    /// </summary>
    public const int DefinedNameChangeNameHistoryItem = 124;
    public const int DefinedNameChangeCommentHistoryItem = 125;
    public const int DefinedIsHiddenChangeIsHiddenHistoryItem = 126;
    public const int DefinedNameExpressionChangedHistoryItem = 127;
    /// <summary>
    /// Conditional formatting codes run from 128 to 145. The condition-kind codes run from 135 to
    /// 141 and the value-based pair is 144 and 145.
    /// </summary>
    public const int ConditionalFormattingCellRangeHistoryItem = 128;
    public const int ConditionalFormattingColorChangeHistoryItem = 129;
    public const int ConditionalFormattingValueChangeHistoryItem = 130;
    public const int ConditionalFormattingFormatIndexChangeHistoryItem = 131;
    public const int ConditionalFormattingIndexChangeHistoryItem = 132;
    public const int ConditionalFormattingPriorityChangeHistoryItem = 133;
    public const int RemoveInsertNoApiInvalidationConditionalFormattingHistoryItem = 134;
    public const int ConditionalFormattingAverageConditionHistoryItem = 135;
    public const int ConditionalFormattingExpressionConditionHistoryItem = 136;
    public const int ConditionalFormattingRangeConditionHistoryItem = 137;
    public const int ConditionalFormattingRankConditionHistoryItem = 138;
    public const int ConditionalFormattingSpecialConditionHistoryItem = 139;
    public const int ConditionalFormattingTextConditionHistoryItem = 140;
    public const int ConditionalFormattingTimePeriodConditionHistoryItem = 141;
    public const int ConditionalFormattingAverageStdDevHistoryItem = 142;
    public const int ConditionalFormattingRankRankHistoryItem = 143;
    public const int ConditionalFormattingValueBasedValueHistoryItem = 144;
    public const int ConditionalFormattingValueBasedValue2HistoryItem = 145;
    /// <summary>
    /// These four hyperlink codes are 146 to 149. A fifth, HyperlinkChangeTargetUriHistoryItem, is
    /// 911, far from this run, so hyperlink codes cannot be found by range alone.
    /// </summary>
    public const int HyperlinkChangeDisplayTextHistoryItem = 146;
    public const int HyperlinkChangeTooltipTextHistoryItem = 147;
    public const int HyperlinkChangeReferenceHistoryItem = 148;
    public const int HyperlinkChangeIsExternalHistoryItem = 149;
    /// <summary>
    /// Drawing object and anchor codes run from 150 to 170. The eight SetAnchorData codes are 163
    /// to 169, with the data-property variant first at 163.
    /// </summary>
    public const int DrawingObjectIndexChangeHistoryItem = 150;
    public const int ChangeDrawingObjectStartingPositionHistoryItem = 151;
    public const int ChangeDrawingObjectEndingPositionHistoryItem = 152;
    public const int DrawingObjectMoveAbsoluteHistoryItem = 153;
    public const int ChangeDrawingObjectIdHistoryItem = 154;
    public const int ChangeDrawingObjectNameHistoryItem = 155;
    public const int PictureInsertedHistoryItem = 156;
    public const int PictureAtAbsoluteCoordinatesInsertedHistoryItem = 157;
    public const int DrawingRemoveAtHistoryItem = 158;
    public const int SetZOrderHistoryItem = 159;
    public const int ZOrderNormalizeHistoryItem = 160;
    public const int InvalidateAnchorDataByColumnHistoryItem = 161;
    public const int InvalidateAnchorDataByRowHistoryItem = 162;
    public const int SetAnchorDataPropertyHistoryItem = 163;
    public const int SetAnchorDataWidthHistoryItem = 164;
    public const int SetAnchorDataHeightHistoryItem = 165;
    public const int SetAnchorDataCoordinateXHistoryItem = 166;
    public const int SetAnchorDataCoordinateYHistoryItem = 167;
    public const int SetAnchorDataAnchorTypeHistoryItem = 168;
    public const int SetAnchorDataResizingBehaviourHistoryItem = 169;
    public const int InvalidateAnchorDataPropertiesHistoryItem = 170;
    /// <summary>
    /// Connection shape codes are 171 to 175: start and end connect, start and end disconnect, then
    /// type.
    /// </summary>
    public const int ConnectionShapeStartConnectHistoryItem = 171;
    public const int ConnectionShapeEndConnectHistoryItem = 172;
    public const int ConnectionShapeStartDisconnectHistoryItem = 173;
    public const int ConnectionShapeEndDisconnectHistoryItem = 174;
    public const int ConnectionShapeTypeHistoryItem = 175;
    public const int ShapeInsertedHistoryItem = 176;
    /// <summary>
    /// Values 177 and 178 are not assigned here, so GroupShapesHistoryItem starts at 179.
    /// </summary>
    public const int GroupShapesHistoryItem = 179;
    /// <summary>
    /// Group and ungroup are 179 and 180. The seven comment codes follow at 181 to 187, then the
    /// sort and filter codes at 188 to 199.
    /// </summary>
    public const int UngroupShapesHistoryItem = 180;
    public const int CommentChangeAuthorIdHistoryItem = 181;
    public const int CommentChangeReferenceHistoryItem = 182;
    public const int CommentChangeRunTextHistoryItem = 183;
    public const int CommentRunAddHistoryItem = 184;
    public const int CommentRunClearHistoryItem = 185;
    public const int CommentRunRemoveAtHistoryItem = 186;
    public const int CommentRunInsertHistoryItem = 187;
    public const int ChangeSortConditionSortReferenceHistoryItem = 188;
    public const int SortConditionDeleteHistoryItem = 189;
    public const int SortConditionInsertHistoryItem = 190;
    public const int ChangeSortStateSortRangeHistoryItem = 191;
    public const int ChangeAutoFilterRangeHistoryItem = 192;
    public const int AutoFilterColumnInsertHistoryItem = 193;
    public const int AutoFilterColumnDeleteHistoryItem = 194;
    public const int AutoFilterColumnIdHistoryItem = 195;
    public const int CustomFilterCriterionAndHistoryItem = 196;
    public const int CustomFilterInsertHistoryItem = 197;
    public const int CustomFilterRemoveHistoryItem = 198;
    public const int FilterCriteriaFilterByBlankHistoryItem = 199;
    /// <summary>
    /// Cell value and formula codes are 200 to 205. The two replace codes, 204 and 205, cover
    /// value-to-formula and formula-to-value in that order.
    /// </summary>
    public const int CellValueChangedHistoryItem = 200;
    public const int CellFormulaChangedHistoryItem = 201;
    public const int CellFormulaChangedOnSavedDataHistoryItem = 202;
    public const int CellFormulaModifiedHistoryItem = 203;
    public const int CellValueReplacedWithFormulaHistoryItem = 204;
    public const int CellFormulaReplacedWithValueHistoryItem = 205;
    /// <summary>
    /// Merge codes are 206 to 211. After merge and unmerge come four merged-cell collection codes
    /// that combine removed or inserted with WithDel or WithoutDel. The run ends at 211, and the
    /// values after it up to 227 are not assigned.
    /// </summary>
    public const int CellMergeHistoryItem = 206;
    public const int CellUnMergeHistoryItem = 207;
    public const int MergedCellCollectionRangeRemovedWithDelHistoryItem = 208;
    public const int MergedCellCollectionRangeInsertedWithDelHistoryItem = 209;
    public const int MergedCellCollectionRangeRemovedWithoutDelHistoryItem = 210;
    public const int MergedCellCollectionRangeInsertedWithoutDelHistoryItem = 211;
    /// <summary>
    /// Row and column index-change codes start at 228, after a gap that begins at 212.
    /// </summary>
    public const int RowCellFormatIndexChangeHistoryItem = 228;
    /// <summary>
    /// Row codes are 228 to 230 and column codes are 231 to 233, each in the order cell format,
    /// size, info. A row code plus 3 is therefore its column partner: RowHeightIndexChange, 229,
    /// plus 3 gives ColumnWidthIndexChange, 232.
    /// </summary>
    public const int RowHeightIndexChangeHistoryItem = 229;
    public const int RowInfoIndexChangeHistoryItem = 230;
    public const int ColumnCellFormatIndexChangeHistoryItem = 231;
    public const int ColumnWidthIndexChangeHistoryItem = 232;
    public const int ColumnInfoIndexChangeHistoryItem = 233;
    public const int CellStyleFormatIndexChangeHistoryItem = 234;
    /// <summary>
    /// The data validation pair, 235 and 236, ends this run. Values 237 to 239 are not assigned,
    /// and the next group starts at 240.
    /// </summary>
    public const int ChangeDataValidationRangeHistoryItem = 235;
    public const int ChangeDataValidationExpressionHistoryItem = 236;
    /// <summary>
    /// This group starts at 240. Note that the "After" variants (240, 241) have lower values than
    /// the "Before" variants (246, 247), so numeric order does not follow the order of the
    /// operation.
    /// </summary>
    public const int RangeInsertedAfterHistoryItem = 240;
    public const int RangeRemovedAfterHistoryItem = 241;
    public const int ShiftCellsUpHistoryItem = 242;
    public const int ShiftCellsDownHistoryItem = 243;
    /// <summary>
    /// This pair is numbered Before then After, 244 then 245, the opposite of the range pairs
    /// around it. The word in the name, not the order of the values, tells which is which.
    /// </summary>
    public const int DocumentFormulasChangedBeforeHistoryItem = 244;
    public const int DocumentFormulasChangedAfterHistoryItem = 245;
    public const int RangeRemovedBeforeHistoryItem = 246;
    public const int RangeInsertedBeforeHistoryItem = 247;
    public const int AutoFilterColumnInfoIndexChangeHistoryItem = 248;
    public const int AutoFilterColumnDifferentialFormatIndexChangeHistoryItem = 249;
    public const int FormulaDataExpressionPropertyChangedHistoryItem = 250;
    /// <summary>
    /// The four VmlClientData codes are 251 to 254. Like the FormControlProperties codes further
    /// down, each names a single formula it changes.
    /// </summary>
    public const int VmlClientDataCameraPictureFormulaChangedHistoryItem = 251;
    public const int VmlClientDataListItemsSourceRangeFormulaChangedHistoryItem = 252;
    public const int VmlClientDataLinkedFormulaChangedHistoryItem = 253;
    public const int VmlClientDataFormulaMacroChangedHistoryItem = 254;
    public const int ExternalLinkInsertHistoryItem = 255;
    public const int ExternalLinkRemovedHistoryItem = 256;
    /// <summary>
    /// Shared formula changes are 257 to 259. Adding and removing a shared formula use separate
    /// codes, 282 and 283, so all shared formula codes cannot be covered by one range.
    /// </summary>
    public const int SharedFormulaRangeChangedHistoryItem = 257;
    public const int SharedFormulaExpressionChangedHistoryItem = 258;
    public const int SharedFormulaExpressionAndRangeChangedHistoryItem = 259;
    public const int SparklineGroupExpressionHistoryItem = 260;
    public const int SparklineGroupColorsHistoryItem = 261;
    public const int SparklineExpressionHistoryItem = 262;
    public const int SparklinePositionHistoryItem = 263;
    public const int IgnoredErrorRangeChangedHistoryItem = 264;
    public const int ScenarioRangeChangedHistoryItem = 265;
    public const int HFPictureCollectionAddHistoryItem = 266;
    public const int HFPictureCollectionRemoveHistoryItem = 267;
    public const int ChangingTableTotalsRowHistoryItem = 268;
    /// <summary>
    /// Bounded range codes run from 269 to 274. The cut pair, 271 and 272, is in Before then After
    /// order.
    /// </summary>
    public const int BoundedRangeRowVisibilityChangedHistoryItem = 269;
    public const int BoundedRangeMovedHistoryItem = 270;
    public const int BoundedRangeBeforeCutRangeOperationHistoryItem = 271;
    public const int BoundedRangeAfterCutRangeOperationHistoryItem = 272;
    public const int BoundedRangeRowsInsertedHistoryItem = 273;
    public const int BoundedRangeRowsRemovedHistoryItem = 274;
    public const int SpreadsheetColumnInsertedHistoryItem = 275;
    public const int SpreadsheetColumnRangeRemovedHistoryItem = 276;
    public const int SpreadsheetColumnsOffsetHistoryItem = 277;
    public const int SpreadsheetColumnStartIndexChangedHistoryItem = 278;
    public const int SpreadsheetColumnRangeClearedHistoryItem = 279;
    /// <summary>
    /// The cell tag codes are 280 and 281. A third, SpreadsheetCellTagsRangeRemovedHistoryItem, is
    /// 320, at the end of the table style run.
    /// </summary>
    public const int SpreadsheetCellTagsChangedHistoryItem = 280;
    public const int SpreadsheetCellTagsClearedHistoryItem = 281;
    public const int SharedFormulaAddHistoryItem = 282;
    public const int SharedFormulaRemoveHistoryItem = 283;
    public const int EmptyOperationHistoryItem = 284;
    /// <summary>
    /// Table and table style codes run from 285 to 310. The index-change codes, 296 to 305, sit
    /// between the column codes and the style codes.
    /// </summary>
    public const int TableInsertColumnHistoryItem = 285;
    public const int TableColumnRemoveAtHistoryItem = 286;
    public const int ChangeTableRangeHistoryItem = 287;
    public const int ChangeTableDisplayNameHistoryItem = 288;
    public const int ChangeTableColumnNameHistoryItem = 289;
    public const int ChangeTableColumnNamesHistoryItem = 290;
    public const int ChangeTableHasHeadersPropertyHistoryItem = 291;
    public const int ChangeTableHasTotalsPropertyHistoryItem = 292;
    public const int TableColumnTotalsRowLabelHistoryItem = 293;
    public const int TableColumnTotalsRowFunctionHistoryItem = 294;
    public const int TableColumnFormulaHistoryItem = 295;
    public const int TableStyleElementFormatStripeSizeInfoIndexChangeHistoryItem = 296;
    public const int TableStyleElementFormatDifferentialFormatIndexChangeHistoryItem = 297;
    public const int TableColumnCellFormatIndexChangeHistoryItem = 298;
    public const int TableColumnDifferentialFormatIndexChangeHistoryItem = 299;
    public const int TableColumnInfoApplyFlagsIndexChangeHistoryItem = 300;
    public const int TableInfoIndexChangeHistoryItem = 301;
    public const int TableDifferentialFormatIndexChangeHistoryItem = 302;
    public const int TableCellFormatIndexChangeHistoryItem = 303;
    public const int TableBorderFormatIndexChangeHistoryItem = 304;
    public const int TableApplyFlagsIndexChangeHistoryItem = 305;
    public const int TableStyleHistoryItem = 306;
    public const int TableStyleChangeNameHistoryItem = 307;
    public const int TableStyleChangeTableTypeHistoryItem = 308;
    public const int TableStyleCollectionAddHistoryItem = 309;
    public const int TableStyleCollectionRemoveHistoryItem = 310;
    /// <summary>
    /// Values 311 and 312 are not assigned, and the default-style codes begin at 313.
    /// </summary>
    public const int TableStyleCollectionSetDefaultTableStyleHistoryItem = 313;
    public const int TableStyleCollectionSetDefaultPivotStyleHistoryItem = 314;
    public const int TableStyleCollectionHasDefaultTableStyleNameHistoryItem = 315;
    public const int TableStyleCollectionHasDefaultPivotStyleNameHistoryItem = 316;
    public const int MarkupTablesForInvalidateFormatCacheHistoryItem = 317;
    public const int CustomCellInplaceEditorRangeChangedHistoryItem = 318;
    public const int InputCellCollectionRemoveAtHistoryItem = 319;
    /// <summary>
    /// SpreadsheetCellTagsRangeRemovedHistoryItem, 320, is the last single code before 330. Of 321
    /// to 329, only 326 and 327 are used.
    /// </summary>
    public const int SpreadsheetCellTagsRangeRemovedHistoryItem = 320;
    /// <summary>
    /// IndexChangedHistoryItem is 330. A separate DrawingML variant is 990 further down, so the two
    /// are never confused.
    /// </summary>
    public const int IndexChangedHistoryItem = 330;
    /// <summary>
    /// The suffix names the element type of the collection, for example Bool, ICell or Row. Each
    /// element type gets its own code, so a collection with a different element type needs new
    /// codes.
    /// </summary>
    public const int UndoableRleCollectionSetValueHistoryItemBool = 331;
    /// <summary>
    /// The Bool collection has six operations, 331 to 336: set value, set range value, set range,
    /// insert value, insert range and remove range.
    /// </summary>
    public const int UndoableRleCollectionSetRangeValueHistoryItemBool = 332;
    public const int UndoableRleCollectionSetRangeHistoryItemBool = 333;
    public const int UndoableRleCollectionInsertValueHistoryItemBool = 334;
    public const int UndoableRleCollectionInsertRangeHistoryItemBool = 335;
    public const int UndoableRleCollectionRemoveRangeHistoryItemBool = 336;
    /// <summary>
    /// ICell has four operations, 337 to 340. Row has the same four with IndexedAccess in the name,
    /// 341 to 344, so each Row code is its ICell code plus 4. Values 345 to 349 are not assigned.
    /// </summary>
    public const int ShiftableCollectionSetItemHistoryItemICell = 337;
    public const int ShiftableCollectionRemoveHistoryItemICell = 338;
    public const int ShiftableCollectionShiftDownHistoryItemICell = 339;
    public const int ShiftableCollectionShiftUpHistoryItemICell = 340;
    public const int ShiftableCollectionIndexedAccessSetItemHistoryItemRow = 341;
    public const int ShiftableCollectionIndexedAccessRemoveHistoryItemRow = 342;
    public const int ShiftableCollectionIndexedAccessShiftDownHistoryItemRow = 343;
    public const int ShiftableCollectionIndexedAccessShiftUpHistoryItemRow = 344;
    /// <summary>
    /// From here the collection codes step by ten: 350, 360, 370 and so on up to 870. Each is a
    /// base value, and any code placed between two bases must stay below the next base, or it will
    /// duplicate that base.
    /// </summary>
    public const int AxisGroupCollectionHistoryItems = 350;
    /// <summary>
    /// With only the bases listed, a base such as AxisGroupCollectionHistoryItems, 350, leaves 351
    /// to 359 without names here. Those values stay reserved for that base.
    /// </summary>
    public const int ChartCollectionHistoryItems = 360;
    public const int LegendEntryCollectionHistoryItems = 370;
    public const int SeriesCollectionHistoryItems = 380;
    public const int SeriesLinesCollectionHistoryItems = 390;
    public const int ChartViewCollectionHistoryItems = 400;
    public const int BandFormatCollectionHistoryItems = 410;
    public const int CommentCollectionHistoryItems = 420;
    public const int ConditionalFormatCollectionHistoryItems = 430;
    public const int DataValidationCollectionHistoryItems = 440;
    public const int ArrayFormulaRangesCollectionHistoryItems = 450;
    public const int HyperlinkCollectionHistoryItems = 460;
    public const int IgnoredErrorCollectionHistoryItems = 470;
    public const int PivotCacheCollectionHistoryItems = 480;
    public const int PivotCacheCalculatedItemCollectionHistoryItems = 490;
    public const int PivotCacheFieldCollectionHistoryItems = 500;
    public const int PivotCacheGroupItemsHistoryItems = 510;
    public const int PivotDataFieldsHistoryItems = 520;
    public const int PivotFieldCollectionHistoryItems = 530;
    public const int PivotItemCollectionHistoryItems = 540;
    public const int PivotFilterCollectionHistoryItems = 550;
    public const int PivotAreaReferenceCollectionHistoryItems = 560;
    public const int PivotFormatCollectionHistoryItems = 570;
    public const int PivotConditionalFormatCollectionHistoryItems = 580;
    public const int PivotAreaCollectionHistoryItems = 590;
    public const int PivotChartFormatsCollectionHistoryItems = 600;
    public const int PivotHierarchyCollectionHistoryItems = 610;
    public const int MemberPropertiesCollectionHistoryItems = 620;
    public const int ScenarioCollectionHistoryItems = 630;
    public const int InputCellCollectionHistoryItems = 640;
    public const int SlicerCollectionHistoryItems = 650;
    public const int SlicerCachePivotTableCollectionHistoryItems = 660;
    public const int SlicerCacheItemCollectionHistoryItems = 670;
    public const int SparklineGroupCollectionHistoryItems = 680;
    public const int SparklineCollectionHistoryItems = 690;
    public const int DataLabelCollectionHistoryItems = 700;
    public const int DataPointCollectionHistoryItems = 710;
    public const int ErrorBarsCollectionHistoryItems = 720;
    public const int TrendlineCollectionHistoryItems = 730;
    public const int ChartPivotFormatCollectionHistoryItems = 740;
    /// <summary>
    /// PivotDataFieldCollectionHistoryItems, 750, is a different base from
    /// PivotDataFieldsHistoryItems, 520, even though the names are close. Choose by value, not by
    /// name.
    /// </summary>
    public const int PivotDataFieldCollectionHistoryItems = 750;
    /// <summary>
    /// The name is spelled "Indicies". It is kept as it stands because it is the identifier used
    /// elsewhere.
    /// </summary>
    public const int PivotTableColumnRowIndiciesHistoryItems = 760;
    public const int PivotPageFieldCollectionHistoryItems = 770;
    /// <summary>
    /// Three bases for plain collections of int, long and string take 780, 790 and 800 in that
    /// order.
    /// </summary>
    public const int UndoableIntCollectionHistoryItems = 780;
    public const int UndoableLongCollectionHistoryItems = 790;
    public const int UndoableStringCollectionHistoryItems = 800;
    public const int GradientStopCollectionHistoryItems = 810;
    public const int AdjustablePointListHistoryItems = 820;
    public const int ShapeConnectionListHistoryItems = 830;
    public const int ShapePathsListHistoryItems = 840;
    public const int PathInstructionsHistoryItems = 850;
    public const int ShapeGuideListHistoryItems = 860;
    /// <summary>
    /// 870 is the last base in this run, and its slots are 871 to 879. The one-apart Action codes
    /// begin right after, at 880.
    /// </summary>
    public const int DateGroupingCollectionHistoryItems = 870;
    /// <summary>
    /// Action entries from 880 to 895 are one per value type, numbered one apart. They start
    /// exactly at the next step after 870, so they must not be read as part of the step-by-ten
    /// block.
    /// </summary>
    public const int ActionIntHistoryItem = 880;
    /// <summary>
    /// Int 880 and NullableInt 882 have UInt at 881 between them. Long 883 and NullableLong 884 are
    /// adjacent, so the plain and nullable forms do not follow a single spacing.
    /// </summary>
    public const int ActionUIntHistoryItem = 881;
    public const int ActionNullableIntHistoryItem = 882;
    public const int ActionLongHistoryItem = 883;
    public const int ActionNullableLongHistoryItem = 884;
    public const int ActionStringHistoryItem = 885;
    public const int ActionBooleanHistoryItem = 886;
    public const int ActionByteHistoryItem = 887;
    public const int ActionFloatHistoryItem = 888;
    public const int ActionDoubleHistoryItem = 889;
    public const int ActionAdjustableCoordinateHistoryItem = 890;
    public const int ActionAdjustableAngleHistoryItem = 891;
    public const int ActionAdjustablePointHistoryItem = 892;
    public const int ActionPivotCacheHistoryItem = 893;
    public const int ActionCellRangeHistoryItem = 894;
    /// <summary>
    /// ActionParsedExpressionHistoryItem, 895, ends the Action run. The codes from 896 to 911 are
    /// single codes, each named after the property it changes.
    /// </summary>
    public const int ActionParsedExpressionHistoryItem = 895;
    public const int ModelShapePathFillModeHistoryItem = 896;
    public const int ModelShapeGuideFormulaHistoryItem = 897;
    public const int FormControlPropertiesFormulaMacroHistoryItem = 898;
    /// <summary>
    /// FormControlProperties codes 898 to 900 carry the same three suffixes as VmlClientData codes
    /// 254, 252 and 253, but in a different order. Each is a separate code.
    /// </summary>
    public const int FormControlPropertiesListItemsSourceRangeFormulaHistoryItem = 899;
    public const int FormControlPropertiesLinkedFormulaHistoryItem = 900;
    public const int ScenarioInputCellReferenceHistoryItem = 901;
    public const int PictureFormulaHistoryItem = 902;
    public const int PivotTableLocationShiftRangeHistoryItem = 903;
    public const int PivotTableLocationRangeHistoryItem = 904;
    /// <summary>
    /// Pivot table location codes are 903 to 906: shift range, range, page fields range and whole
    /// range.
    /// </summary>
    public const int PivotTableLocationPageFieldsRangeHistoryItem = 905;
    public const int PivotTableLocationWholeRangeHistoryItem = 906;
    public const int PivotCacheRefreshedDateHistoryItem = 907;
    public const int PivotCacheRangeGroupByHistoryItem = 908;
    public const int PivotDataFieldSubtotalHistoryItem = 909;
    public const int PivotDataFieldShowDataAsHistoryItem = 910;
    /// <summary>
    /// 911 is the last of these single codes. Values 912 to 919 are not assigned before the
    /// ten-step bases resume at 920.
    /// </summary>
    public const int HyperlinkChangeTargetUriHistoryItem = 911;
    /// <summary>
    /// These two values, 326 and 327, are listed out of numeric order. They fall in the 321–329
    /// range, not after 911. Any new code must be checked against them too.
    /// </summary>
    public const int Shape3DPropertiesPresetTypeHistoryItem = 326;
    public const int Shape3DPropertiesPresetMaterialTypeHistoryItem = 327;
    /// <summary>
    /// The collection bases resume here, stepping by ten from 920 to 990. They sit above the single
    /// codes that end at 911.
    /// </summary>
    public const int TableCollectionHistoryItems = 920;
    public const int ColorTransformCollectionHistoryItems = 930;
    public const int DrawingTextParagraphCollectionHistoryItems = 940;
    public const int DrawingTextRunCollectionHistoryItems = 950;
    public const int TextTabStopCollectionHistoryItems = 960;
    public const int DrawingEffectCollectionHistoryItems = 970;
    public const int SlicerCacheCollectionHistoryItems = 980;
    /// <summary>
    /// 990 takes the ten-step slot after 980. Values 991 to 999 are not assigned, and the VML codes
    /// start at 1000.
    /// </summary>
    public const int IndexChangedHistoryItemDrawingML = 990;
    /// <summary>
    /// The VML shape codes are numbered one apart from 1000. This is the highest range in use, so a
    /// new history code placed above 1002 will not collide with anything listed here.
    /// </summary>
    public const int VmlShapeCollectionAddHistoryItem = 1000;
    public const int VmlShapeCollectionRemoveHistoryItem = 1001;
    /// <summary>
    /// VmlShape, 1002, is the third code of the VML run and has no HistoryItem suffix. It still
    /// uses the same int numbering, so 1003 is the next free value above it.
    /// </summary>
    public const int VmlShape = 1002;

    // Chain precedent types
    public const byte ChainPrecedentCell = 0;
    /// <summary>
    /// Chain precedent kinds are bytes 0 to 5. ChainPrecedentSharedFormula, 2, and
    /// ChainPrecedentSharedFormulaEnlargedRange, 3, are separate kinds, so each has its own code.
    /// </summary>
    public const byte ChainPrecedentRange = 1;
    public const byte ChainPrecedentSharedFormula = 2;
    public const byte ChainPrecedentSharedFormulaEnlargedRange = 3;
    public const byte ChainPrecedentArrayFormula = 4;
    public const byte ChainPrecedentList = 5;

    // Pivot cell value types
    public const byte PivotCalculatedItemValue = 0;
    /// <summary>
    /// There are two pivot cell value kinds, 0 and 1, the last byte group in the class. A new kind
    /// takes 2.
    /// </summary>
    public const byte PivotCellDataFieldCalculationInfo = 1;
  }
}
