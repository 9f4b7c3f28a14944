/*
 * Holds the editable settings of one header or footer picture: its color type, size, crop edges,
 * contrast, brightness and resize flags. The sheet, image and header/footer type are fixed when it
 * is built. It starts either from defaults taken from the image's twip size or from an existing
 * HFPicture through CopyFrom. Width and Height setters keep sizes at one pixel or more in model
 * units, using the sheet's document model. Crop requests are passed on to command objects that
 * receive this instance and an error handler.
 */
using System;
using System.Drawing;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Forms {
    public class HFPictureViewInfo : IFormatPictureViewInfo, ICropPicture {
        #region Fields
        private readonly InternalSheetBase sheet;
        private readonly OfficeImage image;
        private readonly HeaderFooterType type;
        private PictureColorType colorType;
        private float height;
        private float width;
        private float contrast;
        private float brightness;
        private float cropLeft;
        private float cropRight;
        private float cropTop;
        private float cropBottom;
        private bool lockAspectRatio;
        private bool relativeResize;
        #endregion
        public HFPictureViewInfo(InternalSheetBase sheet, OfficeImage image, HeaderFooterType type) {
            this.sheet = sheet;
            this.type = type;
            this.image = image;
            this.colorType = PictureColorType.Automatic;
            // The fields are set directly here, so the one-pixel minimum of the Height and Width
            // setters is not applied to the starting size.
            this.height = OriginalHeight;
            this.width = OriginalWidth;
            this.contrast = 0.5f;
            this.brightness = 0.5f;
            this.lockAspectRatio = true;
            this.relativeResize = true;
        }
        /// <summary>
        /// Sheet, type and image come from the picture; every other setting is copied by CopyFrom.
        /// </summary>
        public HFPictureViewInfo(HFPicture picture) {
            sheet = picture.Sheet;
            type = picture.Type;
            this.image = picture.Image;
            CopyFrom(picture);
        }
        #region Properties
        public IDocumentModelPartWithApplyChanges DocumentModelPart { get { return sheet; } }
        public HeaderFooterType Type { get { return type; } }
        public OfficeImage Image { get { return image; } }
        public PictureColorType ColorType { get { return colorType; } set { colorType = value; } }
        /// <summary>
        /// With no image, both original sizes read as 0.
        /// </summary>
        public float OriginalHeight { get { return image?.SizeInTwips.Height ?? 0; } }
        public float OriginalWidth { get { return image?.SizeInTwips.Width ?? 0; } }
        /// <summary>
        /// The setter needs a sheet, because CheckMinSize reaches the unit converter through
        /// DocumentModelPart.
        /// </summary>
        public float Height { get { return height; } set { height = CheckMinSize(value, Office.Model.DocumentModelBase<Spreadsheet.DocumentFormat>.DpiY); } }
        public float Width { get { return width; } set { width = CheckMinSize(value, Office.Model.DocumentModelBase<Spreadsheet.DocumentFormat>.DpiX); } }
        public float Contrast { get { return contrast; } set { contrast = value; } }
        public float Brightness { get { return brightness; } set { brightness = value; } }
        /// <summary>
        /// Reads always return 0, and assigned values are discarded.
        /// </summary>
        public float Rotation { get { return 0.0f; } set {  } }
        public float CropLeft { get { return cropLeft; } set { cropLeft = value; } }
        public float CropRight { get { return cropRight; } set { cropRight = value; } }
        public float CropTop { get { return cropTop; } set { cropTop = value; } }
        public float CropBottom { get { return cropBottom; } set { cropBottom = value; } }
        public bool LockAspectRatio { get { return lockAspectRatio; } set { lockAspectRatio = value; } }
        public bool RelativeResize { get { return relativeResize; } set { relativeResize = value; } }
        #endregion
        /// <summary>
        /// Converts one pixel at the given dpi to model units and raises smaller values to that
        /// amount. For example, if one pixel is 15 units, 10 becomes 15 and 20 stays 20.
        /// </summary>
        float CheckMinSize(float value, float dpi) {
            int minSize = DocumentModelPart.DocumentModel.UnitConverter.PixelsToModelUnits(1, dpi);
            if (value < minSize)
                value = minSize;
            return value;
        }
        /// <summary>
        /// Each Apply*Crop method builds a command for one edge, passing this instance, the
        /// requested value and the error handler, then runs it at once.
        /// </summary>
        public void ApplyLeftCrop(float cropValue, IErrorHandler errorHandler) {
            ApplyLeftCropCommand command = new ApplyLeftCropCommand(this, cropValue, errorHandler);
            command.Execute();
        }
        public void ApplyRightCrop(float cropValue, IErrorHandler errorHandler) {
            ApplyRightCropCommand command = new ApplyRightCropCommand(this, cropValue, errorHandler);
            command.Execute();
        }
        public void ApplyTopCrop(float cropValue, IErrorHandler errorHandler) {
            ApplyTopCropCommand command = new ApplyTopCropCommand(this, cropValue, errorHandler);
            command.Execute();
        }
        public void ApplyBottomCrop(float cropValue, IErrorHandler errorHandler) {
            ApplyBottomCropCommand command = new ApplyBottomCropCommand(this, cropValue, errorHandler);
            command.Execute();
        }
        /// <summary>
        /// The constructor's defaults are overwritten at once by CopyFrom, so the clone matches
        /// this instance in every setting.
        /// </summary>
        public HFPictureViewInfo Clone() {
            HFPictureViewInfo clone = new HFPictureViewInfo(sheet, image, type);
            clone.CopyFrom(this);
            return clone;
        }
        /// <summary>
        /// Copies values straight into the fields, so sizes are taken as they are, without the
        /// setters' minimum. Sheet, image and type are readonly and stay unchanged.
        /// </summary>
        public void CopyFrom(IFormatPictureViewInfo picture) {
            this.colorType = picture.ColorType;
            this.height = picture.Height;
            this.width = picture.Width;
            this.contrast = picture.Contrast;
            this.brightness = picture.Brightness;
            this.lockAspectRatio = picture.LockAspectRatio;
            this.relativeResize = picture.RelativeResize;
            this.cropLeft = picture.CropLeft;
            this.cropRight = picture.CropRight;
            this.cropTop = picture.CropTop;
            this.cropBottom = picture.CropBottom;
        }
    }
}
