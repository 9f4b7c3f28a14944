/*
 * Exposes a header/footer picture model (HFPicture) through the public HeaderFooterPicture
 * interface. Each property checks validity before touching the model. Widths, heights and crops
 * are converted between API units and model units through NativeWorkbook, while contrast,
 * brightness, colour type and the aspect lock pass straight through.
 */
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeHeaderFooterPicture
	internal class NativeHeaderFooterPicture : NativeObjectBase, HeaderFooterPicture {
		readonly NativeWorkbook nativeWorkbook;
		readonly HFPicture modelPicture;
		public NativeHeaderFooterPicture(HFPicture modelPicture, NativeWorkbook nativeWorkbook) {
			Guard.ArgumentNotNull(nativeWorkbook, "nativeWorkbook");
			Guard.ArgumentNotNull(modelPicture, "modelPicture");
			this.nativeWorkbook = nativeWorkbook;
			this.modelPicture = modelPicture;
		}
		protected internal NativeWorkbook NativeWorkbook { get { return nativeWorkbook; } }
		protected internal HFPicture ModelPicture { get { return modelPicture; } }
		#region HeaderFooterPicture Members
		/// <summary>
		/// Passed to ApiValueChecker by the size, contrast and brightness setters.
		/// </summary>
		System.Globalization.CultureInfo Culture { get { return this.NativeWorkbook.DocumentModel.DataContext.Culture; } }
		public OfficeImage Image {
			get {
				CheckValid();
				return modelPicture.Image;
			}
		}
		public float OriginalWidth {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(modelPicture.OriginalWidth);
			}
		}
		public float OriginalHeight {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(modelPicture.OriginalHeight);
			}
		}
		public float Width {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(modelPicture.Width);
			}
			set {
				CheckValid();
				// Negative sizes are rejected before conversion to model units.
				ApiValueChecker.CheckValue(value, 0, float.MaxValue, Culture);
				modelPicture.SetWidth(UnitsToModelUnitsF(value));
			}
		}
		public float Height {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(modelPicture.Height);
			}
			set {
				CheckValid();
				ApiValueChecker.CheckValue(value, 0, float.MaxValue, Culture);
				modelPicture.SetHeight(UnitsToModelUnitsF(value));
			}
		}
		public float Contrast {
			get {
				CheckValid();
				return modelPicture.Contrast;
			}
			set {
				CheckValid();
				// Contrast and brightness must lie between 0 and 1 inclusive.
				ApiValueChecker.CheckValue(value, 0, 1, Culture);
				modelPicture.Contrast = value;
			}
		}
		public float Brightness {
			get {
				CheckValid();
				return modelPicture.Brightness;
			}
			set {
				CheckValid();
				ApiValueChecker.CheckValue(value, 0, 1, Culture);
				modelPicture.Brightness = value;
			}
		}
		public PictureColorType ColorType {
			get {
				CheckValid();
				// Enum casts map by numeric value, so the API and model PictureColorType members
				// must keep matching values.
				return (PictureColorType)modelPicture.ColorType;
			}
			set {
				CheckValid();
				modelPicture.ColorType = (XtraSpreadsheet.Model.PictureColorType)value;
			}
		}
		public bool LockAspectRatio {
			get {
				CheckValid();
				return modelPicture.LockAspectRatio;
			}
			set {
				CheckValid();
				modelPicture.LockAspectRatio = value;
			}
		}
		public float CropTop {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(modelPicture.CropTop);
			}
			set {
				CheckValid();
				// Crops are not range-checked here; the model's Apply*Crop methods receive
				// ApiErrorHandler to report values they reject.
				modelPicture.ApplyTopCrop(UnitsToModelUnitsF(value), ApiErrorHandler.Instance);
			}
		}
		public float CropBottom {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(modelPicture.CropBottom);
			}
			set {
				CheckValid();
				modelPicture.ApplyBottomCrop(UnitsToModelUnitsF(value), ApiErrorHandler.Instance);
			}
		}
		public float CropLeft {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(modelPicture.CropLeft);
			}
			set {
				CheckValid();
				modelPicture.ApplyLeftCrop(UnitsToModelUnitsF(value), ApiErrorHandler.Instance);
			}
		}
		public float CropRight {
			get {
				CheckValid();
				return ModelUnitsToUnitsF(modelPicture.CropRight);
			}
			set {
				CheckValid();
				modelPicture.ApplyRightCrop(UnitsToModelUnitsF(value), ApiErrorHandler.Instance);
			}
		}
		#endregion
		/// <summary>
		/// Both converters delegate to NativeWorkbook, so every picture measure uses the workbook's
		/// own unit conversion.
		/// </summary>
		float UnitsToModelUnitsF(float value) {
			return NativeWorkbook.UnitsToModelUnitsF(value);
		}
		float ModelUnitsToUnitsF(float value) {
			return NativeWorkbook.ModelUnitsToUnitsF(value);
		}
	}
	#endregion
}
