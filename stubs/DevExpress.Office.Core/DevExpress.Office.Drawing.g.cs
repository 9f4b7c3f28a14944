// Stand-in for namespace DevExpress.Office.Drawing (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Drawing {
	public partial class AdjustableAngle {
		public AdjustableAngle() { }
		public AdjustableAngle(dynamic p0, dynamic p1) { }
	}
	public partial class AdjustableCoordinate {
		public AdjustableCoordinate() { }
		public AdjustableCoordinate(dynamic p0, dynamic p1) { }
	}
	public partial class AdjustablePoint {
		public AdjustablePoint() { }
		public AdjustablePoint(DevExpress.Office.Drawing.AdjustableCoordinate p0, DevExpress.Office.Drawing.AdjustableCoordinate p1) { }
		public AdjustablePoint(string p0, string p1) { }
		public virtual dynamic AdjustableType { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual dynamic X { get; set; }
		public virtual dynamic Y { get; set; }
	}
	public partial class AlphaBiLevelEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public AlphaBiLevelEffect() { }
		public AlphaBiLevelEffect(int p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Thresh { get; set; }
	}
	public partial class AlphaInverseEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public AlphaInverseEffect() { }
		public AlphaInverseEffect(DevExpress.Office.DrawingColor p0) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.DrawingColor Color { get; set; }
	}
	public partial class AlphaModulateEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public AlphaModulateEffect() { }
		public AlphaModulateEffect(DevExpress.Office.Drawing.ContainerEffect p0) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.Drawing.ContainerEffect Container { get; set; }
	}
	public partial class AlphaModulateFixedEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public AlphaModulateFixedEffect() { }
		public AlphaModulateFixedEffect(int p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Amount { get; set; }
	}
	public partial class AlphaOutsetEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public AlphaOutsetEffect() { }
		public AlphaOutsetEffect(long p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Radius { get; set; }
	}
	public partial class AlphaReplaceEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public AlphaReplaceEffect() { }
		public AlphaReplaceEffect(int p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Alpha { get; set; }
	}
	public partial class ArrowheadSize {
		public ArrowheadSize() { }
	}
	public partial class ArrowheadType {
		public ArrowheadType() { }
	}
	public partial class BiLevelEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public BiLevelEffect() { }
		public BiLevelEffect(int p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Thresh { get; set; }
	}
	public partial class BlendEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public BlendEffect() { }
		public BlendEffect(DevExpress.Office.Drawing.ContainerEffect p0, object p1) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic BlendMode { get; set; }
		public virtual DevExpress.Office.Drawing.ContainerEffect Container { get; set; }
	}
	public partial class BlurEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public BlurEffect() { }
		public BlurEffect(long p0, bool p1) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Grow { get; set; }
		public virtual dynamic Radius { get; set; }
	}
	public partial class ColorChangeEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public ColorChangeEffect() { }
		public ColorChangeEffect(DevExpress.Office.DrawingColor p0, DevExpress.Office.DrawingColor p1, bool p2) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.DrawingColor ColorFrom { get; set; }
		public virtual DevExpress.Office.DrawingColor ColorTo { get; set; }
		public virtual dynamic UseAlpha { get; set; }
	}
	public partial class ColorTransformBase {
		public ColorTransformBase() { }
		public virtual void Visit(object p0) { }
	}
	public partial class ContainerEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public ContainerEffect() { }
		public ContainerEffect(object p0) { }
		public virtual void CopyFrom(dynamic p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic ApplyEffectList { get; set; }
		public virtual DevExpress.Office.Drawing.DrawingEffectCollection Effects { get; set; }
		public virtual dynamic HasEffectsList { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class DrawingBlip : DevExpress.Office.IDrawingBullet {
		public DrawingBlip() { }
		public DrawingBlip(object p0) { }
		public virtual void SetCompressionStateCore(DevExpress.Office.CompressionState p0) { }
		public virtual void SetEmbedded() { }
		public virtual void SetEmbeddedCore(bool p0) { }
		public virtual void SetExternal(string p0) { }
		public virtual void SetImageCore(DevExpress.Office.Utils.OfficeImage p0) { }
		public virtual void SetLinkCore(string p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic CompressionState { get; set; }
		public virtual DevExpress.Office.Drawing.DrawingEffectCollection Effects { get; set; }
		public virtual dynamic Embedded { get; set; }
		public virtual dynamic Image { get; set; }
		public virtual string Link { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class DrawingBlipCompressionStateHistoryItem {
		public DrawingBlipCompressionStateHistoryItem() { }
	}
	public partial class DrawingBlipEmbeddedChangeHistoryItem {
		public DrawingBlipEmbeddedChangeHistoryItem() { }
	}
	public partial class DrawingBlipFill : DevExpress.Office.Drawing.IDrawingFill {
		public DrawingBlipFill() { }
		public DrawingBlipFill(object p0) { }
		public virtual void AssignFillInfoIndex(int p0) { }
		public virtual void AssignTileInfoIndex(int p0) { }
		public static dynamic Create(object p0, DevExpress.Office.Utils.OfficeImage p1) { return default; }
		public static dynamic Create(object p0, string p1) { return default; }
		public virtual void SetFillRectangleCore(DevExpress.Office.Model.RectangleOffset p0) { }
		public virtual void SetSourceRectangleCore(DevExpress.Office.Model.RectangleOffset p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Blip { get; set; }
		public virtual dynamic FillInfoIndex { get; set; }
		public virtual DevExpress.Office.Model.RectangleOffset FillRectangle { get; set; }
		public virtual dynamic FillType { get; set; }
		public virtual dynamic OffsetX { get; set; }
		public virtual dynamic OffsetY { get; set; }
		public virtual bool RotateWithShape { get; set; }
		public virtual dynamic ScaleX { get; set; }
		public virtual dynamic ScaleY { get; set; }
		public virtual DevExpress.Office.Model.RectangleOffset SourceRectangle { get; set; }
		public virtual bool Stretch { get; set; }
		public virtual dynamic TileAlign { get; set; }
		public virtual DevExpress.Office.Drawing.TileFlipType TileFlip { get; set; }
		public virtual dynamic TileInfoIndex { get; set; }
	}
	public partial class DrawingBlipFillInfoIndexChangeHistoryItem {
		public DrawingBlipFillInfoIndexChangeHistoryItem() { }
	}
	public partial class DrawingBlipImageChangeHistoryItem {
		public DrawingBlipImageChangeHistoryItem() { }
	}
	public partial class DrawingBlipLinkChangeHistoryItem {
		public DrawingBlipLinkChangeHistoryItem() { }
	}
	public partial class DrawingBlipTileInfoIndexChangeHistoryItem {
		public DrawingBlipTileInfoIndexChangeHistoryItem() { }
	}
	public partial class DrawingContainerEffectHasEffectsListChangedHistoryItem {
		public DrawingContainerEffectHasEffectsListChangedHistoryItem() { }
	}
	public partial class DrawingContainerEffectNameChangedHistoryItem {
		public DrawingContainerEffectNameChangedHistoryItem() { }
	}
	public partial class DrawingContainerEffectTypeChangedHistoryItem {
		public DrawingContainerEffectTypeChangedHistoryItem() { }
	}
	public partial class DrawingEffectCollection : DevExpress.Office.UndoableCollection<DevExpress.Office.Drawing.IDrawingEffect> {
		public DrawingEffectCollection() { }
		public virtual void ForEach(System.Action<DevExpress.Office.Drawing.IDrawingEffect> p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.Office.Drawing.IDrawingEffect> GetEnumerator() { return default; }
		public virtual dynamic Count { get; set; }
	}
	public partial class DrawingFillPropertyChangedHistoryItem {
		public DrawingFillPropertyChangedHistoryItem() { }
	}
	public enum DrawingFillType {
		Blip,
		Group,
		Solid,
		Gradient,
		Picture,
		Pattern,
		Automatic,
		None,
		Metafile,
	}
	public partial class DrawingGradientFill : DevExpress.Office.Drawing.IDrawingFill {
		public DrawingGradientFill() { }
		public DrawingGradientFill(object p0) { }
		public virtual void AddGradientStop(DevExpress.Office.Drawing.DrawingGradientStop p0) { }
		public static DevExpress.Office.Drawing.IDrawingFill Create(object p0, object p1, System.Collections.Generic.IList<DevExpress.Office.Drawing.GradientStopInfo> p2) { return default; }
		public virtual void Visit(object p0) { }
		public virtual dynamic Angle { get; set; }
		public virtual DevExpress.Office.Model.RectangleOffset FillRect { get; set; }
		public virtual dynamic FillType { get; set; }
		public virtual DevExpress.Office.Drawing.TileFlipType Flip { get; set; }
		public virtual dynamic GradientStops { get; set; }
		public virtual dynamic GradientType { get; set; }
		public virtual bool RotateWithShape { get; set; }
		public virtual bool Scaled { get; set; }
		public virtual DevExpress.Office.Model.RectangleOffset TileRect { get; set; }
	}
	public partial class DrawingGradientStop {
		public DrawingGradientStop() { }
		public DrawingGradientStop(object p0) { }
		public virtual dynamic Color { get; set; }
		public virtual dynamic Position { get; set; }
	}
	public partial class DrawingInsertedEventArgs {
		public DrawingInsertedEventArgs() { }
		public virtual dynamic Drawing { get; set; }
		public virtual int Index { get; set; }
	}
	public partial class DrawingLanguageChangedHistoryItem {
		public DrawingLanguageChangedHistoryItem() { }
	}
	public partial class DrawingObjectsCollectionChangedEventArgs {
		public DrawingObjectsCollectionChangedEventArgs() { }
		public virtual dynamic Drawing { get; set; }
	}
	public partial class DrawingPatternFill : DevExpress.Office.Drawing.IDrawingFill {
		public DrawingPatternFill() { }
		public DrawingPatternFill(object p0) { }
		public static dynamic Create(object p0, System.Drawing.Color p1, System.Drawing.Color p2, object p3) { return default; }
		public virtual void Visit(object p0) { }
		public virtual dynamic BackgroundColor { get; set; }
		public virtual dynamic FillType { get; set; }
		public virtual dynamic ForegroundColor { get; set; }
		public virtual DevExpress.Office.DrawingPatternType PatternType { get; set; }
	}
	public partial class DrawingSolidFill : DevExpress.Office.Drawing.IDrawingFill {
		public DrawingSolidFill() { }
		public DrawingSolidFill(object p0) { }
		public static dynamic Create(object p0, object p1) { return default; }
		public static DevExpress.Office.Drawing.IDrawingFill Create(object p0, System.Drawing.Color p1) { return default; }
		public virtual void Visit(object p0) { }
		public virtual dynamic Color { get; set; }
		public virtual dynamic FillType { get; set; }
	}
	public partial class DrawingStrokeUnderlineChangedHistoryItem {
		public DrawingStrokeUnderlineChangedHistoryItem() { }
	}
	public partial class DrawingTextBodyProperties {
		public DrawingTextBodyProperties() { }
		public virtual void AssignInfo(DevExpress.Office.DrawingTextBodyInfo p0) { }
		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }
		public virtual void SetAutoFitCore(DevExpress.Office.IDrawingTextAutoFit p0) { }
		public virtual void SetAutoFitCore(object p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetText3DCore(DevExpress.Office.IDrawingText3D p0) { }
		public virtual dynamic Anchor { get; set; }
		public virtual bool AnchorCenter { get; set; }
		public virtual DevExpress.Office.IDrawingTextAutoFit AutoFit { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual bool FromWordArt { get; set; }
		public virtual dynamic HorizontalOverflow { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic Inset { get; set; }
		public virtual int NumberOfColumns { get; set; }
		public virtual dynamic PresetAdjustValues { get; set; }
		public virtual dynamic PresetTextWarp { get; set; }
		public virtual bool RightToLeftColumns { get; set; }
		public virtual dynamic Rotation { get; set; }
		public virtual DevExpress.Office.Scene3DProperties Scene3D { get; set; }
		public virtual dynamic SpaceBetweenColumns { get; set; }
		public virtual DevExpress.Office.IDrawingText3D Text3D { get; set; }
		public virtual dynamic TextWrapping { get; set; }
		public virtual bool UprightText { get; set; }
		public virtual dynamic VerticalOverflow { get; set; }
		public virtual dynamic VerticalText { get; set; }
	}
	public partial class DrawingTextBodyPropertiesAutoFitChangedHistoryItem {
		public DrawingTextBodyPropertiesAutoFitChangedHistoryItem() { }
	}
	public partial class DrawingTextBodyPropertiesText3DChangedHistoryItem {
		public DrawingTextBodyPropertiesText3DChangedHistoryItem() { }
	}
	public partial class DrawingTextCharacterProperties {
		public DrawingTextCharacterProperties() { }
		public virtual void BeginUpdate() { }
		public virtual void CopyFrom(DevExpress.Office.Drawing.DrawingTextCharacterProperties p0) { }
		public virtual void EndUpdate() { }
		public virtual dynamic ResetToStyle() { return default; }
		public virtual void SetAlternateLanguageCore(System.Globalization.CultureInfo p0) { }
		public virtual void SetDrawingFillCore(DevExpress.Office.Drawing.IDrawingFill p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetLanguageCore(System.Globalization.CultureInfo p0) { }
		public virtual void SetStrokeUnderlineCore(object p0) { }
		public virtual void SetUnderlineFillCore(object p0) { }
		public virtual dynamic AlternateLanguage { get; set; }
		public virtual bool ApplyFontSize { get; set; }
		public virtual dynamic Baseline { get; set; }
		public virtual dynamic Bold { get; set; }
		public virtual string Bookmark { get; set; }
		public virtual dynamic Caps { get; set; }
		public virtual DevExpress.Office.DrawingTextFont ComplexScript { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual DevExpress.Office.DrawingTextFont EastAsian { get; set; }
		public virtual DevExpress.Office.Drawing.ContainerEffect Effects { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual int FontSize { get; set; }
		public virtual DevExpress.Office.DrawingColor Highlight { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsDefault { get; set; }
		public virtual dynamic Italic { get; set; }
		public virtual int Kerning { get; set; }
		public virtual dynamic Language { get; set; }
		public virtual dynamic Latin { get; set; }
		public virtual bool NormalizeHeight { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual DevExpress.Office.Drawing.Outline Outline { get; set; }
		public virtual int Spacing { get; set; }
		public virtual dynamic Strikethrough { get; set; }
		public virtual dynamic StrokeUnderline { get; set; }
		public virtual DevExpress.Office.DrawingTextFont Symbol { get; set; }
		public virtual dynamic Underline { get; set; }
		public virtual dynamic UnderlineFill { get; set; }
	}
	public partial class DrawingTextCharacterPropertiesBookmarkChangedHistoryItem {
		public DrawingTextCharacterPropertiesBookmarkChangedHistoryItem() { }
	}
	public partial class DrawingTextFieldIdPropertyChangedHistoryItem {
		public DrawingTextFieldIdPropertyChangedHistoryItem() { }
	}
	public partial class DrawingTextFieldTypePropertyChangedHistoryItem {
		public DrawingTextFieldTypePropertyChangedHistoryItem() { }
	}
	public partial class DrawingTextFontByteChangedHistoryItem {
		public DrawingTextFontByteChangedHistoryItem() { }
	}
	public partial class DrawingTextFontStringChangedHistoryItem {
		public DrawingTextFontStringChangedHistoryItem() { }
	}
	public partial class DrawingTextInsetChangeHistoryItem {
		public DrawingTextInsetChangeHistoryItem() { }
	}
	public partial class DrawingTextInsetHasValuesChangeHistoryItem {
		public DrawingTextInsetHasValuesChangeHistoryItem() { }
	}
	public partial class DrawingTextNormalAutoFit : DevExpress.Office.IDrawingTextAutoFit {
		public DrawingTextNormalAutoFit() { }
		public DrawingTextNormalAutoFit(object p0) { }
		public virtual void SetFontScale(int p0) { }
		public virtual void SetLineSpaceReduction(int p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic FontScale { get; set; }
		public virtual dynamic LineSpaceReduction { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class DrawingTextParagraph {
		public DrawingTextParagraph() { }
		public DrawingTextParagraph(object p0) { }
		public virtual int GetLineSpacingPoints() { return default; }
		public virtual int GetSpacingAfterPoints() { return default; }
		public virtual int GetSpacingBeforePoints() { return default; }
		public virtual bool ApplyEndRunProperties { get; set; }
		public virtual bool ApplyParagraphProperties { get; set; }
		public virtual DevExpress.Office.Drawing.DrawingTextCharacterProperties EndRunProperties { get; set; }
		public virtual dynamic ParagraphProperties { get; set; }
		public virtual dynamic Runs { get; set; }
	}
	public partial class DrawingTextParagraphInfoIndexChangeHistoryItem {
		public DrawingTextParagraphInfoIndexChangeHistoryItem() { }
	}
	public partial class DrawingTextParagraphOptionsChangedHistoryItem {
		public DrawingTextParagraphOptionsChangedHistoryItem() { }
	}
	public partial class DrawingTextParagraphProperties {
		public DrawingTextParagraphProperties() { }
		public virtual void AssignTextParagraphInfoIndex(int p0) { }
		public virtual void AssignTextSpacingInfoIndex(int p0, int p1) { }
		public virtual void SetBulletCore(object p0, DevExpress.Office.IDrawingBullet p1) { }
		public virtual dynamic Bullets { get; set; }
		public virtual DevExpress.Office.Drawing.DrawingTextCharacterProperties DefaultCharacterProperties { get; set; }
		public virtual dynamic Indent { get; set; }
		public virtual dynamic Margin { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual bool RightToLeft { get; set; }
		public virtual dynamic Spacings { get; set; }
		public virtual DevExpress.Office.DrawingTextTabStopCollection TabStopList { get; set; }
		public virtual dynamic TextAlignment { get; set; }
		public virtual dynamic TextIndentLevel { get; set; }
		public virtual dynamic TextParagraphInfoIndex { get; set; }
		public virtual dynamic TextSpacingInfoIndexes { get; set; }
	}
	public partial class DrawingTextParagraphPropertiesBulletChangedHistoryItem {
		public DrawingTextParagraphPropertiesBulletChangedHistoryItem() { }
	}
	public partial class DrawingTextRun : DevExpress.Office.Drawing.IDrawingTextRun {
		public DrawingTextRun() { }
		public DrawingTextRun(object p0, string p1) { }
		public DrawingTextRun(object p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic RunProperties { get; set; }
		public virtual string Text { get; set; }
	}
	public partial class DrawingTextRunTextPropertyChangedHistoryItem {
		public DrawingTextRunTextPropertyChangedHistoryItem() { }
	}
	public partial class DrawingTextSpacingInfoIndexChangeHistoryItem {
		public DrawingTextSpacingInfoIndexChangeHistoryItem() { }
	}
	public enum DrawingTextStrikeType {
		Single,
		None,
	}
	public partial class DrawingTextTabStop {
		public DrawingTextTabStop() { }
		public DrawingTextTabStop(DevExpress.Office.DrawingTextTabAlignmentType p0, int p1) { }
		public DrawingTextTabStop(DevExpress.Office.DrawingTextTabAlignmentType p0) { }
		public virtual dynamic Alignment { get; set; }
		public virtual bool HasPosition { get; set; }
		public virtual dynamic Position { get; set; }
	}
	public enum DrawingTextUnderlineType {
		Single,
		None,
	}
	public enum DrawingTextVerticalTextType {
		Vert270,
		WordArtVertical,
	}
	public partial class DrawingUnderlineFillChangedHistoryItem {
		public DrawingUnderlineFillChangedHistoryItem() { }
	}
	public partial class DrawingValueConverter {
		public DrawingValueConverter() { }
		public static double FromPercentage(object p0) { return default; }
		public static double FromPercentage(int p0) { return default; }
		public static double FromPositiveFixedAngle(object p0) { return default; }
		public static int ToPercentage(double p0) { return default; }
		public static int ToPercentage(object p0) { return default; }
		public static int ToPositiveFixedAngle(double p0) { return default; }
	}
	public partial class DuotoneEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public DuotoneEffect() { }
		public DuotoneEffect(DevExpress.Office.DrawingColor p0, DevExpress.Office.DrawingColor p1) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.DrawingColor FirstColor { get; set; }
		public virtual DevExpress.Office.DrawingColor SecondColor { get; set; }
	}
	public partial class Effect : DevExpress.Office.Drawing.IDrawingEffect {
		public Effect() { }
		public Effect(string p0) { }
		public virtual void Visit(object p0) { }
		public virtual string Reference { get; set; }
	}
	public partial class FillEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public FillEffect() { }
		public FillEffect(DevExpress.Office.Drawing.IDrawingFill p0) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.Drawing.IDrawingFill Fill { get; set; }
	}
	public partial class FillOverlayEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public FillOverlayEffect() { }
		public FillOverlayEffect(DevExpress.Office.Drawing.IDrawingFill p0, object p1) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic BlendMode { get; set; }
		public virtual DevExpress.Office.Drawing.IDrawingFill Fill { get; set; }
	}
	public partial class FillRectangleHistoryItem {
		public FillRectangleHistoryItem() { }
	}
	public enum FloatingContainerNotificationActions {
		Move,
		None,
	}
	public partial class FontInfo {
		public FontInfo() { }
		public virtual dynamic GetBaseAscentAndFree(object p0) { return default; }
		public virtual dynamic GetBaseDescent(object p0) { return default; }
		public virtual dynamic AscentAndFree { get; set; }
		public virtual bool Bold { get; set; }
		public virtual dynamic Descent { get; set; }
		public virtual dynamic Font { get; set; }
		public virtual bool Italic { get; set; }
		public virtual float MaxDigitWidth { get; set; }
		public virtual dynamic Name { get; set; }
		public virtual float Size { get; set; }
		public virtual int SpaceWidth { get; set; }
		public virtual bool Strikeout { get; set; }
		public virtual dynamic SubscriptOffset { get; set; }
		public virtual dynamic SuperscriptOffset { get; set; }
		public virtual dynamic TextRotation { get; set; }
		public virtual bool Underline { get; set; }
	}
	public partial class FontInfoMeasurer {
		public FontInfoMeasurer() { }
		public virtual dynamic MeasureString(string p0, DevExpress.Office.Drawing.FontInfo p1) { return default; }
	}
	public partial class GdiMeasurementAndDrawingStrategyBase {
		public GdiMeasurementAndDrawingStrategyBase() { }
		public GdiMeasurementAndDrawingStrategyBase(object p0) { }
		public virtual DevExpress.Office.Drawing.Painter CreateDocumentPainter(DevExpress.Office.Drawing.IDrawingSurface p0) { return default; }
	}
	public partial class GdiPlusMeasurementAndDrawingStrategyBase {
		public GdiPlusMeasurementAndDrawingStrategyBase() { }
		public GdiPlusMeasurementAndDrawingStrategyBase(object p0) { }
		public virtual DevExpress.Office.Drawing.Painter CreateDocumentPainter(DevExpress.Office.Drawing.IDrawingSurface p0) { return default; }
	}
	public partial class GlowEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public GlowEffect() { }
		public GlowEffect(DevExpress.Office.DrawingColor p0, long p1) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.DrawingColor Color { get; set; }
		public virtual dynamic Radius { get; set; }
	}
	public partial class GradientFillRectPropertyChangedHistoryItem {
		public GradientFillRectPropertyChangedHistoryItem() { }
	}
	public partial class GradientStop : DevExpress.Office.Drawing.DrawingGradientStop {
		public GradientStop() { }
		public virtual dynamic Color { get; set; }
		public virtual int Position { get; set; }
	}
	public partial interface GradientStopCollection {
		DevExpress.Office.Drawing.GradientStop this[int p0] { get; }
		void Add(double p0, System.Drawing.Color p1);
		void Clear();
		void RemoveAt(int p0);
		int Count { get; }
	}
	public partial class GradientStopInfo {
		public GradientStopInfo() { }
		public virtual System.Drawing.Color GetColor(object p0) { return default; }
		public virtual System.Drawing.Color Color { get; set; }
		public virtual dynamic Position { get; set; }
	}
	public partial class GradientStopPositionPropertyChangedHistoryItem {
		public GradientStopPositionPropertyChangedHistoryItem() { }
	}
	public partial class GradientTileRectPropertyChangedHistoryItem {
		public GradientTileRectPropertyChangedHistoryItem() { }
	}
	public partial class GroupShapeProperties : DevExpress.XtraSpreadsheet.Services.ShapePropertiesBase {
		public GroupShapeProperties() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual DevExpress.Office.Drawing.Transform2D ChildTransform2D { get; set; }
		public virtual DevExpress.Office.DrawingEffectStyle EffectStyle { get; set; }
		public virtual DevExpress.Office.Drawing.IDrawingFill Fill { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.Office.Drawing.Transform2D Transform2D { get; set; }
	}
	public partial class HSLEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public HSLEffect() { }
		public HSLEffect(int p0, int p1, int p2) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Hue { get; set; }
		public virtual dynamic Luminance { get; set; }
		public virtual dynamic Saturation { get; set; }
	}
	public partial interface IColorTransformVisitor {
		void Visit(DevExpress.Office.Utils.LuminanceModulationColorTransform p0);
		void Visit(DevExpress.Office.Utils.LuminanceOffsetColorTransform p0);
		void Visit(DevExpress.Office.Utils.LuminanceColorTransform p0);
		void Visit(DevExpress.Office.Utils.HueModulationColorTransform p0);
		void Visit(DevExpress.Office.Utils.HueOffsetColorTransform p0);
		void Visit(DevExpress.Office.Utils.HueColorTransform p0);
		void Visit(DevExpress.Office.Utils.AlphaModulationColorTransform p0);
		void Visit(DevExpress.Office.Utils.AlphaOffsetColorTransform p0);
		void Visit(DevExpress.Office.Utils.AlphaColorTransform p0);
		void Visit(DevExpress.Office.Drawing.ShadeColorTransform p0);
		void Visit(DevExpress.Office.Utils.TintColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.InverseGammaColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.GammaColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.BlueModulationColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.BlueOffsetColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.BlueColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.GreenModulationColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.GreenOffsetColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.GreenColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.RedModulationColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.RedOffsetColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.RedColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SaturationModulationColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SaturationOffsetColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.SaturationColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.GrayscaleColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.InverseColorTransform p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.ComplementColorTransform p0);
	}
	public partial interface IConnector {
		DevExpress.XtraSpreadsheet.Model.ConnectionShapeContainer Clone();
		void ForceDisconnect(int p0);
		void ForceMove(float p0, float p1);
		float GetAllowedOffsetX(float p0);
		float GetAllowedOffsetY(float p0);
		void Invalidate();
		bool HasTwoConnections { get; }
	}
	public partial interface IDrawingBulletVisitor {
		void Visit(DevExpress.Office.Utils.DrawingBulletSizePoints p0);
		void Visit(DevExpress.Office.Utils.DrawingBulletSizePercentage p0);
		void Visit(DevExpress.Office.DrawingTextFont p0);
		void Visit(DevExpress.Office.DrawingColor p0);
		void Visit(DevExpress.Office.Drawing.DrawingBlip p0);
		void Visit(DevExpress.Office.Utils.DrawingBulletCharacter p0);
		void Visit(DevExpress.Office.Utils.DrawingBulletAutoNumbered p0);
		void VisitBulletColorFollowText();
		void VisitBulletSizeFollowText();
		void VisitBulletTypefaceFollowText();
		void VisitNoBullets();
	}
	public partial interface IDrawingEffect {
		void Visit(object p0);
	}
	public partial interface IDrawingEffectVisitor {
		void AlphaCeilingEffectVisit();
		void AlphaFloorEffectVisit();
		void GrayScaleEffectVisit();
		void Visit(DevExpress.Office.Drawing.TransformEffect p0);
		void Visit(DevExpress.Office.Drawing.TintEffect p0);
		void Visit(DevExpress.Office.Drawing.SolidColorReplacementEffect p0);
		void Visit(DevExpress.Office.Drawing.SoftEdgeEffect p0);
		void Visit(DevExpress.Office.Drawing.RelativeOffsetEffect p0);
		void Visit(DevExpress.Office.Drawing.ReflectionEffect p0);
		void Visit(DevExpress.Office.Drawing.PresetShadowEffect p0);
		void Visit(DevExpress.Office.Drawing.OuterShadowEffect p0);
		void Visit(DevExpress.Office.Drawing.LuminanceEffect p0);
		void Visit(DevExpress.Office.Drawing.InnerShadowEffect p0);
		void Visit(DevExpress.Office.Drawing.HSLEffect p0);
		void Visit(DevExpress.Office.Drawing.GlowEffect p0);
		void Visit(DevExpress.Office.Drawing.FillOverlayEffect p0);
		void Visit(DevExpress.Office.Drawing.FillEffect p0);
		void Visit(DevExpress.Office.Drawing.Effect p0);
		void Visit(DevExpress.Office.Drawing.DuotoneEffect p0);
		void Visit(DevExpress.Office.Drawing.ContainerEffect p0);
		void Visit(DevExpress.Office.Drawing.ColorChangeEffect p0);
		void Visit(DevExpress.Office.Drawing.BlurEffect p0);
		void Visit(DevExpress.Office.Drawing.BlendEffect p0);
		void Visit(DevExpress.Office.Drawing.BiLevelEffect p0);
		void Visit(DevExpress.Office.Drawing.AlphaReplaceEffect p0);
		void Visit(DevExpress.Office.Drawing.AlphaOutsetEffect p0);
		void Visit(DevExpress.Office.Drawing.AlphaModulateFixedEffect p0);
		void Visit(DevExpress.Office.Drawing.AlphaModulateEffect p0);
		void Visit(DevExpress.Office.Drawing.AlphaInverseEffect p0);
		void Visit(DevExpress.Office.Drawing.AlphaBiLevelEffect p0);
	}
	public partial interface IDrawingFill {
		void Visit(object p0);
		dynamic FillType { get; }
	}
	public partial interface IDrawingFillVisitor {
		void Visit(DevExpress.Office.Drawing.DrawingBlipFill p0);
		void Visit(DevExpress.Office.Drawing.DrawingGradientFill p0);
		void Visit(DevExpress.Office.Drawing.DrawingPatternFill p0);
		void Visit(DevExpress.Office.Drawing.DrawingSolidFill p0);
		void Visit(DevExpress.Office.Utils.DrawingFill p0);
	}
	public partial interface IDrawingLocks {
	}
	public partial interface IDrawingSurface {
	}
	public partial interface IDrawingText3DVisitor {
		void Visit(DevExpress.Office.Utils.DrawingText3DFlatText p0);
		void Visit(DevExpress.Office.Utils.Shape3DProperties p0);
	}
	public partial interface IDrawingTextAutoFitVisitor {
		void Visit(DevExpress.Office.Drawing.DrawingTextNormalAutoFit p0);
		void VisitAutoFitNone();
		void VisitAutoFitShape();
	}
	public partial interface IDrawingTextRun {
		void Visit(object p0);
		dynamic RunProperties { get; }
		string Text { get; }
	}
	public partial interface IDrawingTextRunVisitor {
		void Visit(DevExpress.Office.Utils.DrawingTextLineBreak p0);
		void Visit(DevExpress.Office.Utils.DrawingTextField p0);
		void Visit(DevExpress.Office.Drawing.DrawingTextRun p0);
	}
	public partial interface IFloatingContainer {
		void ApplyToDrawingObject(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		void CheckAnchorPoints(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		void EnlargeHeight(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1, bool p2);
		void EnlargeWidth(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1, bool p2);
		DevExpress.XtraSpreadsheet.Model.AnchorData GetAnchorData(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		DevExpress.XtraSpreadsheet.Model.AnchorType GetAnchorType(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		float GetCoordinateX(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		float GetCoordinateY(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		DevExpress.XtraSpreadsheet.Model.AnchorPoint GetFrom(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		float GetHeight(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		DevExpress.XtraSpreadsheet.Model.AnchorType GetResizingAnchorType();
		DevExpress.XtraSpreadsheet.Model.AnchorType GetResizingBehavior(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		DevExpress.XtraSpreadsheet.Model.AnchorPoint GetTo(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		float GetWidth(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		void Move(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1, float p2);
		void MoveOnDrag(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1, float p2, float p3);
		void NormalizeAnchorPoints(DevExpress.XtraSpreadsheet.Model.DrawingObject p0);
		void OnRangeInserting(DevExpress.XtraSpreadsheet.Model.InsertRangeNotificationContext p0);
		void OnRangeRemoving(DevExpress.XtraSpreadsheet.Model.RemoveRangeNotificationContext p0);
		void ReduceHeight(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1, bool p2);
		void ReduceWidth(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1, bool p2);
		void SetAnchorType(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, DevExpress.XtraSpreadsheet.Model.AnchorType p1);
		void SetCoordinateX(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1);
		void SetCoordinateY(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1);
		void SetFrom(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, DevExpress.XtraSpreadsheet.Model.AnchorPoint p1);
		void SetHeight(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1);
		void SetIndependentHeight(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1);
		void SetIndependentWidth(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1);
		void SetResizingBehavior(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, DevExpress.XtraSpreadsheet.Model.AnchorType p1);
		void SetRotation(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, int p1);
		void SetTo(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, DevExpress.XtraSpreadsheet.Model.AnchorPoint p1);
		void SetWidth(DevExpress.XtraSpreadsheet.Model.DrawingObject p0, float p1);
		DevExpress.Office.Drawing.ISupportsNoChangeAspect Locks { get; set; }
	}
	public partial class InnerShadowEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public InnerShadowEffect() { }
		public InnerShadowEffect(DevExpress.Office.DrawingColor p0, object p1, long p2) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic BlurRadius { get; set; }
		public virtual DevExpress.Office.DrawingColor Color { get; set; }
		public virtual dynamic OffsetShadow { get; set; }
	}
	public partial interface IPathInstruction {
		void Visit(object p0);
	}
	public partial interface IPathInstructionWalker {
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PathQuadraticBezier p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PathMove p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PathLine p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PathCubicBezier p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PathClose p0);
		void Visit(DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.PathArc p0);
	}
	public partial interface ISupportsFloatingContainerNotifications {
	}
	public partial interface ISupportsInvalidate {
		void Invalidate();
	}
	public partial interface ISupportsNoChangeAspect {
		bool NoChangeAspect { get; }
	}
	public partial class LuminanceEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public LuminanceEffect() { }
		public LuminanceEffect(int p0, int p1) { }
		public virtual void Visit(object p0) { }
		public virtual int Bright { get; set; }
		public virtual int Contrast { get; set; }
	}
	public partial class ModelAdjustableRectHistoryItem {
		public ModelAdjustableRectHistoryItem() { }
	}
	public partial class ModelShapeConnection {
		public ModelShapeConnection() { }
		public ModelShapeConnection(string p0, string p1, string p2) { }
		public virtual dynamic Angle { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual dynamic X { get; set; }
		public virtual dynamic Y { get; set; }
	}
	public partial class ModelShapeGuide {
		public ModelShapeGuide() { }
		public ModelShapeGuide(string p0, string p1) { }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual dynamic Formula { get; set; }
		public virtual string Name { get; set; }
	}
	public partial class ModelShapeGuideFormulaHistoryItem {
		public ModelShapeGuideFormulaHistoryItem() { }
	}
	public partial class ModelShapePath {
		public ModelShapePath() { }
		public ModelShapePath(DevExpress.Office.IDocumentModelPart p0) { }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual bool ExtrusionOK { get; set; }
		public virtual dynamic FillMode { get; set; }
		public virtual long Height { get; set; }
		public virtual dynamic Instructions { get; set; }
		public virtual bool Stroke { get; set; }
		public virtual long Width { get; set; }
	}
	public partial class ModelShapePathFillModeHistoryItem {
		public ModelShapePathFillModeHistoryItem() { }
	}
	public partial class MoveFloatingObjectResult {
		public MoveFloatingObjectResult() { }
		public virtual float RealOffsetX { get; set; }
		public virtual float RealOffsetY { get; set; }
	}
	public partial class OuterShadowEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public OuterShadowEffect() { }
		public OuterShadowEffect(DevExpress.Office.DrawingColor p0, object p1) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.DrawingColor Color { get; set; }
		public virtual dynamic Info { get; set; }
	}
	public partial class Outline : DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.IStrokeUnderline {
		public Outline() { }
		public Outline(object p0) { }
		public virtual void BeginUpdate() { }
		public virtual void CopyFrom(DevExpress.Office.Drawing.Outline p0) { }
		public virtual void EndUpdate() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual DevExpress.Office.Drawing.OutlineCompoundType CompoundType { get; set; }
		public virtual DevExpress.Office.Drawing.OutlineDashing Dashing { get; set; }
		public virtual dynamic EndCapStyle { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual bool HasCompoundType { get; set; }
		public virtual bool HasDashing { get; set; }
		public virtual bool HasEndCapStyle { get; set; }
		public virtual bool HasLineJoinStyle { get; set; }
		public virtual bool HasMiterLimit { get; set; }
		public virtual bool HasWidth { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadSize HeadLength { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadType HeadType { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadSize HeadWidth { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic JoinStyle { get; set; }
		public virtual dynamic MiterLimit { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadSize TailLength { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadType TailType { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadSize TailWidth { get; set; }
		public virtual dynamic Type { get; set; }
		public virtual dynamic Width { get; set; }
	}
	public enum OutlineCompoundType {
		Single,
		Double,
		ThickThin,
		ThinThick,
		Triple,
	}
	public enum OutlineDashing {
		Solid,
		Dash,
		Dot,
		DashDot,
		SystemDash,
		SystemDot,
		SystemDashDot,
		LongDash,
		LongDashDot,
		LongDashDotDot,
		SystemDashDotDot,
	}
	public partial class Painter {
		public Painter() { }
		public static void DrawLine(System.Drawing.Pen p0, float p1, float p2, float p3, float p4) { }
	}
	public partial class PatternTypePropertyChangedHistoryItem {
		public PatternTypePropertyChangedHistoryItem() { }
	}
	public partial class PointD {
		public PointD() { }
		public PointD(double p0, double p1) { }
		public virtual double X { get; set; }
		public virtual double Y { get; set; }
	}
	public partial class PresetShadowEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public PresetShadowEffect() { }
		public PresetShadowEffect(DevExpress.Office.DrawingColor p0, DevExpress.Office.PresetShadowType p1, object p2) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.DrawingColor Color { get; set; }
		public virtual dynamic OffsetShadow { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public enum RectangleAlignType {
	}
	public partial class ReflectionEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public ReflectionEffect() { }
		public ReflectionEffect(DevExpress.Office.ReflectionOpacityInfo p0, object p1) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic OuterShadowEffectInfo { get; set; }
		public virtual DevExpress.Office.ReflectionOpacityInfo ReflectionOpacity { get; set; }
	}
	public partial class RelativeOffsetEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public RelativeOffsetEffect() { }
		public RelativeOffsetEffect(int p0, int p1) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic OffsetX { get; set; }
		public virtual dynamic OffsetY { get; set; }
	}
	public partial class Scene3DCameraRotationInfoIndexChangeHistoryItem {
		public Scene3DCameraRotationInfoIndexChangeHistoryItem() { }
	}
	public partial class Scene3DLightRigRotationInfoIndexChangeHistoryItem {
		public Scene3DLightRigRotationInfoIndexChangeHistoryItem() { }
	}
	public partial class Scene3DPropertiesInfoIndexChangeHistoryItem {
		public Scene3DPropertiesInfoIndexChangeHistoryItem() { }
	}
	public partial class Scene3DVectorCoordinateChangeHistoryItem {
		public Scene3DVectorCoordinateChangeHistoryItem() { }
	}
	public partial class ShadeColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public ShadeColorTransform() { }
		public ShadeColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class Shape3DPropertiesPresetMaterialTypeHistoryItem {
		public Shape3DPropertiesPresetMaterialTypeHistoryItem() { }
	}
	public partial class Shape3DPropertiesPresetTypeHistoryItem {
		public Shape3DPropertiesPresetTypeHistoryItem() { }
	}
	public partial class ShapeGeometryPreset {
		public ShapeGeometryPreset() { }
		public static implicit operator DevExpress.Office.Drawing.ShapeGeometryPreset(DevExpress.Office.Drawing.ShapePreset p0) { return default; }
		public static implicit operator DevExpress.Office.Drawing.ShapePreset(DevExpress.Office.Drawing.ShapeGeometryPreset p0) { return default; }
		public static DevExpress.Office.Drawing.ShapeGeometryPreset Custom { get; set; }
	}
	public enum ShapePreset {
		None,
		WedgeRectCallout,
		WedgeRoundRectCallout,
		WedgeEllipseCallout,
		CloudCallout,
		Callout1,
		Callout2,
		Callout3,
		LineCallout1,
		LineCallout2,
		LineCallout3,
		AccentCallout1,
		AccentCallout2,
		AccentCallout3,
		BorderCallout1,
		BorderCallout2,
		BorderCallout3,
		Rect,
		Undefined,
		BentConnector2,
		BentConnector3,
		BentConnector4,
		BentConnector5,
		CurvedConnector2,
		CurvedConnector3,
		CurvedConnector4,
		CurvedConnector5,
		StraightConnector1,
		Line,
		TextBox,
		ArrowLine,
		Elbow,
		CurvedLine,
		Rectangle,
		RoundedRectangle,
		Snip1Rectangle,
		Snip2SameRectangle,
		Snip2DiagonalRectangle,
		SnipRoundRectangle,
		Round1Rectangle,
		Round2SameRectangle,
		Round2DiagonalRectangle,
		Ellipse,
		Triangle,
		RightTriangle,
		Parallelogram,
		Trapezoid,
		Diamond,
		Pentagon,
		Hexagon,
		Heptagon,
		Octagon,
		Decagon,
		Dodecagon,
		Pie,
		Chord,
		Teardrop,
		Frame,
		HalfFrame,
		L,
		DiagonalStripe,
		Cross,
		Plaque,
		Can,
		Cube,
		Bevel,
		Donut,
		NoSmoking,
		BlockArc,
		SmileyFace,
		Heart,
		LightningBolt,
		Sun,
		Moon,
		BracketPair,
		BracePair,
		LeftBracket,
		RightBracket,
		LeftBrace,
		RightBrace,
		RightArrow,
		LeftArrow,
		UpArrow,
		DownArrow,
		LeftRightArrow,
		UpDownArrow,
		QuadArrow,
		LeftRightUpArrow,
		BentArrow,
		UTurnArrow,
		LeftUpArrow,
		BentUpArrow,
		CurvedRightArrow,
		CurvedLeftArrow,
		CurvedUpArrow,
		CurvedDownArrow,
		StripedRightArrow,
		NotchedRightArrow,
		HomePlate,
		Chevron,
		RightArrowCallout,
		DownArrowCallout,
		LeftArrowCallout,
		UpArrowCallout,
		LeftRightArrowCallout,
		QuadArrowCallout,
		CircularArrow,
		MathPlus,
		MathMinus,
		MathMultiply,
		MathDivide,
		MathEqual,
		MathNotEqual,
		Process,
		AlternateProcess,
		Decision,
		FlowChartData,
		PredefinedProcess,
		InternalStorage,
		Document,
		MultiDocument,
		Terminator,
		Preparation,
		ManualInput,
		ManualOperation,
		Connector,
		OffpageConnector,
		Card,
		PunchedTape,
		SummingJunction,
		Or,
		Collate,
		Sort,
		Extract,
		Merge,
		StoredData,
		SequentialAccessStorage,
		Magnetic,
		DirectAccessStorage,
		Display,
		Explosion1,
		Explosion2,
		Star4,
		Star5,
		Star6,
		Star7,
		Star8,
		Star10,
		Star12,
		Star16,
		Star24,
		Star32,
		UpRibbon,
		DownRibbon,
		CurvedUpRibbon,
		CurvedDownRibbon,
		VerticalScroll,
		HorizontalScroll,
		Wave,
		DoubleWave,
		SquareCallout,
		RoundedRectangularCallout,
		OvalCallout,
		CalloutAccent1,
		CalloutAccent2,
		CalloutAccent3,
		CalloutNoBorder1,
		CalloutNoBorder2,
		CalloutNoBorder3,
		CalloutBorderAndAccent1,
		CalloutBorderAndAccent2,
		CalloutBorderAndAccent3,
		Custom,
	}
	public partial class ShapeProperties : DevExpress.XtraSpreadsheet.Services.ShapePropertiesBase {
		public ShapeProperties() { }
		public ShapeProperties(object p0) { }
		public ShapeProperties(object p0, object p1) { }
		public ShapeProperties(DevExpress.Office.IDocumentModel p0) { }
		public ShapeProperties(DevExpress.Office.IDocumentModel p0, DevExpress.Office.Drawing.Transform2D p1) { }
		public virtual event System.EventHandler<DevExpress.Office.OfficePropertyChangedEventArgs> PropertyChanged;
		public virtual void CopyFrom(DevExpress.Office.Drawing.ShapeProperties p0) { }
		public virtual void CopyFrom(object p0) { }
		public virtual dynamic GetShapeGeometry() { return default; }
		public virtual void InvalidateParent() { }
		public virtual bool IsConnectionShape() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic CustomGeometry { get; set; }
		public virtual DevExpress.Office.IDocumentModel DocumentModel { get; set; }
		public virtual DevExpress.Office.IDocumentModelPart DocumentModelPart { get; set; }
		public virtual dynamic EffectStyle { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic Notifier { get; set; }
		public virtual DevExpress.Office.Drawing.Outline Outline { get; set; }
		public virtual dynamic OutlineType { get; set; }
		public virtual dynamic Parent { get; set; }
		public virtual dynamic PresetAdjustList { get; set; }
		public static dynamic PresetAdjustListPropertyKey { get; set; }
		public virtual DevExpress.Office.Drawing.ShapePreset ShapeType { get; set; }
		public static dynamic ShapeTypePropertyKey { get; set; }
		public virtual DevExpress.Office.Drawing.Transform2D Transform2D { get; set; }
	}
	public partial class ShapesWordBreakProvider {
		public ShapesWordBreakProvider() { }
	}
	public partial class SoftEdgeEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public SoftEdgeEffect() { }
		public SoftEdgeEffect(long p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Radius { get; set; }
	}
	public partial class SolidColorReplacementEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public SolidColorReplacementEffect() { }
		public SolidColorReplacementEffect(DevExpress.Office.DrawingColor p0) { }
		public virtual void Visit(object p0) { }
		public virtual DevExpress.Office.DrawingColor Color { get; set; }
	}
	public partial class SourceRectangleHistoryItem {
		public SourceRectangleHistoryItem() { }
	}
	public enum TileFlipType {
	}
	public partial class TintEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public TintEffect() { }
		public TintEffect(int p0, int p1) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Amount { get; set; }
		public virtual dynamic Hue { get; set; }
	}
	public partial class Transform2D {
		public virtual DevExpress.Office.Drawing.Transform2D Clone() { return default; }
		public virtual dynamic Parent { get; set; }
		public virtual void CheckRotationAndSwapBox() { }
		public virtual event System.EventHandler<DevExpress.Office.OfficePropertyChangedEventArgs> PropertyChanged;
		public virtual void Write(System.IO.BinaryWriter p0) { }
		public virtual void Write(DevExpress.Office.History.IHistoryWriter p0) { }
		public Transform2D() { }
		public Transform2D(object p0) { }
		public virtual void CopyFrom(DevExpress.Office.Drawing.Transform2D p0) { }
		public virtual float GetRotationAngleInDegrees() { return default; }
		public virtual void Read(System.IO.BinaryReader p0) { }
		public virtual void SetCxCore(object p0) { }
		public virtual void SetCxCore(float p0) { }
		public virtual void SetCyCore(object p0) { }
		public virtual void SetCyCore(float p0) { }
		public virtual void SetFlipHCore(bool p0) { }
		public virtual void SetFlipVCore(bool p0) { }
		public virtual void SetOffsetXCore(object p0) { }
		public virtual void SetOffsetXCore(float p0) { }
		public virtual void SetOffsetYCore(object p0) { }
		public virtual void SetOffsetYCore(float p0) { }
		public virtual void SetRotationCore(int p0) { }
		public virtual dynamic Cx { get; set; }
		public virtual dynamic Cy { get; set; }
		public virtual dynamic FlipH { get; set; }
		public virtual dynamic FlipV { get; set; }
		public virtual dynamic OffsetX { get; set; }
		public virtual dynamic OffsetY { get; set; }
		public virtual int Rotation { get; set; }
	}
	public partial class TransformEffect : DevExpress.Office.Drawing.IDrawingEffect {
		public TransformEffect() { }
		public TransformEffect(object p0, object p1, object p2) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic CoordinateShift { get; set; }
		public virtual dynamic ScalingFactor { get; set; }
		public virtual dynamic SkewAngles { get; set; }
	}
	public partial class UriBasedOfficeImage {
		public UriBasedOfficeImage() { }
		public UriBasedOfficeImage(string p0, int p1, int p2, object p3, bool p4, bool p5) { }
		protected virtual void RaiseLoaded() { }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		public virtual dynamic DocumentModelChangeActionsCalculator { get; set; }
		public virtual dynamic DocumentModelChangeType { get; set; }
		public virtual dynamic SizeInTwips { get; set; }
	}
	public partial class VmlCoordUnit {
		public VmlCoordUnit() { }
		public VmlCoordUnit(int p0, int p1) { }
		public virtual dynamic X { get; set; }
		public virtual dynamic Y { get; set; }
	}
	public enum VmlExtensionHandlingBehavior {
		Edit,
	}
}
