/*
 * Maps a shape's drawing outline onto VML stroke settings and keeps the pieces the binary XLS
 * shape writer needs. SetupVmlOutlineProperties copies the visibility, weight, dash and compound
 * line style, then fills the colour by outline fill type. A pattern fill also attaches an embedded
 * image taken from the shared pattern image table. PatternBlip holds a DIB pattern picture and
 * writes out its stored raw bytes instead of re-encoding the image. ModelShapeExportHelper
 * forwards geometry, adjust value and WordArt work to the shared binary drawing helper.
 */
using System;
using System.Drawing;
using System.IO;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Export.Binary;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region ModelShapeExportOutlineHelper
	internal static class ModelShapeExportOutlineHelper {
		/// <summary>
		/// Weight, dash and line style are copied even when the outline type is None, so the stroke
		/// keeps them with Stroked false. The colour, fill type and image are set only for solid
		/// and pattern fills; any other fill type leaves them as they were.
		/// </summary>
		public static void SetupVmlOutlineProperties(ShapeProperties shapeProperties, VmlLineStrokeSettings strokeSettings) {
			strokeSettings.Stroked = shapeProperties.OutlineType != OutlineType.None;
			Outline outline = shapeProperties.Outline;
			strokeSettings.StrokeWeight = outline.Width;
			VmlLineStrokeSettings vmlSettings = strokeSettings;
			vmlSettings.DashStyle = GetVmlDashStyle(outline.Dashing);
			vmlSettings.LineStyle = GetVmlLineStyle(outline.CompoundType);
			switch (shapeProperties.OutlineType) {
				case OutlineType.SolidFill: SetupSolidFill(outline.Fill as DrawingSolidFill, strokeSettings); break;
				case OutlineType.PatternFill: SetupPatternFill(outline.Fill as DrawingPatternFill, strokeSettings); break;
			}
		}
		static void SetupSolidFill(DrawingSolidFill solidFill, VmlLineStrokeSettings strokeSettings) {
			// The outline type can say SolidFill while Fill holds another class; the `as` cast
			// then gives null and no colour is written.
			if(solidFill == null)
				return;
			strokeSettings.FillType = VmlFillType.Solid;
			strokeSettings.Color = solidFill.Color.OriginalColor.Rgb;
			ColorTransformCollection colorTransforms = solidFill.Color.Transforms;
			SetupOpacity(strokeSettings, colorTransforms);
		}
		static void SetupPatternFill(DrawingPatternFill patternFill, VmlLineStrokeSettings strokeSettings) {
			if (patternFill == null)
				return;
			strokeSettings.FillType = VmlFillType.Pattern;
			strokeSettings.Color = patternFill.ForegroundColor.OriginalColor.Rgb;
			// Opacity comes only from the foreground colour's transforms. The background colour is
			// copied as plain RGB, so its alpha is dropped.
			SetupOpacity(strokeSettings, patternFill.ForegroundColor.Transforms);
			strokeSettings.Color2 = patternFill.BackgroundColor.OriginalColor.Rgb;
			SetupPatternImage(strokeSettings.DocumentModel, strokeSettings, patternFill.PatternType, DrawingPatternType.LightUpwardDiagonal);
		}
		static void SetupPatternImage(IDocumentModel documentModel, VmlLineStrokeSettings strokeSettings, DrawingPatternType patternType, DrawingPatternType defaultPatternType) {
			byte[] patternImage;
			// A pattern type with no image in the table falls back to the given default, which is
			// light upward diagonal for outlines.
			if (!ModelShapeExportFillHelper.VmlPatternImages.TryGetValue(patternType, out patternImage))
				patternImage = ModelShapeExportFillHelper.VmlPatternImages[defaultPatternType];
			// The stream is disposed as soon as CreateImage returns.
			using (MemoryStream stream = new MemoryStream(patternImage)) {
				strokeSettings.EmbeddedImage = documentModel.CreateImage(stream);
			}
		}
		/// <summary>
		/// Only the first alpha transform counts. If there is none, Opacity keeps its earlier
		/// value. Alpha is in thousandths of a percent: 50000 gives 0.5, and 33333 gives 0.33333,
		/// which rounds to 0.33.
		/// </summary>
		public static void SetupOpacity(VmlLineStrokeSettings strokeSettings, ColorTransformCollection colorTransforms) {
			foreach (ColorTransformBase colorTransform in colorTransforms) {
				AlphaColorTransform alphaColorTransform = colorTransform as AlphaColorTransform;
				if (alphaColorTransform == null)
					continue;
				strokeSettings.Opacity = (float)Math.Round(alphaColorTransform.Value / 100000f, 2);
				break;
			}
		}
		/// <summary>
		/// Unknown compound types fall back to Single.
		/// </summary>
		static VmlLineStyle GetVmlLineStyle(OutlineCompoundType compoundType) {
			switch (compoundType) {
				case OutlineCompoundType.Single:
					return VmlLineStyle.Single;
				case OutlineCompoundType.Double:
					return VmlLineStyle.Double;
				case OutlineCompoundType.ThickThin:
					return VmlLineStyle.ThickThin;
				case OutlineCompoundType.ThinThick:
					return VmlLineStyle.Double;
				case OutlineCompoundType.Triple:
					return VmlLineStyle.Triple;
				default:
					return VmlLineStyle.Single;
			}
		}
		/// <summary>
		/// The System* dashings map to the Short* VML styles. Unknown values fall back to Solid.
		/// </summary>
		static VmlDashStyle GetVmlDashStyle(OutlineDashing outlineDashing) {
			switch (outlineDashing) {
				case OutlineDashing.Solid:
					return VmlDashStyle.Solid;
				case OutlineDashing.Dash:
					return VmlDashStyle.Dash;
				case OutlineDashing.Dot:
					return VmlDashStyle.Dot;
				case OutlineDashing.DashDot:
					return VmlDashStyle.DashDot;
				case OutlineDashing.SystemDash:
					return VmlDashStyle.ShortDash;
				case OutlineDashing.SystemDot:
					return VmlDashStyle.ShortDot;
				case OutlineDashing.SystemDashDot:
					return VmlDashStyle.ShortDashDot;
				case OutlineDashing.LongDash:
					return VmlDashStyle.LongDash;
				case OutlineDashing.LongDashDot:
					return VmlDashStyle.LongDashDot;
				case OutlineDashing.LongDashDotDot:
					return VmlDashStyle.LongDashDotDot;
				case OutlineDashing.SystemDashDotDot:
					return VmlDashStyle.ShortDashDotDot;
				default:
					return VmlDashStyle.Solid;
			}
		}
	}
	#endregion
	#region PatternBlip
	/// <summary>
	/// A blip whose output bytes are the raw pattern data passed to SetData, when there is some.
	/// Otherwise they are the image's DIB bytes.
	/// </summary>
	internal class PatternBlip : BlipDib {
		byte[] patternData;
		byte[] PatternData {
			get {
				// Before SetData runs, this falls back to encoding the current image as a DIB.
				return patternData ?? Image.GetImageBytes(OfficeImageFormat.Dib); 
			}
		}
		public PatternBlip(OfficeImage image) : base(image) {
		}
		public PatternBlip(BinaryReader reader, OfficeArtRecordHeader header)
			: base(reader, header) {
		}
		/// <summary>
		/// Builds a displayable image from the pattern bytes and keeps the bytes themselves for
		/// export.
		/// </summary>
		public void SetData(byte[] patternData, byte tag) {
			MemoryStream stream = new MemoryStream(patternData); 
			BinaryReader reader = new BinaryReader(stream);
			DibHeader header = DibHeader.FromStream(reader);
			// This is the row stride in bytes, padded to a 4-byte boundary as DIB rows are. For 1
			// bit by 8 pixels, 8 bits is not a multiple of 32, so 8/32 = 0, plus 1 is 1, times 4
			// is 4 bytes. For 1 bit by 32 pixels, 32/8 = 4 bytes.
			int rowSize = header.BitCount * header.Width;
			if ((rowSize % 32) == 0)
				rowSize = rowSize / 8;
			else {
				rowSize = rowSize / 32;
				rowSize++;
				rowSize *= 4;
			}
			// Reading the header moved the stream position, so the stream is rewound before
			// CreateDib reads it.
			stream.Seek(0, SeekOrigin.Begin);
			Image = OfficeImage.CreateImage(DibHelper.CreateDib(stream, header.Width, header.Height, rowSize));
			this.patternData = patternData;
			TagValue = tag;
		}
		protected override Stream CreateImageBytesStream() {
			return new MemoryStream(PatternData);
		}
		public override OfficeArtRecordHeader CreateRecordHeader() {
			// The record length grows with ImageBytesLength, which counts the bytes from
			// PatternData.
			PatternArtRecordHeader header = new PatternArtRecordHeader(0, 0x7A8, 0xF01F, 17 + ImageBytesLength);
			return header;
		}  
		/// <summary>
		/// A header whose four fields are all set from the constructor arguments.
		/// </summary>
		class PatternArtRecordHeader : OfficeArtRecordHeader {
			public PatternArtRecordHeader(int version, int instanceInfo, int typeCode, int length) {
				Version = version;
				InstanceInfo = instanceInfo;
				TypeCode = typeCode;
				Length = length;
			}
		}
	}
	#endregion
	#region ModelShapeExportHelper
	internal class ModelShapeExportHelper {
		public static void CreateCustomGeometryProperties(ModelShapeBase modelShape, OfficeArtProperties artProperties) {
			BinaryDrawingExportHelper.CreateCustomGeometryProperties(modelShape, artProperties);
		}
		public static void CreateAdjustValues(ModelShapeBase modelShape, OfficeArtProperties artProperties) {
			BinaryDrawingExportHelper.CreateAdjustValues(modelShape, artProperties);
		}
		/// <summary>
		/// Passes the preset text warp and its adjust values from the text body properties to the
		/// shared helper.
		/// </summary>
		public static void CreateWordArtAdjustValues(ModelShape modelShape, OfficeArtProperties artProperties) {
			DrawingTextBodyProperties bodyProperties = modelShape.TextProperties.BodyProperties;
			BinaryDrawingExportHelper.CreateWordArtAdjustValues(modelShape, bodyProperties.PresetTextWarp, bodyProperties.PresetAdjustValues, artProperties);
		}
	}
	#endregion
}
