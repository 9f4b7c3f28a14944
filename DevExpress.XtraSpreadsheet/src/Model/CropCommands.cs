/*
 * Sets one crop edge of a picture and resizes the picture so the part that stays visible keeps its
 * current scale. The base class holds the validation and the arithmetic. Subclasses map
 * OriginalSize, CurrentSize, CurrentCrop, OppositeCrop and Dpi onto either width with left/right
 * crops or height with top/bottom crops. The right and bottom commands inherit from left and top
 * and only swap the crop pair.
 */
#region Using Directives
using System.Globalization;
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Office.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Spreadsheet;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	#region ApplyCropCommandBase (abstract class)
	public abstract class ApplyCropCommandBase : ErrorHandledWorksheetCommand {
		readonly ICropPicture picture;
		readonly float cropValue;
		protected ApplyCropCommandBase(ICropPicture picture, float cropValue, IErrorHandler errorHadler)
			: base(picture.DocumentModelPart, errorHadler) {
			this.picture = picture;
			this.cropValue = cropValue;
		}
		protected ICropPicture Picture { get { return picture; } }
		/// <summary>
		/// One pixel at the axis's DPI, converted to model units. It is the smallest size the
		/// picture may shrink to.
		/// </summary>
		float MinSizeValue {
			get {
				return DocumentModel.UnitConverter.PixelsToModelUnits(1, Dpi);
			}
		}
		/// <summary>
		/// An infinite value reports IncorrectNumberRange, with float.MinValue and float.MaxValue
		/// formatted in the document culture as the limits. Otherwise the command runs only when
		/// the new crop differs from the current one.
		/// </summary>
		protected internal override bool Validate() {
			if (float.IsInfinity(cropValue)) {
				CultureInfo culture = DocumentModel.DataContext.Culture;
				string[] args = new string[] { float.MinValue.ToString(culture), float.MaxValue.ToString(culture) };
				return HandleError(new ModelErrorInfoWithArgs(ModelErrorType.IncorrectNumberRange, args));
			} else
				return cropValue != CurrentCrop;
		}
		/// <summary>
		/// The new size is clamped to at least one pixel. When the clamp applies, the crop becomes
		/// whatever remains of the original after the opposite crop and that minimum size, instead
		/// of the requested value.
		/// </summary>
		protected internal override void ExecuteCore() {  
			float originalSize = OriginalSize;
			CurrentSize = System.Math.Max(MinSizeValue, CalculateNewSize(originalSize));
			CurrentCrop = (CurrentSize == MinSizeValue) ? originalSize - OppositeCrop - CurrentSize : cropValue;
		}
		/// <summary>
		/// rate is the displayed size per unit of visible original. For example, with original 100,
		/// size 200 and no crops, rate is 2, and a new crop of 25 gives 200 − 2×25 = 150, which is
		/// 75 visible units times 2. At rate 1 the subtraction branch gives the same value as the
		/// general formula.
		/// </summary>
		float CalculateNewSize(float originalSize) {
			float size = CurrentSize;
			float crop = CurrentCrop;
			float opposite = OppositeCrop;
			float rate = size / (originalSize - crop - opposite);
			if (rate == 1)
				return size - (cropValue - crop);
			float newSize = rate * originalSize;
			return newSize - (newSize / originalSize) * (cropValue + opposite);
		}
		protected abstract float OriginalSize { get; }
		protected abstract float CurrentSize { get; set; }
		protected abstract float CurrentCrop { get; set; }
		protected abstract float OppositeCrop { get; }
		protected abstract float Dpi { get; }
	}
	#endregion
	#region ApplyLeftCropCommand
	/// <summary>
	/// Crops the left edge, measures along the width and converts with DpiX.
	/// </summary>
	public class ApplyLeftCropCommand : ApplyCropCommandBase {
		public ApplyLeftCropCommand(ICropPicture picture, float cropValue, IErrorHandler errorHadler)
			: base(picture, cropValue, errorHadler) {
		}
		protected override float OriginalSize { get { return Picture.OriginalWidth; } }
		protected override float CurrentSize { get { return Picture.Width; } set { Picture.Width = value; } }
		protected override float CurrentCrop { get { return Picture.CropLeft; } set { Picture.CropLeft = value; } }
		protected override float OppositeCrop { get { return Picture.CropRight; } }
		protected override float Dpi { get { return DocumentModel.DpiX; } }
	}
	#endregion
	#region ApplyRightCropCommand
	/// <summary>
	/// Reuses the width axis and DpiX from the left command and swaps which crop is set and which
	/// is opposite.
	/// </summary>
	public class ApplyRightCropCommand : ApplyLeftCropCommand {
		public ApplyRightCropCommand(ICropPicture picture, float cropValue, IErrorHandler errorHadler)
			: base(picture, cropValue, errorHadler) {
		}
		protected override float CurrentCrop { get { return Picture.CropRight; } set { Picture.CropRight = value; } }
		protected override float OppositeCrop { get { return Picture.CropLeft; } }
	}
	#endregion
	#region ApplyTopCropCommand
	/// <summary>
	/// Crops the top edge, measures along the height and converts with DpiY.
	/// </summary>
	public class ApplyTopCropCommand : ApplyCropCommandBase {
		public ApplyTopCropCommand(ICropPicture picture, float cropValue, IErrorHandler errorHadler)
			: base(picture, cropValue, errorHadler) {
		}
		protected override float OriginalSize { get { return Picture.OriginalHeight; } }
		protected override float CurrentSize { get { return Picture.Height; } set { Picture.Height = value; } }
		protected override float CurrentCrop { get { return Picture.CropTop; } set { Picture.CropTop = value; } }
		protected override float OppositeCrop { get { return Picture.CropBottom; } }
		protected override float Dpi { get { return DocumentModel.DpiY; } }
	}
	#endregion
	#region ApplyBottomCropCommand
	/// <summary>
	/// Reuses the height axis and DpiY from the top command and swaps the top and bottom crops.
	/// </summary>
	public class ApplyBottomCropCommand : ApplyTopCropCommand {
		public ApplyBottomCropCommand(ICropPicture picture, float cropValue, IErrorHandler errorHadler)
			: base(picture, cropValue, errorHadler) {
		}
		protected override float CurrentCrop { get { return Picture.CropBottom; } set { Picture.CropBottom = value; } }
		protected override float OppositeCrop { get { return Picture.CropTop; } }
	}
	#endregion
}
