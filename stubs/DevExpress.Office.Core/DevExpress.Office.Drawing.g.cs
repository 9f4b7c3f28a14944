// Stand-in for namespace DevExpress.Office.Drawing (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Drawing {
	public partial class AdjustableAngle {
		public AdjustableAngle() { }
		public AdjustableAngle(object p0, object p1) { }
	}
	public partial class AdjustableCoordinate {
		public AdjustableCoordinate() { }
		public AdjustableCoordinate(object p0, object p1) { }
	}
	public partial class AdjustablePoint {
		public AdjustablePoint() { }
		public AdjustablePoint(DevExpress.Office.Drawing.AdjustableCoordinate p0, DevExpress.Office.Drawing.AdjustableCoordinate p1) { }
	}
	public partial class AlphaBiLevelEffect {
		public AlphaBiLevelEffect() { }
	}
	public partial class AlphaInverseEffect {
		public AlphaInverseEffect() { }
	}
	public partial class AlphaModulateEffect {
		public AlphaModulateEffect() { }
	}
	public partial class AlphaModulateFixedEffect {
		public AlphaModulateFixedEffect() { }
	}
	public partial class AlphaOutsetEffect {
		public AlphaOutsetEffect() { }
	}
	public partial class AlphaReplaceEffect {
		public AlphaReplaceEffect() { }
	}
	public partial class ArrowheadSize {
		public ArrowheadSize() { }
	}
	public partial class ArrowheadType {
		public ArrowheadType() { }
	}
	public partial class BiLevelEffect {
		public BiLevelEffect() { }
	}
	public partial class BlendEffect {
		public BlendEffect() { }
	}
	public partial class BlurEffect {
		public BlurEffect() { }
	}
	public partial class ColorChangeEffect {
		public ColorChangeEffect() { }
	}
	public partial class ColorTransformBase {
		public ColorTransformBase() { }
	}
	public partial class ContainerEffect {
		public ContainerEffect() { }
		public virtual dynamic ApplyEffectList { get; set; }
		public virtual DevExpress.Office.Drawing.DrawingEffectCollection Effects { get; set; }
		public virtual dynamic HasEffectsList { get; set; }
		public virtual string Name { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class DrawingBlip {
		public DrawingBlip() { }
		public virtual void SetEmbedded() { }
		public virtual void SetExternal(string p0) { }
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
	public partial class DrawingEffectCollection {
		public DrawingEffectCollection() { }
		public virtual void ForEach(System.Action<object> p0) { }
		public virtual void ForEach(System.Action<DevExpress.Office.Drawing.IDrawingEffect> p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.Office.IDrawingEffect> GetEnumerator() { return default; }
		public virtual dynamic Count { get; set; }
	}
	public partial class DrawingFillPropertyChangedHistoryItem {
		public DrawingFillPropertyChangedHistoryItem() { }
	}
	public enum DrawingFillType {
		Blip,
		Gradient,
		Pattern,
		Solid,
		Picture,
		None,
		Group,
		Metafile,
		Automatic,
	}
	public partial class DrawingGradientFill : DevExpress.Office.Drawing.IDrawingFill {
		public DrawingGradientFill() { }
		public DrawingGradientFill(object p0) { }
		public virtual void AddGradientStop(DevExpress.Office.Drawing.DrawingGradientStop p0) { }
		public static DevExpress.Office.Drawing.IDrawingFill Create(object p0, object p1, object p2) { return default; }
		public virtual dynamic Angle { get; set; }
		public virtual DevExpress.Office.Model.RectangleOffset FillRect { get; set; }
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
		public virtual dynamic BackgroundColor { get; set; }
		public virtual dynamic ForegroundColor { get; set; }
		public virtual dynamic PatternType { get; set; }
	}
	public partial class DrawingSolidFill : DevExpress.Office.Drawing.IDrawingFill {
		public DrawingSolidFill() { }
		public DrawingSolidFill(object p0) { }
		public static DevExpress.Office.Drawing.IDrawingFill Create(object p0, System.Drawing.Color p1) { return default; }
		public static DevExpress.Office.Drawing.DrawingSolidFill Create(object p0, object p1) { return default; }
		public virtual dynamic Color { get; set; }
	}
	public partial class DrawingStrokeUnderlineChangedHistoryItem {
		public DrawingStrokeUnderlineChangedHistoryItem() { }
	}
	public partial class DrawingTextAutoFit {
		public DrawingTextAutoFit() { }
		public static dynamic Automatic { get; set; }
		public static dynamic None { get; set; }
		public static dynamic Shape { get; set; }
	}
	public partial class DrawingTextBodyProperties {
		public DrawingTextBodyProperties() { }
		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }
		public virtual void SetAutoFitCore(DevExpress.Office.IDrawingTextAutoFit p0) { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual void SetText3DCore(DevExpress.Office.IDrawingText3D p0) { }
		public virtual dynamic Anchor { get; set; }
		public virtual DevExpress.Office.IDrawingTextAutoFit AutoFit { get; set; }
		public virtual dynamic DocumentModel { get; set; }
		public virtual bool FromWordArt { get; set; }
		public virtual dynamic HorizontalOverflow { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual dynamic Inset { get; set; }
		public virtual dynamic PresetAdjustValues { get; set; }
		public virtual dynamic PresetTextWarp { get; set; }
		public virtual bool RightToLeftColumns { get; set; }
		public virtual DevExpress.Office.Scene3DProperties Scene3D { get; set; }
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
		public virtual bool Bold { get; set; }
		public virtual string Bookmark { get; set; }
		public virtual dynamic Caps { get; set; }
		public virtual dynamic ComplexScript { get; set; }
		public virtual dynamic DocumentModel { get; set; }
		public virtual DevExpress.Office.DrawingTextFont EastAsian { get; set; }
		public virtual dynamic Effects { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual int FontSize { get; set; }
		public virtual DevExpress.Office.DrawingColor Highlight { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual bool IsDefault { get; set; }
		public virtual bool Italic { get; set; }
		public virtual int Kerning { get; set; }
		public virtual dynamic Language { get; set; }
		public virtual dynamic Latin { get; set; }
		public virtual bool NormalizeHeight { get; set; }
		public virtual dynamic Options { get; set; }
		public virtual dynamic Outline { get; set; }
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
		public virtual dynamic FontScale { get; set; }
		public virtual dynamic LineSpaceReduction { get; set; }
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
		public virtual dynamic RightToLeft { get; set; }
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
		public DrawingTextRun(object p0) { }
		public DrawingTextRun(object p0, string p1) { }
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
	public partial class DuotoneEffect {
		public DuotoneEffect() { }
	}
	public partial class Effect {
		public Effect() { }
	}
	public partial class FillEffect {
		public FillEffect() { }
	}
	public partial class FillOverlayEffect {
		public FillOverlayEffect() { }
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
		public virtual System.Drawing.Size MeasureString(string p0, DevExpress.Office.Drawing.FontInfo p1) { return default; }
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
	public partial class GlowEffect {
		public GlowEffect() { }
	}
	public partial class GradientFillRectPropertyChangedHistoryItem {
		public GradientFillRectPropertyChangedHistoryItem() { }
	}
	public partial class GradientStop {
		public GradientStop() { }
	}
	public partial interface GradientStopCollection {
		dynamic this[int p0] { get; }
		int Count { get; }
	}
	public partial class GradientStopInfo {
		public GradientStopInfo() { }
		public virtual System.Drawing.Color Color { get; set; }
		public virtual int Position { get; set; }
	}
	public partial class GradientStopPositionPropertyChangedHistoryItem {
		public GradientStopPositionPropertyChangedHistoryItem() { }
	}
	public partial class GradientTileRectPropertyChangedHistoryItem {
		public GradientTileRectPropertyChangedHistoryItem() { }
	}
	public partial class GroupShapeProperties {
		public GroupShapeProperties() { }
		public virtual DevExpress.Office.Drawing.Transform2D ChildTransform2D { get; set; }
		public virtual DevExpress.Office.Drawing.Transform2D Transform2D { get; set; }
	}
	public partial class HSLEffect {
		public HSLEffect() { }
	}
	public partial interface IColorTransformVisitor {
	}
	public partial interface IConnector {
		DevExpress.Office.Drawing.IConnector Clone();
		void ForceDisconnect(int p0);
		void ForceMove(float p0, float p1);
		float GetAllowedOffsetX(float p0);
		float GetAllowedOffsetY(float p0);
		void Invalidate();
		bool HasTwoConnections { get; }
	}
	public partial interface IDrawingBulletVisitor {
	}
	public partial interface IDrawingEffect {
		void Visit(object p0);
	}
	public partial interface IDrawingEffectVisitor {
	}
	public partial interface IDrawingFill {
		void Visit(object p0);
		dynamic FillType { get; }
	}
	public partial interface IDrawingFillVisitor {
	}
	public partial interface IDrawingLocks {
	}
	public partial interface IDrawingSurface {
	}
	public partial interface IDrawingText3DVisitor {
	}
	public partial interface IDrawingTextAutoFitVisitor {
	}
	public partial interface IDrawingTextRun {
		void Visit(object p0);
		DevExpress.Office.Drawing.DrawingTextCharacterProperties RunProperties { get; }
		dynamic Text { get; }
	}
	public partial interface IDrawingTextRunVisitor {
	}
	public partial interface IFloatingContainer {
		void EnlargeHeight(object p0, float p1, bool p2);
		void EnlargeWidth(object p0, float p1, bool p2);
		dynamic GetAnchorData(object p0);
		dynamic GetAnchorType(object p0);
		float GetCoordinateX(object p0);
		float GetCoordinateY(object p0);
		dynamic GetFrom(object p0);
		float GetHeight(object p0);
		dynamic GetResizingAnchorType();
		dynamic GetResizingBehavior(object p0);
		dynamic GetTo(object p0);
		float GetWidth(object p0);
		void Move(object p0, float p1, float p2);
		void MoveOnDrag(object p0, float p1, float p2, float p3);
		void OnRangeInserting(object p0);
		void OnRangeRemoving(object p0);
		void ReduceHeight(object p0, float p1, bool p2);
		void ReduceWidth(object p0, float p1, bool p2);
		void SetAnchorType(object p0, object p1);
		void SetCoordinateX(object p0, float p1);
		void SetCoordinateY(object p0, float p1);
		void SetFrom(object p0, object p1);
		void SetHeight(object p0, float p1);
		void SetIndependentHeight(object p0, float p1);
		void SetIndependentWidth(object p0, float p1);
		void SetResizingBehavior(object p0, object p1);
		void SetRotation(object p0, int p1);
		void SetTo(object p0, object p1);
		void SetWidth(object p0, float p1);
		DevExpress.Office.Drawing.ISupportsNoChangeAspect Locks { get; set; }
	}
	public partial class InnerShadowEffect {
		public InnerShadowEffect() { }
	}
	public partial interface IPathInstruction {
	}
	public partial interface IPathInstructionWalker {
	}
	public partial interface ISupportsFloatingContainerNotifications {
	}
	public partial interface ISupportsInvalidate {
		void Invalidate();
	}
	public partial interface ISupportsNoChangeAspect {
		dynamic NoChangeAspect { get; }
	}
	public partial class LuminanceEffect {
		public LuminanceEffect() { }
		public virtual int Bright { get; set; }
		public virtual int Contrast { get; set; }
	}
	public partial class ModelAdjustableRectHistoryItem {
		public ModelAdjustableRectHistoryItem() { }
	}
	public partial class ModelShapeConnection {
		public ModelShapeConnection() { }
	}
	public partial class ModelShapeGuide {
		public ModelShapeGuide() { }
	}
	public partial class ModelShapeGuideFormulaHistoryItem {
		public ModelShapeGuideFormulaHistoryItem() { }
	}
	public partial class ModelShapePath {
		public ModelShapePath() { }
		public virtual dynamic DocumentModelPart { get; set; }
	}
	public partial class ModelShapePathFillModeHistoryItem {
		public ModelShapePathFillModeHistoryItem() { }
	}
	public partial class MoveFloatingObjectResult {
		public MoveFloatingObjectResult() { }
		public virtual float RealOffsetX { get; set; }
		public virtual float RealOffsetY { get; set; }
	}
	public partial class OuterShadowEffect {
		public OuterShadowEffect() { }
	}
	public partial class Outline {
		public Outline() { }
		public Outline(object p0) { }
		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }
		public virtual void SetIndexInitial(int p0) { }
		public virtual DevExpress.Office.Drawing.OutlineCompoundType CompoundType { get; set; }
		public virtual DevExpress.Office.Drawing.OutlineDashing Dashing { get; set; }
		public virtual dynamic Fill { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadSize HeadLength { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadType HeadType { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadSize HeadWidth { get; set; }
		public virtual dynamic Index { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadSize TailLength { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadType TailType { get; set; }
		public virtual DevExpress.Office.Drawing.ArrowheadSize TailWidth { get; set; }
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
	public partial class Palette {
		public Palette() { }
		public virtual dynamic this[int p0] { get { return default; } set { } }
		public virtual bool IsCustomIndexedColorTable { get; set; }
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
	public partial class PresetShadowEffect {
		public PresetShadowEffect() { }
	}
	public partial class RectangleAlignType {
		public RectangleAlignType() { }
	}
	public partial class ReflectionEffect {
		public ReflectionEffect() { }
	}
	public partial class RelativeOffsetEffect {
		public RelativeOffsetEffect() { }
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
	public partial class ShadeColorTransform {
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
	public partial class ShapeGeometryPreset : DevExpress.Office.Drawing.ShapePreset {
		public ShapeGeometryPreset() { }
		public static implicit operator DevExpress.Office.Drawing.ShapePreset(DevExpress.Office.Drawing.ShapeGeometryPreset p0) { return default; }
		public static DevExpress.Office.Drawing.ShapeGeometryPreset Custom { get; set; }
	}
	public partial class ShapePreset : DevExpress.Office.Drawing.ShapeGeometryPreset {
		public ShapePreset() { }
		public static implicit operator DevExpress.Office.Drawing.ShapeGeometryPreset(DevExpress.Office.Drawing.ShapePreset p0) { return default; }
		public static DevExpress.Office.Drawing.ShapePreset AccentCallout1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset AccentCallout2 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset AccentCallout3 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset AlternateProcess { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset ArrowLine { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset BentArrow { get; set; }
		public static dynamic BentConnector2 { get; set; }
		public static dynamic BentConnector3 { get; set; }
		public static dynamic BentConnector4 { get; set; }
		public static dynamic BentConnector5 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset BentUpArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Bevel { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset BlockArc { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset BorderCallout1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset BorderCallout2 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset BorderCallout3 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset BracePair { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset BracketPair { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Callout1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Callout2 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Callout3 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutAccent1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutAccent2 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutAccent3 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutBorderAndAccent1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutBorderAndAccent2 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutBorderAndAccent3 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutNoBorder1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutNoBorder2 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CalloutNoBorder3 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Can { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Card { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Chevron { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Chord { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CircularArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CloudCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Collate { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Connector { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Cross { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Cube { get; set; }
		public static dynamic CurvedConnector2 { get; set; }
		public static dynamic CurvedConnector3 { get; set; }
		public static dynamic CurvedConnector4 { get; set; }
		public static dynamic CurvedConnector5 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CurvedDownArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CurvedDownRibbon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CurvedLeftArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CurvedLine { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CurvedRightArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CurvedUpArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset CurvedUpRibbon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Custom { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Decagon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Decision { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset DiagonalStripe { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Diamond { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset DirectAccessStorage { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Display { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Document { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Dodecagon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Donut { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset DoubleWave { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset DownArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset DownArrowCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset DownRibbon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Elbow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Ellipse { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Explosion1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Explosion2 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Extract { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset FlowChartData { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Frame { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset HalfFrame { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Heart { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Heptagon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Hexagon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset HomePlate { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset HorizontalScroll { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset InternalStorage { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset L { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LeftArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LeftArrowCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LeftBrace { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LeftBracket { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LeftRightArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LeftRightArrowCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LeftRightUpArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LeftUpArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LightningBolt { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Line { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LineCallout1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LineCallout2 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset LineCallout3 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Magnetic { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset ManualInput { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset ManualOperation { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset MathDivide { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset MathEqual { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset MathMinus { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset MathMultiply { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset MathNotEqual { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset MathPlus { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Merge { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Moon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset MultiDocument { get; set; }
		public static dynamic None { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset NoSmoking { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset NotchedRightArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Octagon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset OffpageConnector { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Or { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset OvalCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Parallelogram { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Pentagon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Pie { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Plaque { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset PredefinedProcess { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Preparation { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Process { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset PunchedTape { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset QuadArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset QuadArrowCallout { get; set; }
		public static dynamic Rect { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Rectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset RightArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset RightArrowCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset RightBrace { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset RightBracket { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset RightTriangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Round1Rectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Round2DiagonalRectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Round2SameRectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset RoundedRectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset RoundedRectangularCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset SequentialAccessStorage { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset SmileyFace { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Snip1Rectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Snip2DiagonalRectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Snip2SameRectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset SnipRoundRectangle { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Sort { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset SquareCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star10 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star12 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star16 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star24 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star32 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star4 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star5 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star6 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star7 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Star8 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset StoredData { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset StraightConnector1 { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset StripedRightArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset SummingJunction { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Sun { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Teardrop { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Terminator { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset TextBox { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Trapezoid { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Triangle { get; set; }
		public static dynamic Undefined { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset UpArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset UpArrowCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset UpDownArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset UpRibbon { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset UTurnArrow { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset VerticalScroll { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset Wave { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset WedgeEllipseCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset WedgeRectCallout { get; set; }
		public static DevExpress.Office.Drawing.ShapePreset WedgeRoundRectCallout { get; set; }
	}
	public partial class ShapeProperties {
		public ShapeProperties() { }
		public ShapeProperties(object p0, object p1) { }
		public ShapeProperties(DevExpress.Office.IDocumentModel p0) { }
		public ShapeProperties(DevExpress.Office.IDocumentModel p0, DevExpress.Office.Drawing.Transform2D p1) { }
		public ShapeProperties(object p0) { }
		public virtual event System.EventHandler<DevExpress.Office.OfficePropertyChangedEventArgs> PropertyChanged;
		public virtual void CopyFrom(DevExpress.Office.Drawing.ShapeProperties p0) { }
		public virtual void CopyFrom(object p0) { }
		public virtual dynamic GetShapeGeometry() { return default; }
		public virtual void InvalidateParent() { }
		public virtual bool IsConnectionShape() { return default; }
		public virtual void SetIndexInitial(int p0) { }
		public virtual dynamic CustomGeometry { get; set; }
		public virtual DevExpress.Office.IDocumentModel DocumentModel { get; set; }
		public virtual dynamic DocumentModelPart { get; set; }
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
		public virtual dynamic Transform2D { get; set; }
	}
	public partial class ShapesWordBreakProvider {
		public ShapesWordBreakProvider() { }
	}
	public partial class SoftEdgeEffect {
		public SoftEdgeEffect() { }
	}
	public partial class SolidColorReplacementEffect {
		public SolidColorReplacementEffect() { }
		public virtual DevExpress.Office.DrawingColor Color { get; set; }
	}
	public partial class SourceRectangleHistoryItem {
		public SourceRectangleHistoryItem() { }
	}
	public partial class TileFlipType {
		public TileFlipType() { }
	}
	public partial class TintEffect {
		public TintEffect() { }
	}
	public partial class Transform2D {
		public Transform2D() { }
		public Transform2D(object p0) { }
		public virtual void CopyFrom(DevExpress.Office.Drawing.Transform2D p0) { }
		public virtual int GetRotationAngleInDegrees() { return default; }
		public virtual void Read(System.IO.BinaryReader p0) { }
		public virtual void SetCxCore(float p0) { }
		public virtual void SetCxCore(object p0) { }
		public virtual void SetCyCore(float p0) { }
		public virtual void SetCyCore(object p0) { }
		public virtual void SetOffsetXCore(float p0) { }
		public virtual void SetOffsetXCore(object p0) { }
		public virtual void SetOffsetYCore(float p0) { }
		public virtual void SetOffsetYCore(object p0) { }
		public virtual dynamic Cx { get; set; }
		public virtual dynamic Cy { get; set; }
		public virtual dynamic FlipH { get; set; }
		public virtual dynamic FlipV { get; set; }
		public virtual dynamic OffsetX { get; set; }
		public virtual dynamic OffsetY { get; set; }
		public virtual int Rotation { get; set; }
	}
	public partial class TransformEffect {
		public TransformEffect() { }
		public virtual dynamic CoordinateShift { get; set; }
		public virtual dynamic ScalingFactor { get; set; }
		public virtual dynamic SkewAngles { get; set; }
	}
	public partial class UriBasedOfficeImage {
		public UriBasedOfficeImage() { }
		public UriBasedOfficeImage(string p0, int p1, int p2, object p3, bool p4, bool p5) { }
		protected virtual void RaiseLoaded() { }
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
	public partial class VmlExtensionHandlingBehavior {
		public VmlExtensionHandlingBehavior() { }
	}
}
