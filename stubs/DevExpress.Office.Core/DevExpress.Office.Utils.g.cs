// Stand-in for namespace DevExpress.Office.Utils (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Utils {
	public partial class AlphaColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public AlphaColorTransform() { }
		public AlphaColorTransform(int p0) { }
		public virtual float Value { get; set; }
	}
	public partial class AlphaModulationColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public AlphaModulationColorTransform() { }
		public AlphaModulationColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class AlphaOffsetColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public AlphaOffsetColorTransform() { }
		public AlphaOffsetColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class ChunkedList<T> : System.Collections.Generic.List<T> {
		public ChunkedList() { }
	}
	public partial class CombinedHashCode {
		public CombinedHashCode() { }
		public virtual void AddInt(int p0) { }
		public virtual void AddObject(string p0) { }
		public virtual int CombinedHash32 { get; set; }
	}
	public partial class DrawingBlipBooleanProperties {
		public DrawingBlipBooleanProperties() { }
		public virtual bool PictureBiLevel { get; set; }
		public virtual bool PictureGray { get; set; }
		public virtual bool UsePictureBiLevel { get; set; }
		public virtual bool UsePictureGray { get; set; }
	}
	public partial class DrawingBlipBrightness : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingBlipBrightness() { }
		public virtual int Value { get; set; }
	}
	public partial class DrawingBlipContrast : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingBlipContrast() { }
		public virtual int Value { get; set; }
	}
	public partial class DrawingBlipIdentifier : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingBlipIdentifier() { }
		public virtual dynamic Value { get; set; }
	}
	public partial class DrawingBlipName : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingBlipName() { }
		public virtual string Data { get; set; }
	}
	public partial class DrawingBooleanProtectionProperties {
		public DrawingBooleanProtectionProperties() { }
		public virtual bool LockAspectRatio { get; set; }
		public virtual dynamic LockCropping { get; set; }
		public virtual bool LockRotation { get; set; }
		public virtual bool UseLockAspectRatio { get; set; }
		public virtual bool UseLockCropping { get; set; }
		public virtual bool UseLockGroup { get; set; }
		public virtual bool UseLockPosition { get; set; }
		public virtual bool UseLockRotation { get; set; }
		public virtual bool UseLockSelect { get; set; }
	}
	public partial class DrawingBullet {
		public DrawingBullet() { }
		public static DevExpress.Office.IDrawingBullet Automatic { get; set; }
		public static DevExpress.Office.IDrawingBullet ColorFollowText { get; set; }
		public static DevExpress.Office.IDrawingBullet NoBullets { get; set; }
		public static DevExpress.Office.IDrawingBullet SizeFollowText { get; set; }
		public static DevExpress.Office.IDrawingBullet TypefaceFollowText { get; set; }
	}
	public partial class DrawingBulletAutoNumbered : DevExpress.Office.IDrawingBullet {
		public DrawingBulletAutoNumbered() { }
		public DrawingBulletAutoNumbered(DevExpress.Office.DrawingTextAutoNumberSchemeType p0, short p1) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic SchemeType { get; set; }
		public virtual dynamic StartAt { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class DrawingBulletCharacter : DevExpress.Office.IDrawingBullet {
		public DrawingBulletCharacter() { }
		public DrawingBulletCharacter(string p0) { }
		public virtual void Visit(object p0) { }
		public virtual string Character { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class DrawingBulletSizePercentage : DevExpress.Office.IDrawingBullet {
		public DrawingBulletSizePercentage() { }
		public DrawingBulletSizePercentage(int p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Type { get; set; }
		public virtual dynamic Value { get; set; }
	}
	public partial class DrawingBulletSizePoints : DevExpress.Office.IDrawingBullet {
		public DrawingBulletSizePoints() { }
		public DrawingBulletSizePoints(int p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Type { get; set; }
		public virtual dynamic Value { get; set; }
	}
	public partial class DrawingCropFromBottom : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingCropFromBottom() { }
		public virtual float Value { get; set; }
	}
	public partial class DrawingCropFromLeft : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingCropFromLeft() { }
		public virtual float Value { get; set; }
	}
	public partial class DrawingCropFromRight : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingCropFromRight() { }
		public virtual float Value { get; set; }
	}
	public partial class DrawingCropFromTop : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingCropFromTop() { }
		public virtual float Value { get; set; }
	}
	public partial class DrawingEffect {
		public DrawingEffect() { }
		public static DevExpress.Office.Drawing.IDrawingEffect AlphaCeilingEffect { get; set; }
		public static DevExpress.Office.Drawing.IDrawingEffect AlphaFloorEffect { get; set; }
		public static DevExpress.Office.Drawing.IDrawingEffect GrayScaleEffect { get; set; }
	}
	public partial class DrawingFill {
		public DrawingFill() { }
		public static dynamic Automatic { get; set; }
		public static dynamic Group { get; set; }
		public static dynamic None { get; set; }
	}
	public partial class DrawingGeometryBooleanProperties {
		public DrawingGeometryBooleanProperties() { }
		public virtual bool Fill { get; set; }
		public virtual bool Line { get; set; }
		public virtual bool UseFill { get; set; }
		public virtual bool UseLine { get; set; }
	}
	public partial class DrawingGeometryTextAlign {
		public DrawingGeometryTextAlign() { }
		public virtual dynamic AlignType { get; set; }
	}
	public partial class DrawingGeometryTextBooleanProperties {
		public DrawingGeometryTextBooleanProperties() { }
		public virtual bool Bold { get; set; }
		public virtual bool HaveText { get; set; }
		public virtual bool Italic { get; set; }
		public virtual bool Normalize { get; set; }
		public virtual bool UseBold { get; set; }
		public virtual bool UseHaveText { get; set; }
		public virtual bool UseItalic { get; set; }
		public virtual bool UseNormalize { get; set; }
		public virtual bool UseVertical { get; set; }
		public virtual bool Vertical { get; set; }
	}
	public partial class DrawingGeometryTextSize {
		public DrawingGeometryTextSize() { }
		public virtual int Value { get; set; }
	}
	public partial class DrawingGeometryTextSpacing {
		public DrawingGeometryTextSpacing() { }
		public virtual dynamic Value { get; set; }
	}
	public partial class DrawingGroupShapeBooleanProperties {
		public DrawingGroupShapeBooleanProperties() { }
		public virtual dynamic Hidden { get; set; }
		public virtual bool UseHidden { get; set; }
	}
	public partial class DrawingPathInfo {
		public DrawingPathInfo() { }
		public DrawingPathInfo(System.Drawing.Drawing2D.GraphicsPath p0, System.Func<System.Drawing.Bitmap> p1, System.Drawing.Rectangle p2) { }
		public virtual bool HitTest(System.Drawing.Point p0, System.Drawing.Pen p1, System.Drawing.Drawing2D.Matrix p2) { return default; }
		public virtual bool AllowHitTest { get; set; }
		public virtual dynamic GraphicsPath { get; set; }
		public virtual bool RotateWithShape { get; set; }
	}
	public enum DrawingPresetTextWarp {
	}
	public partial class DrawingShapeBooleanProperties {
		public DrawingShapeBooleanProperties() { }
		public virtual bool IsBackground { get; set; }
		public virtual bool PreferRelativeResize { get; set; }
		public virtual bool UseBackground { get; set; }
		public virtual bool UsePreferRelativeResize { get; set; }
	}
	public partial class DrawingShapeHyperlink {
		public DrawingShapeHyperlink() { }
		public virtual dynamic HyperlinkData { get; set; }
	}
	public partial class DrawingShapeName : DevExpress.Office.Utils.IOfficeDrawingProperty {
		public DrawingShapeName() { }
		public virtual string Data { get; set; }
	}
	public partial class DrawingShapeTooltip {
		public DrawingShapeTooltip() { }
		public virtual dynamic Data { get; set; }
	}
	public partial class DrawingStrokeUnderline {
		public DrawingStrokeUnderline() { }
		public static dynamic Automatic { get; set; }
		public static dynamic FollowsText { get; set; }
	}
	public partial class DrawingTableInfo {
		public DrawingTableInfo() { }
		public DrawingTableInfo(int p0, int p1) { }
		public virtual dynamic RefCount { get; set; }
	}
	public partial class DrawingText3D {
		public DrawingText3D() { }
		public static dynamic Automatic { get; set; }
	}
	public partial class DrawingText3DFlatText : DevExpress.Office.IDrawingText3D {
		public DrawingText3DFlatText() { }
		public DrawingText3DFlatText(long p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic Type { get; set; }
		public virtual dynamic ZCoordinate { get; set; }
	}
	public enum DrawingTextAlignmentType {
		Left,
		Center,
		Right,
		Justify,
		Distributed,
	}
	public partial class DrawingTextBooleanProperties {
		public DrawingTextBooleanProperties() { }
		public virtual bool FitShapeToText { get; set; }
		public virtual bool UseFitShapeToText { get; set; }
	}
	public partial class DrawingTextField : DevExpress.Office.Drawing.IDrawingTextRun {
		public DrawingTextField() { }
		public DrawingTextField(object p0) { }
		public virtual void SetFieldIdCore(System.Guid p0) { }
		public virtual void SetFieldTypeCore(string p0) { }
		public virtual void SetTextCore(string p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic FieldId { get; set; }
		public virtual string FieldType { get; set; }
		public virtual DevExpress.Office.Drawing.DrawingTextParagraphProperties ParagraphProperties { get; set; }
		public virtual dynamic RunProperties { get; set; }
		public virtual string Text { get; set; }
	}
	public partial class DrawingTextLineBreak : DevExpress.Office.Drawing.IDrawingTextRun {
		public DrawingTextLineBreak() { }
		public DrawingTextLineBreak(object p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic RunProperties { get; set; }
		public virtual string Text { get; set; }
	}
	public partial class DrawingUnderlineFill {
		public DrawingUnderlineFill() { }
		public static dynamic FollowsText { get; set; }
	}
	public partial class EnumeratorAdapter<T1, T2> : System.Collections.Generic.IEnumerator<T1> where T2 : T1 {
		readonly System.Collections.Generic.IEnumerator<T2> inner;
		public EnumeratorAdapter(System.Collections.Generic.IEnumerator<T2> inner) { this.inner = inner; }
		public virtual void Dispose() { inner.Dispose(); }
		public virtual bool MoveNext() { return inner.MoveNext(); }
		public virtual void Reset() { inner.Reset(); }
		public virtual T1 Current { get { return inner.Current; } }
		object System.Collections.IEnumerator.Current { get { return Current; } }
	}
	public partial class Exceptions {
		public Exceptions() { }
		public static void ThrowArgumentException(string p0, string p1) { }
		public static void ThrowArgumentException(string p0, object p1) { }
		public static void ThrowInternalException() { }
		public static void ThrowInvalidOperationException(string p0) { }
	}
	public partial class HashCodeCalculator {
		public HashCodeCalculator() { }
		public static int CalcHashCode32(int p0, object p1, int p2) { return default; }
		public static int CalcHashCode32(int p0, int p1) { return default; }
		public static int CalcHashCode32(int p0, char p1) { return default; }
		public static int CalcHashCode32(int p0, int p1, int p2, int p3) { return default; }
		public static int CalcHashCode32(int p0, int p1, int p2) { return default; }
		public static int CalcHashCode32(int p0, int p1, int p2, int p3, int p4) { return default; }
		public static int CalcHashCode32(int p0, int p1, int p2, object p3) { return default; }
	}
	public partial class HueColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public HueColorTransform() { }
		public HueColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class HueModulationColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public HueModulationColorTransform() { }
		public HueModulationColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class HueOffsetColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public HueOffsetColorTransform() { }
		public HueOffsetColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class IdComparer {
		public IdComparer() { }
	}
	public partial interface IGraphicsBase {
		void ApplyTransformState(System.Drawing.Drawing2D.MatrixOrder p0, bool p1);
		void DrawRectangle(System.Drawing.Pen p0, System.Drawing.Rectangle p1);
		void DrawString(string p0, System.Drawing.Font p1, System.Drawing.Brush p2, System.Drawing.Rectangle p3, System.Drawing.StringFormat p4);
		System.Drawing.SizeF MeasureString(string p0, System.Drawing.Font p1, object p2);
		void ResetTransform();
		void RotateTransform(float p0);
		void SaveTransformState();
		void TranslateTransform(int p0, int p1, System.Drawing.Drawing2D.MatrixOrder p2);
		dynamic PageUnit { get; }
	}
	public partial interface IOfficeDrawingProperty {
	}
	public partial class LuminanceColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public LuminanceColorTransform() { }
		public LuminanceColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class LuminanceModulationColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public LuminanceModulationColorTransform() { }
		public LuminanceModulationColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class LuminanceOffsetColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public LuminanceOffsetColorTransform() { }
		public LuminanceOffsetColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class OfficeArtBlipStoreContainer : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtBlipStoreContainer() { }
		public static DevExpress.Office.Utils.OfficeArtBlipStoreContainer FromStream(System.IO.BinaryReader p0, System.IO.BinaryReader p1, DevExpress.Office.Utils.OfficeArtRecordHeader p2) { return default; }
		public virtual void Write(System.IO.BinaryWriter p0, System.IO.BinaryWriter p1) { }
		protected virtual void WriteCore(System.IO.BinaryWriter p0, System.IO.BinaryWriter p1) { }
		public virtual dynamic Blips { get; set; }
	}
	public partial class OfficeArtChildAnchor : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtChildAnchor() { }
	}
	public partial class OfficeArtClientAnchorBase : DevExpress.Office.Utils.OfficeArtClientAnchorHeaderFooter {
		public OfficeArtClientAnchorBase() { }
	}
	public partial class OfficeArtClientAnchorChart : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtClientAnchorChart() { }
	}
	public partial class OfficeArtClientAnchorHeaderFooter : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtClientAnchorHeaderFooter() { }
		public virtual dynamic Height { get; set; }
		public virtual dynamic Width { get; set; }
	}
	public partial class OfficeArtClientAnchorSheet : DevExpress.Office.Utils.OfficeArtClientAnchorBase {
		public OfficeArtClientAnchorSheet() { }
		public virtual bool IsValid() { return default; }
		public virtual dynamic BottomRight { get; set; }
		public virtual int DeltaXLeft { get; set; }
		public virtual int DeltaXRight { get; set; }
		public virtual int DeltaYBottom { get; set; }
		public virtual int DeltaYTop { get; set; }
		public virtual bool KeepOnMove { get; set; }
		public virtual bool KeepOnResize { get; set; }
		public virtual dynamic TopLeft { get; set; }
	}
	public partial class OfficeArtClientData : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtClientData() { }
		public virtual dynamic Data { get; set; }
	}
	public partial class OfficeArtClientTextbox : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtClientTextbox() { }
		public virtual dynamic Data { get; set; }
	}
	public partial class OfficeArtFCalloutRule {
		public OfficeArtFCalloutRule() { }
		public OfficeArtFCalloutRule(int p0, int p1) { }
	}
	public partial class OfficeArtFConnectionRule {
		public OfficeArtFConnectionRule() { }
		public OfficeArtFConnectionRule(int p0, int p1, int p2, int p3, int p4, int p5) { }
		public virtual int EndShapeConnectionSiteId { get; set; }
		public virtual int EndShapeId { get; set; }
		public virtual int StartShapeConnectionSiteId { get; set; }
		public virtual int StartShapeId { get; set; }
	}
	public partial class OfficeArtFileDrawingRecord : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtFileDrawingRecord() { }
		public OfficeArtFileDrawingRecord(int p0) { }
		public static DevExpress.Office.Utils.OfficeArtFileDrawingRecord FromStream(System.IO.BinaryReader p0, DevExpress.Office.Utils.OfficeArtRecordHeader p1) { return default; }
		public virtual dynamic LastShapeIdentifier { get; set; }
		public virtual int NumberOfShapes { get; set; }
	}
	public partial class OfficeArtPropertiesBase : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtPropertiesBase() { }
	}
	public partial class OfficeArtRecordHeader {
		public OfficeArtRecordHeader() { }
		public static DevExpress.Office.Utils.OfficeArtRecordHeader FromStream(System.IO.BinaryReader p0) { return default; }
		public virtual int InstanceInfo { get; set; }
		public virtual int Length { get; set; }
		public virtual int TypeCode { get; set; }
		public virtual int Version { get; set; }
	}
	public partial class OfficeArtShapeGroupCoordinateSystem : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtShapeGroupCoordinateSystem() { }
	}
	public partial class OfficeArtShapeRecord : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtShapeRecord() { }
		public OfficeArtShapeRecord(int p0) { }
		public virtual int Flags { get; set; }
		public virtual dynamic FlipH { get; set; }
		public virtual dynamic FlipV { get; set; }
		public virtual bool HaveAnchor { get; set; }
		public virtual bool HaveShapeType { get; set; }
		public virtual int HeaderInstanceInfo { get; set; }
		public virtual bool IsConnector { get; set; }
		public virtual bool IsDeleted { get; set; }
		public virtual int ShapeIdentifier { get; set; }
	}
	public partial class OfficeArtSolverContainer : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtSolverContainer() { }
		public static DevExpress.Office.Utils.OfficeArtSolverContainer FromStream(System.IO.BinaryReader p0, DevExpress.Office.Utils.OfficeArtRecordHeader p1) { return default; }
		public virtual DevExpress.Office.Utils.OfficeArtFConnectionRule GetConnectionRule(object p0) { return default; }
		public virtual dynamic Items { get; set; }
	}
	public partial class OfficeArtTertiaryProperties : DevExpress.Office.Utils.OfficeDrawingPartBase {
		public OfficeArtTertiaryProperties() { }
	}
	public partial class OfficeClipboard {
		public OfficeClipboard() { }
		public static void Clear() { }
		public static bool ContainsData(string p0) { return default; }
		public static System.Windows.Forms.IDataObject GetDataObject() { return default; }
		public static void SetDataObject(object p0, bool p1) { }
	}
	public partial class OfficeDrawingPartBase {
		public OfficeDrawingPartBase() { }
		protected virtual int GetSize() { return default; }
		public virtual void Write(System.IO.BinaryWriter p0) { }
		protected virtual void WriteCore(System.IO.BinaryWriter p0) { }
		public virtual int HeaderInstanceInfo { get; set; }
		public virtual int HeaderTypeCode { get; set; }
		public virtual int HeaderVersion { get; set; }
		public virtual dynamic OfficeArtExceptions { get; set; }
	}
	public partial class OfficeImage {
		public virtual byte[] GetImageBytes(DevExpress.Office.OfficeImageFormat p0) { return default; }
		public OfficeImage() { }
		public virtual dynamic Clone(object p0) { return default; }
		public static DevExpress.Office.Utils.OfficeImage CreateImage(System.Drawing.Image p0) { return default; }
		public static System.Drawing.Image CreateImage(object p0) { return default; }
		public virtual void Dispose() { }
		public virtual byte[] GetImageBytesSafe(DevExpress.Office.OfficeImageFormat p0) { return default; }
		public virtual dynamic EncapsulatedOfficeNativeImage { get; set; }
		public virtual dynamic NativeImage { get; set; }
		public virtual DevExpress.Office.OfficeImageFormat RawFormat { get; set; }
		public virtual DevExpress.Office.Utils.OfficeImage RootImage { get; set; }
		public virtual dynamic SizeInTwips { get; set; }
		public virtual dynamic Uri { get; set; }
	}
	public partial class OfficeImageWin {
		public OfficeImageWin() { }
	}
	public partial class OfficeNativeImage {
		public OfficeNativeImage() { }
	}
	public partial class OfficeReferenceImage : DevExpress.Office.Utils.OfficeImage {
		public OfficeReferenceImage() { }
		public OfficeReferenceImage(object p0, DevExpress.Office.Utils.OfficeNativeImage p1) { }
		public virtual DevExpress.Office.Utils.OfficeNativeImage NativeRootImage { get; set; }
	}
	public partial class RotatedTextUtils {
		public RotatedTextUtils() { }
		public static dynamic ApplyRotationRelativeHorizon(System.Drawing.Size p0, object p1) { return default; }
		public static System.Drawing.Point ArrangeRotatedTextToBounds(System.Drawing.Rectangle p0, System.Drawing.Size p1, System.Drawing.Point p2, int p3, System.Drawing.StringFormat p4) { return default; }
		public static double ConvertDegreesToRadian(int p0) { return default; }
		public static dynamic GetAngleQuarter(int p0) { return default; }
		public static int GetBoundRotatedWidth(int p0, int p1, int p2, int p3) { return default; }
		public static int GetBoundRotatedWidth(object p0, int p1, int p2, object p3) { return default; }
		public static int GetDegreesRelativeHorizon(int p0) { return default; }
		public static int GetMaxRotatedWidth(object p0, int p1, int p2) { return default; }
		public static bool IsRotated(int p0) { return default; }
		public static bool IsRotated(object p0, object p1) { return default; }
		public static bool IsRotated(object p0) { return default; }
	}
	public partial class Shape3DProperties : DevExpress.Office.IDrawingText3D {
		public Shape3DProperties() { }
		public Shape3DProperties(object p0) { }
		public virtual void Visit(object p0) { }
		public virtual dynamic BottomBevel { get; set; }
		public virtual DevExpress.Office.DrawingColor ContourColor { get; set; }
		public virtual long ContourWidth { get; set; }
		public virtual DevExpress.Office.DrawingColor ExtrusionColor { get; set; }
		public virtual long ExtrusionHeight { get; set; }
		public virtual DevExpress.Office.PresetMaterialType PresetMaterial { get; set; }
		public virtual long ShapeDepth { get; set; }
		public virtual dynamic TopBevel { get; set; }
		public virtual dynamic Type { get; set; }
	}
	public partial class TintColorTransform : DevExpress.Office.Drawing.ColorTransformBase {
		public TintColorTransform() { }
		public TintColorTransform(int p0) { }
		public virtual dynamic Value { get; set; }
	}
	public partial class ValueChecker {
		public ValueChecker() { }
		public static void CheckLength(string p0, int p1, string p2) { }
		public static void CheckValue(int p0, int p1, int p2, string p3) { }
		public static void CheckValue(double p0, int p1, int p2, string p3) { }
		public static void CheckValue(int p0, int p1, object p2, string p3) { }
		public static void CheckValue(int p0, int p1, int p2) { }
		public static void CheckValue(int p0, int p1, object p2) { }
	}
	public partial class ValueInfo {
		public ValueInfo() { }
		public virtual bool IsEmpty { get; set; }
		public virtual bool IsValidNumber { get; set; }
		public virtual dynamic Unit { get; set; }
		public virtual int Value { get; set; }
	}
}
