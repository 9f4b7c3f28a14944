/*
 * Exposes the fill and outline fill of a shape text range's character runs through the spreadsheet
 * API. A shared base uses a ForOutline flag to decide whether GetFill and SetFill work on a run's
 * own fill or its outline's fill, and whether the mixed state comes from IsMixedFill or
 * IsMixedOutline. Getters inspect only the first run's properties. Setters build a new model fill
 * and pass a lambda to the range's ForEveryRunForChange. Typed sub-fill wrappers are cached, then
 * marked invalid and dropped once the first run's fill no longer matches their type.
 */
using System.Drawing;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.Model;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.Spreadsheet.Drawings;
using DevExpress.Spreadsheet.Charts;
using DevExpress.Utils;
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using GradientStopInfo = DevExpress.Spreadsheet.Drawings.GradientStopInfo;
using DrawingGradientStopInfo = DevExpress.Office.Drawing.GradientStopInfo;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeShapeTextFillOutlineBase

	/// <summary>
	/// Holds the text range and the fixed ForOutline choice. Subclasses then read or write the
	/// right fill through GetFill, SetFill and IsMixed without branching themselves.
	/// </summary>
	abstract class NativeShapeTextFillOutlineBase : NativeShapeTextObjectBase {
		protected NativeShapeTextFillOutlineBase(NativeShapeTextRange nativeShapeTextRange, bool forOutline)
			: base(nativeShapeTextRange) {
			this.ForOutline = forOutline;
		}

		#region Properties
		/// <summary>
		/// There is no null check here, and GetFill dereferences its argument. In this document it
		/// is read only after CheckValid has confirmed that first properties exist.
		/// </summary>
		protected internal IDrawingFill FirstFill { get { return GetFill(NativeShapeTextRange.GetFirstProperties()); } }
		/// <summary>
		/// Set once in the constructor. True routes every fill access to properties.Outline.Fill,
		/// false to properties.Fill.
		/// </summary>
		protected bool ForOutline { get; }
		protected DocumentModel DocumentModel { get { return NativeShapeTextRange.DocumentModel; } }
		#endregion Properties

		protected internal IDrawingFill GetFill(DrawingTextCharacterProperties properties) {
			if (!ForOutline)
				return properties.Fill;
			return properties.Outline.Fill;
		}
		protected void SetFill(DrawingTextCharacterProperties properties, IDrawingFill newFill) {
			if (ForOutline)
				properties.Outline.Fill = newFill;
			else
				properties.Fill = newFill;
		}
		/// <summary>
		/// Chooses the mixed flag that matches the fill being edited. A range whose runs differ in
		/// outline fill but share their text fill reports mixed only for the outline variant.
		/// </summary>
		protected bool IsMixed() {
			if (!ForOutline)
				return NativeShapeTextRange.IsMixedFill;
			return NativeShapeTextRange.IsMixedOutline;
		}
	}
	#endregion

	#region NativeShapeTextFillOutline (ShapeOutlineFill)

	abstract class NativeShapeTextFillOutline : NativeShapeTextFillOutlineBase, ShapeOutlineFill {
		/// <summary>
		/// Lazily created wrappers, kept so repeated reads return the same object while the fill
		/// type stays unchanged.
		/// </summary>
		NativeShapeTextSolidFill shapeSolidFill;
		NativeShapeTextGradientFill shapeGradientFill;

		protected NativeShapeTextFillOutline(NativeShapeTextRange nativeShapeTextRange, bool forOutline)
			: base(nativeShapeTextRange, forOutline) {
		}

		#region ShapeOutlineFill interface

		/// <summary>
		/// Casts the model fill type to the API enum by numeric value. It reports only the first
		/// run's type and does not consult the mixed flag.
		/// </summary>
		public ShapeFillType FillType {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = NativeShapeTextRange.GetFirstProperties();
				if (firstProperties != null)
					return (ShapeFillType)GetFill(firstProperties).FillType;
				// With no first-run properties the range has nothing to read, so Auto is reported.
				return ShapeFillType.Auto;
			}
		}

		/// <summary>
		/// A wrapper exists only while the first run is solid and the range is not mixed. Otherwise
		/// any cached wrapper is marked invalid before being dropped, so a caller still holding it
		/// sees IsValid false, and null is returned.
		/// </summary>
		public ShapeSolidFill SolidFill {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = NativeShapeTextRange.GetFirstProperties();
				if (firstProperties != null && GetFill(firstProperties).FillType == DrawingFillType.Solid && !IsMixed()) {
					if (shapeSolidFill == null)
						shapeSolidFill = new NativeShapeTextSolidFill(NativeShapeTextRange, ForOutline);
				} else {
					if (shapeSolidFill != null) {
						shapeSolidFill.IsValid = false;
						shapeSolidFill = null;
					}
				}
				return shapeSolidFill;
			}
		}

		public ShapeGradientFill GradientFill {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = NativeShapeTextRange.GetFirstProperties();
				if (firstProperties != null && GetFill(firstProperties).FillType == DrawingFillType.Gradient && !IsMixed()) {
					if (shapeGradientFill == null)
						shapeGradientFill = new NativeShapeTextGradientFill(NativeShapeTextRange, ForOutline);
				} else {
					if (shapeGradientFill != null) {
						shapeGradientFill.IsValid = false;
						shapeGradientFill = null;
					}
				}
				return shapeGradientFill;
			}
		}

		/// <summary>
		/// Setters validate first, then apply the fill to each run through SetFill. The same code
		/// therefore serves both text fill and outline fill.
		/// </summary>
		public void SetAutoFill() {
			CheckValid();
			NativeShapeTextRange.ForEveryRunForChange(c => SetFill(c, DrawingFill.Automatic));
		}

		public void SetNoFill() {
			CheckValid();
			NativeShapeTextRange.ForEveryRunForChange(c => SetFill(c, DrawingFill.None));
		}

		public void SetSolidFill(Color color) {
			CheckValid();
			// Create runs inside the lambda, so each run receives its own DrawingSolidFill object.
			NativeShapeTextRange.ForEveryRunForChange(c => SetFill(c, DrawingSolidFill.Create(DocumentModel, color)));
		}

		public void SetGradientFill(ShapeGradientType gradientType, IList<GradientStopInfo> gradientStops) {
			CheckValid();
			// The API stop list is converted again on each lambda call, giving every run a
			// separate stop list.
			NativeShapeTextRange.ForEveryRunForChange(c => SetFill(c,
				DrawingGradientFill.Create(DocumentModel, gradientType, GetDrawingGradientStops(gradientStops))));
		}

		public void SetGradientFill(ShapeGradientType gradientType, Color firstColor, Color lastColor) {
			CheckValid();
			NativeShapeTextRange.ForEveryRunForChange(c => SetFill(c,
				DrawingGradientFill.Create(DocumentModel, gradientType, GetDrawingGradientStops(firstColor, lastColor))));
		}
		#endregion

		/// <summary>
		/// Copies the stops one-for-one in the caller's order without sorting or range checks. An
		/// empty list yields no stops, and a null list throws NullReferenceException on Count when
		/// the lambda runs.
		/// </summary>
		IList<DrawingGradientStopInfo> GetDrawingGradientStops(IList<GradientStopInfo> gradientStops) {
			IList<DrawingGradientStopInfo> result = new List<DrawingGradientStopInfo>();
			int count = gradientStops.Count;
			for (int i = 0; i < count; i++) {
				GradientStopInfo stopInfo = gradientStops[i];
				result.Add(CreateDrawingGradientStopInfo(stopInfo.Color, stopInfo.Position));
			}
			return result;
		}
		/// <summary>
		/// Builds two stops: firstColor at position 0 and lastColor at position 1.0, before the
		/// percentage conversion.
		/// </summary>
		IList<DrawingGradientStopInfo> GetDrawingGradientStops(Color firstColor, Color lastColor) {
			IList<DrawingGradientStopInfo> result = new List<DrawingGradientStopInfo>();
			result.Add(CreateDrawingGradientStopInfo(firstColor, 0));
			result.Add(CreateDrawingGradientStopInfo(lastColor, 1.0));
			return result;
		}
		/// <summary>
		/// Positions arrive on a 0 to 1 scale, as the two-colour overload shows, and ToPercentage
		/// turns them into the model's percentage form.
		/// </summary>
		static DrawingGradientStopInfo CreateDrawingGradientStopInfo(Color color, double position) {
			return new DrawingGradientStopInfo() {
				Color = color,
				Position = DevExpress.Office.Drawing.DrawingValueConverter.ToPercentage(position)
			};
		}

	}
	#endregion

	#region NativeShapeTextFill : NativeShapeTextFillOutline (ShapeFill)
	/// <summary>
	/// Text-fill variant with ForOutline fixed to false, adding pattern and picture fills that
	/// outlines do not offer.
	/// </summary>
	class NativeShapeTextFill : NativeShapeTextFillOutline, ShapeFill {
		NativeShapeTextPatternFill shapePatternFill;
		NativeShapeTextPictureFill shapePictureFill;

		public NativeShapeTextFill(NativeShapeTextRange nativeShapeTextRange)
			: base(nativeShapeTextRange, false) {
		}

		#region ShapeFill interface

		public ShapePatternFill PatternFill {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = NativeShapeTextRange.GetFirstProperties();
				// Reading Fill directly matches GetFill here, because ForOutline is always false
				// for this class.
				if (firstProperties != null && firstProperties.Fill.FillType == DrawingFillType.Pattern && !NativeShapeTextRange.IsMixedFill) {
					if (shapePatternFill == null)
						shapePatternFill = new NativeShapeTextPatternFill(NativeShapeTextRange, false);
				} else {
					if (shapePatternFill != null) {
						shapePatternFill.IsValid = false;
						shapePatternFill = null;
					}
				}
				return shapePatternFill;
			}
		}

		public ShapePictureFill PictureFill {
			get {
				CheckValid();
				DrawingTextCharacterProperties firstProperties = NativeShapeTextRange.GetFirstProperties();
				if (firstProperties != null && firstProperties.Fill.FillType == DrawingFillType.Picture && !NativeShapeTextRange.IsMixedFill) {
					if (shapePictureFill == null)
						shapePictureFill = new NativeShapeTextPictureFill(NativeShapeTextRange, false);
				} else {
					if (shapePictureFill != null) {
						shapePictureFill.IsValid = false;
						shapePictureFill = null;
					}
				}
				return shapePictureFill;
			}
		}

		public void SetPatternFill(Color foregroundColor, Color backgroundColor, ShapeFillPatternType patternType) {
			CheckValid();
			// Assigns c.Fill directly instead of calling SetFill. This is equivalent because this
			// class never targets the outline.
			NativeShapeTextRange.ForEveryRunForChange(c => c.Fill = DrawingPatternFill.Create(DocumentModel,
				foregroundColor, backgroundColor, patternType));
		}

		public void SetPictureFill(Image image) {
			CheckValid();
			// The image is converted once, before the loop, and the single OfficeImage is shared
			// by every run's blip fill.
			OfficeImage officeImage = DocumentModel.CreateImage(image);
			NativeShapeTextRange.ForEveryRunForChange(c => c.Fill = DrawingBlipFill.Create(DocumentModel, officeImage));
		}

		public void SetPictureFill(string filename) {
			CheckValid();
			// The file name, not a loaded image, is passed to Create on each run's lambda call.
			NativeShapeTextRange.ForEveryRunForChange(c => c.Fill = DrawingBlipFill.Create(DocumentModel, filename));
		}

		public void SetPictureFill(SpreadsheetImageSource imageSource) {
			CheckValid();
			OfficeImage image = imageSource.CreateImage(DocumentModel);
			NativeShapeTextRange.ForEveryRunForChange(c => c.Fill = DrawingBlipFill.Create(DocumentModel, image));
		}
		#endregion

		/// <summary>
		/// The fill object itself stays usable whatever fill type the runs currently have. Only the
		/// typed sub-fill wrappers lose validity.
		/// </summary>
		protected override bool CalcIsValid() {
			return true;
		}
	}
	#endregion

	#region NativeShapeTextSolidFill : NativeShapeTextFillOutlineBase (ShapeSolidFill)

	class NativeShapeTextSolidFill : NativeShapeTextFillOutlineBase, ShapeSolidFill {
		public NativeShapeTextSolidFill(NativeShapeTextRange nativeShapeTextRange, bool forOutline)
			: base(nativeShapeTextRange, forOutline) {
		}

		/// <summary>
		/// Mirrors the SolidFill getter's condition. The wrapper turns invalid as soon as the first
		/// run stops being solid or the runs become mixed.
		/// </summary>
		protected override bool CalcIsValid() {
			DrawingTextCharacterProperties firstProperties = NativeShapeTextRange.GetFirstProperties();
			return firstProperties != null && GetFill(firstProperties).FillType == DrawingFillType.Solid &&
				!IsMixed();
		}

		#region ShapeSolidFill interface

		public Color Color {
			get {
				CheckValid();
				// Returns the resolved FinalColor of the first run only. The cast relies on
				// CheckValid having confirmed a solid first fill.
				return ((DrawingSolidFill)FirstFill).Color.FinalColor;
			}
			set {
				CheckValid();
				// Changes the RGB of each run's existing solid fill in place rather than replacing
				// the fill object. The cast expects every run to be solid, which the not-mixed
				// check in CalcIsValid backs up.
				NativeShapeTextRange.ForEveryRunForChange(
					c => ((DrawingSolidFill)GetFill(c)).Color.OriginalColor.SetColorFromRGB(value));
			}
		}
		#endregion
	}
	#endregion
}
