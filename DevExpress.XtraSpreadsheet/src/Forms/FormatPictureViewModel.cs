/*
 * Backs a picture-formatting dialog: the view model holds crop, color-mode, brightness, contrast
 * and rotation state, and hands all size and scale math to PictureMeasurementsCalculator. Values
 * are kept in document model units and converted to centimetres or inches for display, with the
 * unit picked from the document culture's region. Setters raise PropertyChanged, and a single edit
 * can refresh several related properties. Picking a color preset rewrites brightness and contrast,
 * and editing either of those by hand moves a preset back to the blank "mixed" entry.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	#region FormatPictureViewModel
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Windows.Forms;
	using DevExpress.Office;
	using DevExpress.Office.Internal;
	using DevExpress.Office.Model;
	using DevExpress.Utils;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Model;
	using Design = DevExpress.Office.Design;
	
	public class FormatPictureViewModel : ViewModelBase {
		#region Fields

		readonly ISpreadsheetControl control;
		readonly PictureMeasurementsCalculator calculator;
		readonly Design.Internal.UIUnitConverter unitConverter;
		readonly DocumentUnit defaultUnit;

		int contrast;
		int brightness;

		float rotation;
		float cropLeft;
		float cropRight;
		float cropTop;
		float cropBottom;

		string colorTypeValue;
		string originalHeightValue;
		string originalWidthValue;

		/// <summary>
		/// Model-unit ceiling for sizes; the constructor converts it once into the display unit.
		/// </summary>
		const int maxSizeValue = 3381120;
		float maxSizeValueInUIUnits;

		/// <summary>
		/// Maps each localized caption to a color type, and its key order is the order
		/// ColorTypeDataSource lists them in. The empty-string key stands for Mixed, which is also
		/// what GetColorType returns for any type that has no caption here.
		/// </summary>
		readonly static Dictionary<string, PictureColorType> colorTypeTable = CreateColorTypeTable();
		#endregion

		#region Color types
		static Dictionary<string, PictureColorType> CreateColorTypeTable() {
			Dictionary<string, PictureColorType> result = new Dictionary<string, PictureColorType>();
			result.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_FormatPictureAutomatic), PictureColorType.Automatic);
			result.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_FormatPictureGrayscale), PictureColorType.Grayscale);
			result.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_FormatPictureBlackAndWhite), PictureColorType.BlackAndWhite);
			result.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_FormatPictureWashout), PictureColorType.Watermark);
			result.Add(string.Empty, PictureColorType.Mixed);
			return result;
		}
		#endregion

		/// <summary>
		/// Order matters: control must be assigned before GetMeasurementUnit reads the document
		/// model through it, and defaultUnit must be set before any ToUIUnit call. Brightness and
		/// contrast are scaled by 100 and rounded, so 0.5 becomes 50.
		/// </summary>
		public FormatPictureViewModel(ISpreadsheetControl control, IFormatPictureViewInfo info)  {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
			this.defaultUnit = GetMeasurementUnit();
			this.unitConverter = new Design.Internal.UIUnitConverter(Design.Internal.UnitPrecisionDictionary.DefaultPrecisions);

			this.calculator = new PictureMeasurementsCalculator(info);
			this.colorTypeValue = GetColorType(info.ColorType);
			this.brightness = Round(info.Brightness * 100);
			this.contrast = Round(info.Contrast * 100);
			this.cropLeft = info.CropLeft;
			this.cropRight = info.CropRight;
			this.cropTop = info.CropTop;
			this.cropBottom = info.CropBottom;
			this.originalHeightValue = ConvertValueToString(info.OriginalHeight);
			this.originalWidthValue = ConvertValueToString(info.OriginalWidth);
			this.maxSizeValueInUIUnits = ToUIUnit(maxSizeValue).Value;
		}

		#region Properties

		public ISpreadsheetControl Control { get { return control; } }
		
		DocumentModel DocumentModel { get { return control.InnerControl.DocumentModel; } }

		public IEnumerable<string> ColorTypeDataSource { get { return colorTypeTable.Keys; } }

		public int MaxSizeValue { get { return maxSizeValue; } }

		public float MaxSizeValueInUIUnits { get { return maxSizeValueInUIUnits; } }

		public DocumentUnit DefaultUnit { get { return defaultUnit; } }

		public bool IsUpdateAllowed { get; set; }

		public string OriginalHeightValue { get { return originalHeightValue; } }

		public string OriginalWidthValue { get { return originalWidthValue; } }

		public string HeightValue { get { return ConvertValueToString(Height); } }

		public string WidthValue { get { return ConvertValueToString(Width); } }

		/// <summary>
		/// Setting this raises no notification on its own; the InUIUnits wrapper does that.
		/// </summary>
		public float Height {
			get { return calculator.Height; }
			set {
				if (Height == value) return;
				calculator.Height = value;
			}
		}

		/// <summary>
		/// Converts the UI value to model units, then refreshes all four size properties, because a
		/// locked aspect ratio may also change Width.
		/// </summary>
		public float HeightInUIUnits {
			get { return ToUIUnit(Height).Value; }
			set {
				Height = ToModelUnit(value);
				UpdateSizesInUIUnits();
			}
		}

		public float Width {
			get { return calculator.Width; }
			set {
				if (Width == value) return;
				calculator.Width = value;
			}
		}

		public float WidthInUIUnits {
			get { return ToUIUnit(Width).Value; }
			set {
				Width = ToModelUnit(value);
				UpdateSizesInUIUnits();
			}
		}

		/// <summary>
		/// The comparison uses the rounded percentage, so an int equal to the rounded value is
		/// ignored. Otherwise the calculator shifts the size by the difference and both dimensions
		/// are re-announced.
		/// </summary>
		public int HeightInPercents {
			get { return Round(calculator.HeightInPercents); }
			set {
				if (HeightInPercents == value) return;
				calculator.SetHeightInPercents(value);
				UpdateSizesInUIUnits();
			}
		}

		public int WidthInPercents {
			get { return Round(calculator.WidthInPercents); }
			set {
				if (WidthInPercents == value) return;
				calculator.SetWidthInPercents(value);
				UpdateSizesInUIUnits();
			}
		}

		/// <summary>
		/// Toggling only changes how later edits behave; current sizes are left as they are.
		/// </summary>
		public bool LockAspectRatio {
			get { return calculator.LockAspectRatio; }
			set {
				if (LockAspectRatio == value) return;
				calculator.LockAspectRatio = value;
				OnPropertyChanged("LockAspectRatio");
			}
		}

		/// <summary>
		/// Switching changes the base the percentages are measured against, so the percent fields
		/// are refreshed even though the sizes stay put.
		/// </summary>
		public bool RelativeResize {
			get { return calculator.RelativeResize; }
			set {
				if (RelativeResize == value) return;
				calculator.RelativeResize = value;
				UpdateSizesInUIUnits();
			}
		}

		public float Rotation {
			get { return rotation; }
			set {
				if (rotation == value) return;
				rotation = value;
				OnPropertyChanged("Rotation");
			}
		}

		public bool RotationEnabled { get; set; }

		public string CropLeftValue { get { return ConvertValueToString(cropLeft); } }

		public string CropRightValue { get { return ConvertValueToString(cropRight); } }

		public string CropTopValue { get { return ConvertValueToString(cropTop); } }

		public string CropBottomValue { get { return ConvertValueToString(cropBottom); } }

		/// <summary>
		/// Stores the crop in this view model only, with no notification; the calculator keeps the
		/// crop it copied at construction, so its percentages and Reset are unaffected.
		/// </summary>
		public float CropLeft {
			get { return cropLeft; }
			set {
				if (cropLeft == value) return;
				cropLeft = value;
			}
		}

		public float CropLeftInUIUnits {
			get { return ToUIUnit(cropLeft).Value; }
			set {
				CropLeft = ToModelUnit(value);
				OnPropertyChanged("CropLeftInUIUnits");
			}
		}

		public float CropRight {
			get { return cropRight; }
			set {
				if (cropRight == value) return;
				cropRight = value;
			}
		}

		public float CropRightInUIUnits {
			get { return ToUIUnit(cropRight).Value; }
			set {
				CropRight = ToModelUnit(value);
				OnPropertyChanged("CropRightInUIUnits");
			}
		}

		public float CropTop {
			get { return cropTop; }
			set {
				if (cropTop == value) return;
				cropTop = value;
			}
		}

		public float CropTopInUIUnits {
			get { return ToUIUnit(cropTop).Value; }
			set {
				CropTop = ToModelUnit(value);
				OnPropertyChanged("CropTopInUIUnits");
			}
		}

		public float CropBottom {
			get { return cropBottom; }
			set {
				if (cropBottom == value) return;
				cropBottom = value;
			}
		}

		public float CropBottomInUIUnits {
			get { return ToUIUnit(cropBottom).Value; }
			set {
				CropBottom = ToModelUnit(value);
				OnPropertyChanged("CropBottomInUIUnits");
			}
		}

		/// <summary>
		/// Reads back through the caption table, so an empty colorTypeValue yields Mixed.
		/// </summary>
		public PictureColorType ColorType {
			get { return colorTypeTable[colorTypeValue]; }
			set {
				if (ColorType != value)
					SetColorTypeCore(GetColorType(value));
			}
		}

		/// <summary>
		/// Null or empty input is ignored, so the UI cannot pick Mixed directly; only a brightness
		/// or contrast edit reaches it.
		/// </summary>
		public string ColorTypeValue {
			get { return colorTypeValue; }
			set {
				if (string.IsNullOrEmpty(value)) return;
				if (ColorTypeValue != value)
					SetColorTypeCore(value);
			}
		}

		/// <summary>
		/// A manual change leaves Automatic or Watermark as Mixed, since those presets fix both
		/// values; Grayscale and BlackAndWhite stay selected.
		/// </summary>
		public int Brightness {
			get { return brightness; }
			set {
				if (brightness == value) return;
				brightness = value;
				SwitchColorType();
				OnPropertyChanged("Brightness");
				OnPropertyChanged("ColorTypeValue");
			}
		}

		public int Contrast {
			get { return contrast; }
			set {
				if (contrast == value) return;
				contrast = value;
				SwitchColorType(); 
				OnPropertyChanged("Contrast");
				OnPropertyChanged("ColorTypeValue");
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Reverse lookup by linear scan of the caption table; an unmatched type gives the empty
		/// key.
		/// </summary>
		string GetColorType(PictureColorType colorType) {
			foreach (string key in colorTypeTable.Keys) {
				if (colorTypeTable[key] == colorType)
					return key;
			}
			return string.Empty;
		}

		/// <summary>
		/// Stores the caption first so that ColorType resolves to the new type, then applies its
		/// preset and announces all three values.
		/// </summary>
		void SetColorTypeCore(string value) {
			this.colorTypeValue = value;
			SetBrigtnessAndContrast(ColorType);
			OnPropertyChanged("ColorTypeValue");
			OnPropertyChanged("Contrast");
			OnPropertyChanged("Brightness");
		}
		
		/// <summary>
		/// Automatic sets 50/50 and Watermark sets 85/15; every other type keeps the current
		/// brightness and contrast.
		/// </summary>
		void SetBrigtnessAndContrast(PictureColorType colorType) {
			switch (colorType) {
				case PictureColorType.Automatic:
					this.brightness = 50;
					this.contrast = 50;
					break;
				case PictureColorType.Watermark:
					this.brightness = 85;
					this.contrast = 15;
					break;
			}
		}

		void SwitchColorType() {
			PictureColorType currentColorType = ColorType;
			if (currentColorType == PictureColorType.Automatic || currentColorType == PictureColorType.Watermark)
				this.colorTypeValue = string.Empty;
		}

		string ConvertValueToString(float modelValue) {
			return ToUIUnit(modelValue).ToString();
		}

		/// <summary>
		/// Midpoints go away from zero: 2.5 gives 3 and -2.5 gives -3.
		/// </summary>
		public int Round(float value) {
			return (int)Math.Round((double)value, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// The model value is rounded to a whole unit before conversion, so 1440.6 is converted as
		/// 1441.
		/// </summary>
		Design.Internal.UIUnit ToUIUnit(float modelValue) {
			return unitConverter.ToUIUnit(Round(modelValue), defaultUnit);
		}

		/// <summary>
		/// Goes from UI value to twips, truncating to an int, and then into the document's model
		/// units.
		/// </summary>
		float ToModelUnit(float uiUnitValue) {
			Design.Internal.UIUnit currentValue = new Design.Internal.UIUnit((float)uiUnitValue, defaultUnit, Design.Internal.UnitPrecisionDictionary.DefaultPrecisions);
			float twipsValue = unitConverter.ToTwipsUnitF(currentValue);
			return DocumentModel.UnitConverter.TwipsToModelUnits((int)twipsValue);
		}

		/// <summary>
		/// The unit follows the document culture's region rather than the thread culture:
		/// centimetres for metric regions, inches for others. A culture without a region uses
		/// the current region.
		/// </summary>
		DocumentUnit GetMeasurementUnit() {
			RegionInfo currentRegion;
			try {
				// RegionInfo's LCID constructor throws ArgumentException for cultures it cannot
				// map to a region.
				currentRegion = new RegionInfo(DocumentModel.DataContext.Culture.LCID);
			}
			catch (ArgumentException) {
				currentRegion = RegionInfo.CurrentRegion;
			}
			return currentRegion.IsMetric ? DocumentUnit.Centimeter : DocumentUnit.Inch;
		}

		public void ResetSizesTab() {
			calculator.Reset();
			UpdateSizesInUIUnits();
		}

		/// <summary>
		/// Setting ColorType to Automatic restores brightness and contrast to 50 only when the type
		/// actually changes. The crop notifications are sent here because the plain crop setters
		/// raise none.
		/// </summary>
		public void ResetPictureTab() {
			CropLeft = 0;
			CropRight = 0;
			CropTop = 0;
			CropBottom = 0;
			ColorType = PictureColorType.Automatic;
			UpdateCropInUIUnits();
		}

		void UpdateSizesInUIUnits() {
			OnPropertyChanged("HeightInPercents");
			OnPropertyChanged("WidthInPercents");
			OnPropertyChanged("HeightInUIUnits");
			OnPropertyChanged("WidthInUIUnits");
		}

		void UpdateCropInUIUnits() {
			OnPropertyChanged("CropLeftInUIUnits");
			OnPropertyChanged("CropRightInUIUnits");
			OnPropertyChanged("CropTopInUIUnits");
			OnPropertyChanged("CropBottomInUIUnits");
		}
		#endregion
	}
	#endregion

	#region PictureMeasurementsCalculator
	/// <summary>
	/// Keeps the current height and width and works out percentages against a base size. With
	/// RelativeResize the base is the original size minus crops; otherwise it is the size at dialog
	/// start. A locked aspect ratio holds both percentages equal on every edit.
	/// </summary>
	public class PictureMeasurementsCalculator {
		float originalHeight;
		float originalWidth;
		/// <summary>
		/// Base for the height percentage, set by ActualizeOriginalValues.
		/// </summary>
		float actualOriginalHeigth;
		float actualOriginalWidth;

		float heightAtStart;
		float widthAtStart;

		float currentHeight;
		float currentWidth;

		float cropLeft;
		float cropRight;
		float cropTop;
		float cropBottom;

		bool lockAspectRatio;
		bool relativeResize;

		public PictureMeasurementsCalculator(IFormatPictureViewInfo info) {
			this.originalHeight = info.OriginalHeight;
			this.originalWidth = info.OriginalWidth;
			this.heightAtStart = info.Height;
			this.widthAtStart = info.Width;
			this.currentHeight = info.Height;
			this.currentWidth = info.Width;
			this.cropLeft = info.CropLeft;
			this.cropRight = info.CropRight;
			this.cropTop = info.CropTop;
			this.cropBottom = info.CropBottom;
			this.lockAspectRatio = info.LockAspectRatio;
			this.relativeResize = info.RelativeResize;
			ActualizeOriginalValues();
		}

		/// <summary>
		/// For example, an original height of 200 with top crop 20 and bottom crop 30 gives 150.
		/// </summary>
		float OriginalHeightCropped { get { return originalHeight - cropTop - cropBottom; } }

		float OriginalWidthCropped { get { return originalWidth - cropLeft - cropRight; } }

		/// <summary>
		/// Divides by the base, so a zero base gives infinity or NaN in float arithmetic. A current
		/// height of 300 over a base of 150 gives 200.
		/// </summary>
		public float HeightInPercents { get { return CalculatePercentage(currentHeight, actualOriginalHeigth); } }

		public float WidthInPercents { get { return CalculatePercentage(currentWidth, actualOriginalWidth); } }

		/// <summary>
		/// With the lock on, width is set to the same percentage of its own base; at 120% with a
		/// width base of 80, width becomes 96.
		/// </summary>
		public float Height { 
			get { return currentHeight; } 
			set {
				currentHeight = value;
				if (lockAspectRatio)
					currentWidth = CalculateSize(actualOriginalWidth, HeightInPercents);
			} 
		}

		public float Width { 
			get { return currentWidth;}
			set {
				currentWidth = value;
				if (lockAspectRatio)
					currentHeight = CalculateSize(actualOriginalHeigth, WidthInPercents);
			} 
		}

		public bool LockAspectRatio { 
			get { return lockAspectRatio; } 
			set { lockAspectRatio = value; } 
		}

		/// <summary>
		/// Recomputes the base but keeps the current sizes, so the reported percentages change.
		/// </summary>
		public bool RelativeResize { 
			get { return relativeResize; }
			set {
				relativeResize = value;
				ActualizeOriginalValues();
			} 
		}

		/// <summary>
		/// Adds the percentage difference as a size. With base 150 at 100% and newValue 120, height
		/// grows by 30 to 180. With the lock on, width moves by its own difference, so it reaches
		/// the same percentage even if it started elsewhere.
		/// </summary>
		public void SetHeightInPercents(int newValue) {
			this.currentHeight += CalculateSize(actualOriginalHeigth, newValue - HeightInPercents);
			if (lockAspectRatio)
				this.currentWidth += CalculateSize(actualOriginalWidth, newValue - WidthInPercents);
		}

		public void SetWidthInPercents(int newValue) {
			this.currentWidth += CalculateSize(actualOriginalWidth, newValue - WidthInPercents);
			if (lockAspectRatio) 
				this.currentHeight += CalculateSize(actualOriginalHeigth, newValue - HeightInPercents);
		}

		float CalculateSize(float originalValue, float percentDifference) {
			return originalValue * percentDifference / 100;
		}

		float CalculatePercentage(float currentValue, float originalValue) {
			return (100 * currentValue / originalValue);
		}

		/// <summary>
		/// Restores the cropped original size whatever RelativeResize is set to, so the percentages
		/// read 100 only when the base is the cropped size.
		/// </summary>
		public void Reset() {
			this.currentHeight = OriginalHeightCropped;
			this.currentWidth = OriginalWidthCropped;
		}

		/// <summary>
		/// Called from the constructor and from RelativeResize, and only those two, so the base is
		/// only updated at those points.
		/// </summary>
		void ActualizeOriginalValues() {
			if (relativeResize) {
				this.actualOriginalHeigth = OriginalHeightCropped;
				this.actualOriginalWidth = OriginalWidthCropped;
			}
			else {
				this.actualOriginalHeigth = heightAtStart;
				this.actualOriginalWidth = widthAtStart;
			}
		}
	}
	#endregion
}
