/*
 * Adds picture formatting settings to ICropPicture: color type, contrast, brightness, rotation and
 * sizing flags. The four crop methods each take an IErrorHandler along with the value.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Forms {
	#region IFormatPictureViewInfo
	public interface IFormatPictureViewInfo : ICropPicture {
		PictureColorType ColorType { get; set; }
		float Contrast { get; set; }
		float Brightness { get; set; }
		float Rotation { get; set; }
		bool LockAspectRatio { get; set; }
		bool RelativeResize { get; set; }
		void ApplyLeftCrop(float value, IErrorHandler errorHandler);
		void ApplyRightCrop(float value, IErrorHandler errorHandler);
		void ApplyTopCrop(float value, IErrorHandler errorHandler);
		void ApplyBottomCrop(float value, IErrorHandler errorHandler);
	}
	#endregion
}
