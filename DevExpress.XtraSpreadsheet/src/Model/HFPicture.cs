/*
 * Holds a header or footer picture of a sheet, along with converters between its stored settings
 * and other value forms. HFPicture keeps the image, section type, title and displayed size in its
 * own fields. Contrast, brightness, crops and flags live in an HFPictureInfo taken from the
 * document model's HFPictureInfoCache. Size changes go through HistoryHelper and info changes
 * through SetPropertyValue, and multi-step updates are wrapped in BeginUpdate/EndUpdate.
 * HFValueConverter maps contrast, brightness and crop values between 65536-based fixed-point
 * fractions, 0..1 percentages and plain floats.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    using System;
    using DevExpress.Office;
    using DevExpress.Office.Utils;
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet;
    using DevExpress.XtraSpreadsheet.Forms;
    using DevExpress.XtraSpreadsheet.Model.History;
    public static class HFValueConverter {
        /// <summary>
        /// One whole unit in the fixed-point fraction form: a fraction of 65536 equals 1.0.
        /// </summary>
        const int fractionalCoeff = 65536;
        public static float ConvertContrastToPercentage(string unitType, float contrast) {
            return ConvertContrastToPercentage(ConvertToFloat(unitType, contrast));
        }
        /// <summary>
        /// Piecewise mapping into 0..1. Values up to 1 are halved (1 → 0.5, 0.3 → 0.15). Values
        /// above 1 and up to 100 map to 1 − 1/(2c) (2 → 0.75, 100 → 0.995). Anything larger gives
        /// 1.
        /// </summary>
        public static float ConvertContrastToPercentage(float contrast) {
            if (contrast <= 1)
                return contrast / 2f;
            else if (contrast > 1 && contrast <= 100)
                return 1 - (1f / (2f * contrast));
            return 1f;
        }
        /// <summary>
        /// Inverse of the percentage mapping, expressed in 65536 units. Below 0.5 it returns 65536
        /// × 2c (0.25 → 32768). From 0.5 up to just below 1 it returns 65536 / (2(1 − c)) (0.5 →
        /// 65536, 0.75 → 131072). A value of 1 or more returns int.MaxValue.
        /// </summary>
        public static int ConvertContrastToFraction(float contrast) {
            if (contrast < 1f) {
                double result = 0;
                if (contrast < 0.5f) {
                    result = fractionalCoeff * 2f * contrast;
                }
                else {
                    result = fractionalCoeff / (2f * (1 - contrast));
                }
                return (int)Math.Round(result, MidpointRounding.AwayFromZero);
            }
            return int.MaxValue;
        }
        public static float ConvertBrightnessToPercentage(string unitType, float brightness) {
            return ConvertBrightnessToPercentage(ConvertToFloat(unitType, brightness));
        }
        /// <summary>
        /// Shifts a value in −0.5..0.5 up by 0.5 (0.2 → 0.7); any value outside that range gives
        /// 0.5.
        /// </summary>
        public static float ConvertBrightnessToPercentage(float brightness) {
            if (brightness >= -0.5f && brightness <= 0.5f)
                return brightness + 0.5f;
            return 0.5f;
        }
        /// <summary>
        /// Centers on 0.5, scales to 65536 units and rounds halves away from zero: 0.7 → 0.2 ×
        /// 65536 = 13107.2 → 13107, and 0.5 → 0.
        /// </summary>
        public static int ConvertBrightnessToFraction(float brightness) {
            return (int)Math.Round((brightness - 0.5) * fractionalCoeff, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Expresses a crop as a share of the original size in 65536 units: a crop of 100 on an
        /// original of 400 gives 16384.
        /// </summary>
        public static int ConvertCropToFraction(float value, float originalValue) {
            return (int)Math.Round((double)(value / originalValue * fractionalCoeff), MidpointRounding.AwayFromZero);
        }
        public static int ConvertCropToModelUnits(float value, float originalValue) {
            return ConvertCropToModelUnits(string.Empty, value, originalValue);
        }
        /// <summary>
        /// Multiplies the original size by the converted value and rounds. With unit "f", 16384 on
        /// an original of 400 gives 0.25 × 400 = 100.
        /// </summary>
        public static int ConvertCropToModelUnits(string unitType, float value, float originalValue) {
            return (int)Math.Round((double)(originalValue * ConvertToFloat(unitType, value)), MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// "f" means 65536-based fixed point and "%" means percent; any other unit string returns
        /// the value unchanged.
        /// </summary>
        public static float ConvertToFloat(string unitType, float value) {
            if (unitType == "f")
                return value / 65536f;
            if (unitType == "%")
                return value / 100;
            return value;
        }
    }
    #region HFPicture
    public class HFPicture : SpreadsheetUndoableIndexBasedObject<HFPictureInfo>, DevExpress.Office.ICloneable<HFPicture>, DevExpress.Office.ISupportsCopyFrom<HFPicture>, IFormatPictureViewInfo, ICropPicture {
        #region Fields
        readonly HeaderFooterType type;
        OfficeImage image;
        string title = string.Empty;
        float width;
        float height;
        #endregion
        /// <summary>
        /// Relies on each section's HeaderFooterType values forming a contiguous range in the enum.
        /// Left types map to Left, center types to Center, and every other value to Right.
        /// </summary>
        public static HeaderFooterSection GetSection(HeaderFooterType type) {
            if (type >= HeaderFooterType.OddHeaderLeft && type <= HeaderFooterType.EvenFooterLeft)
                return HeaderFooterSection.Left;
            if (type >= HeaderFooterType.OddHeaderCenter && type <= HeaderFooterType.EvenFooterCenter)
                return HeaderFooterSection.Center;
            return HeaderFooterSection.Right;
        }
        /// <summary>
        /// Leaves the image null and both sizes zero; CloneTo uses this when the source picture has
        /// no image.
        /// </summary>
        internal HFPicture(InternalSheetBase sheet, HeaderFooterType type)
            : base(sheet) {
            Guard.ArgumentNotNull(sheet, "sheet");
            this.type = type;
        }
        /// <summary>
        /// Starts the displayed size at the image's own size in twips.
        /// </summary>
        public HFPicture(InternalSheetBase sheet, OfficeImage image, HeaderFooterType type)
            : this(sheet, type) {
            Guard.ArgumentNotNull(image, "image");
            this.image = image;
            this.width = OriginalWidth;
            this.height = OriginalHeight;
        }

        #region Properties
        public InternalSheetBase Sheet { get { return DocumentModelPart as InternalSheetBase; } }

        public OfficeImage Image { get { return image; } }

        public HeaderFooterType Type { get { return type; } }

        public string Title { get { return title; } set { title = value; } }

        /// <summary>
        /// Zero when no image is set; the scale factors below check for this.
        /// </summary>
        public float OriginalWidth { get { return image == null ? 0 : image.SizeInTwips.Width; } }

        public float OriginalHeight { get { return image == null ? 0 : image.SizeInTwips.Height; } }

        public PictureColorType ColorType { get { return GetColorType(); } set { SetColorType(value); } }
        /// <summary>
        /// The setter clamps the value to at least one pixel at the horizontal DPI, then hands the
        /// old value, the new value and SetWidthCore to HistoryHelper.
        /// </summary>
        public float Width {
            get { return width; }
            set { 
                HistoryHelper.SetValue<float>(
                    DocumentModel, 
                    Width, 
                    CheckMinSize(value, DocumentModel.DpiX), 
                    SetWidthCore); 
            }
        }

        internal void SetWidthCore(float value) {
            this.width = value;
        }

        /// <summary>
        /// Converts one pixel at the given DPI into model units and raises any smaller value to
        /// that minimum.
        /// </summary>
        private float CheckMinSize(float value, float dpi) {
            int minSize = DocumentModel.UnitConverter.PixelsToModelUnits(1, dpi);
            if (value < minSize)
                value = minSize;
            return value;
        }

        public float Height {
            get { return height; }
            set { 
                HistoryHelper.SetValue<float>(
                    DocumentModel, 
                    Height,
                    CheckMinSize(value, DocumentModel.DpiY), 
                    SetHeightCore); 
            }
        }
        internal void SetHeightCore(float value) {
            this.height = value;
        }
        /// <summary>
        /// Each info-backed setter skips SetPropertyValue when the value is unchanged. Each Core
        /// method writes into the HFPictureInfo passed to it and reports no change actions.
        /// </summary>
        public float Contrast { get { return Info.Contrast; } set { if (Contrast != value) SetPropertyValue(SetContrastCore, value); } }
        DocumentModelChangeActions SetContrastCore(HFPictureInfo info, float value) {
            info.Contrast = value;
            return DocumentModelChangeActions.None;
        }
        public float Brightness { get { return Info.Brightness; } set { if (Brightness != value) SetPropertyValue(SetBrightnessCore, value); } }
        DocumentModelChangeActions SetBrightnessCore(HFPictureInfo info, float value) {
            info.Brightness = value;
            return DocumentModelChangeActions.None;
        }
        public bool Bilevel { get { return Info.Bilevel; } set { if (Bilevel != value) SetPropertyValue(SetBilevelCore, value); } }
        DocumentModelChangeActions SetBilevelCore(HFPictureInfo info, bool value) {
            info.Bilevel = value;
            return DocumentModelChangeActions.None;
        }
        public bool Grayscale { get { return Info.Grayscale; } set { if (Grayscale != value) SetPropertyValue(SetGrayscaleCore, value); } }
        DocumentModelChangeActions SetGrayscaleCore(HFPictureInfo info, bool value) {
            info.Grayscale = value;
            return DocumentModelChangeActions.None;
        }
        public bool LockAspectRatio { get { return Info.LockAspectRatio; } set { if (LockAspectRatio != value) SetPropertyValue(SetLockAspectRatioCore, value); } }
        DocumentModelChangeActions SetLockAspectRatioCore(HFPictureInfo info, bool value) {
            info.LockAspectRatio = value;
            return DocumentModelChangeActions.None;
        }
        public bool RelativeResize { get { return Info.RelativeResize; } set { if (RelativeResize != value) SetPropertyValue(SetRelativeResizeCore, value); } }
        DocumentModelChangeActions SetRelativeResizeCore(HFPictureInfo info, bool value) {
            info.RelativeResize = value;
            return DocumentModelChangeActions.None;
        }
        public float CropLeft { get { return Info.CropLeft; } set { if (CropLeft != value) SetPropertyValue(SetCropLeftCore, value); } }
        DocumentModelChangeActions SetCropLeftCore(HFPictureInfo info, float value) {
            info.CropLeft = value;
            return DocumentModelChangeActions.None;
        }
        public float CropRight { get { return Info.CropRight; } set { if (CropRight != value) SetPropertyValue(SetCropRightCore, value); } }
        DocumentModelChangeActions SetCropRightCore(HFPictureInfo info, float value) {
            info.CropRight = value;
            return DocumentModelChangeActions.None;
        }
        public float CropTop { get { return Info.CropTop; } set { if (CropTop != value) SetPropertyValue(SetCropTopCore, value); } }
        DocumentModelChangeActions SetCropTopCore(HFPictureInfo info, float value) {
            info.CropTop = value;
            return DocumentModelChangeActions.None;
        }
        public float CropBottom { get { return Info.CropBottom; } set { if (CropBottom != value) SetPropertyValue(SetCropBottomCore, value); } }
        DocumentModelChangeActions SetCropBottomCore(HFPictureInfo info, float value) {
            info.CropBottom = value;
            return DocumentModelChangeActions.None;
        }
        #region FormatPictureAdapter
        /// <summary>
        /// Rotation is always 0, and its setter ignores the value.
        /// </summary>
        public float Rotation { get { return 0; } set { } }
        /// <summary>
        /// Ratio of the displayed width to the cropped image width. For an original of 1000 with
        /// 100 cropped on each side and a width of 400, the result is 400 / 800 = 0.5. Returns 0
        /// when there is no image.
        /// </summary>
        public float WidthScaleFactor {
            get {
                if (OriginalWidth == 0)
                    return 0;
                return Width / (OriginalWidth - (CropLeft + CropRight));
            }
        }
        public float HeightScaleFactor {
            get {
                if (OriginalHeight == 0)
                    return 0;
                return Height / (OriginalHeight - (CropTop + CropBottom));
            }
        }
        #endregion
        #endregion

        public override DocumentModelChangeActions GetBatchUpdateChangeActions() {
            return DocumentModelChangeActions.None;
        }

        /// <summary>
        /// Every picture takes its info objects from the document model's HFPictureInfoCache.
        /// </summary>
        protected override UniqueItemsCache<HFPictureInfo> GetCache(IDocumentModel documentModel) {
            return this.DocumentModel.Cache.HFPictureInfoCache;
        }
        #region  ISupportsCopyFrom<HFPicture> Members
        public HFPicture Clone() {
            return CloneTo(Sheet);
        }
        /// <summary>
        /// Clones the image into the target sheet's workbook, then CopyFrom copies the info, size
        /// and title from this picture.
        /// </summary>
        public HFPicture CloneTo(InternalSheetBase sheet) {
            HFPicture result = image != null ? new HFPicture(sheet, image.Clone(sheet.Workbook), type) : new HFPicture(sheet, type);
            result.CopyFrom(this);
            return result;
        }
        /// <summary>
        /// Runs inside one update. Width and Height go through their setters, so they are clamped
        /// and passed to HistoryHelper; the title is copied directly.
        /// </summary>
        public void CopyFrom(HFPicture other) {
            Guard.ArgumentNotNull(other, "other");
            DocumentModel.BeginUpdate();
            try {
                base.CopyFrom(other);
                Width = other.Width;
                Height = other.Height;
                title = other.Title;
            }
            finally { DocumentModel.EndUpdate(); }
        }
        #endregion
        /// <summary>
        /// Swaps the image without history and leaves Width and Height unchanged.
        /// </summary>
        internal void SetImageCore(OfficeImage image) {
            this.image = image;
        }
        /// <summary>
        /// Checks run in order, so Bilevel wins over Grayscale, and both win over the brightness
        /// and contrast pairs. Those pairs are compared exactly, and anything else counts as Mixed.
        /// </summary>
        PictureColorType GetColorType() {
            if (Bilevel)
                return PictureColorType.BlackAndWhite;
            if (Grayscale)
                return PictureColorType.Grayscale;
            if (Brightness == 0.85f && Contrast == 0.15f)
                return PictureColorType.Watermark;
            if (Brightness == 0.5f && Contrast == 0.5f)
                return PictureColorType.Automatic;
            return PictureColorType.Mixed;
        }
        /// <summary>
        /// Mixed is ignored. The other cases set only the listed fields, inside one update.
        /// BlackAndWhite and Grayscale keep the current brightness and contrast, and the Watermark
        /// case does not touch Grayscale.
        /// </summary>
        void SetColorType(PictureColorType colorType) {
            if (colorType == PictureColorType.Mixed)
                return;
            DocumentModel.BeginUpdate();
            try {
                switch (colorType) {
                    case PictureColorType.Automatic:
                        this.Brightness = 0.5f;
                        this.Contrast = 0.5f;
                        this.Bilevel = false;
                        this.Grayscale = false;
                        break;
                    case PictureColorType.Watermark:
                        this.Brightness = 0.85f;
                        this.Contrast = 0.15f;
                        this.Bilevel = false;
                        break;
                    case PictureColorType.BlackAndWhite:
                        this.Bilevel = true;
                        this.Grayscale = true;
                        break;
                    case PictureColorType.Grayscale:
                        this.Bilevel = false;
                        this.Grayscale = true;
                        break;
                }
            }
            finally { DocumentModel.EndUpdate(); }
        }

        /// <summary>
        /// With the aspect ratio locked, the new height is computed from the current height, the
        /// current width and the new width, and both sizes are set in one update. Otherwise only
        /// Width changes.
        /// </summary>
        internal void SetWidth(float newWidth) {
            if (this.LockAspectRatio)
                this.SetSizes(AnchorData.CalculateHeightByWidth(height, width, newWidth), newWidth);
            else
                this.Width = newWidth;
        }
        internal void SetHeight(float newHeight) {
            if (this.LockAspectRatio)
                this.SetSizes(newHeight, AnchorData.CalculateWidthByHeight(width, height, newHeight));
            else
                this.Height = newHeight;
        }
        /// <summary>
        /// Sets Height before Width, both through their clamping setters, inside one update.
        /// </summary>
        void SetSizes(float newHeight, float newWidth) {
            this.DocumentModel.BeginUpdate();
            try {
                this.Height = newHeight;
                this.Width = newWidth;
            }
            finally {
                this.DocumentModel.EndUpdate();
            }
        }
        #region ICropPicture Members
        /// <summary>
        /// Each crop method builds the matching command for this picture with the given error
        /// handler and runs it immediately.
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
        #endregion
    }
    #endregion
}
