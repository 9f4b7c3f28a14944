/*
 * Stores a header or footer picture's settings: four crop amounts, contrast, brightness, and four
 * boolean flags packed into bits of one uint. Equals and GetHashCode cover the same seven fields,
 * so two instances with identical settings compare as equal. Clone, CopyFrom and the binary Read
 * and Write all move those seven fields, with Read and Write using the same order.
 */
namespace DevExpress.XtraSpreadsheet.Model {
    using System;
    using System.IO;
    using DevExpress.Office;
    using DevExpress.Office.Utils;
    using DevExpress.Utils;
    using DevExpress.XtraSpreadsheet.Utils;
    #region HFPictureInfo
    public class HFPictureInfo : DevExpress.Office.ICloneable<HFPictureInfo>, ISupportsCopyFrom<HFPictureInfo>, ISupportsSizeOf, ISupportsBinaryReadWrite {
        #region Fields
        float cropLeft;
        float cropRight;
        float cropTop;
        float cropBottom;
        float contrast;
        float brightness;
        /// <summary>
        /// Bits 0–3 hold Bilevel, Grayscale, LockAspectRatio and RelativeResize, following the
        /// masks below.
        /// </summary>
        uint packedValues;
        #endregion
        #region Constants
        const uint maskBilevel = 0x00000001;
        const uint maskGrayscale = 0x00000002;
        const uint maskLockAspectRatio = 0x00000004;
        const uint maskRelativeResize = 0x00000008;
        public const float DefaultContrast = 0.5f;
        public const float DefaultBrightness = 0.5f;
        #endregion
        /// <summary>
        /// Defaults are contrast and brightness of 0.5 with LockAspectRatio and RelativeResize on,
        /// so packedValues starts at 0x0C.
        /// </summary>
        public HFPictureInfo() {
            this.contrast = DefaultContrast;
            this.brightness = DefaultBrightness;
            this.packedValues = maskLockAspectRatio | maskRelativeResize;
        }
        #region Properties
        /// <summary>
        /// Crop values are stored without any range check.
        /// </summary>
        public float CropLeft { get { return cropLeft; } set { cropLeft = value; } }        
        public float CropRight { get { return cropRight; } set { cropRight = value; } }        
        public float CropTop { get { return cropTop; } set { cropTop = value; } }        
        public float CropBottom { get { return cropBottom; } set { cropBottom = value; } }        
        /// <summary>
        /// Contrast and Brightness are passed to ValueChecker with the range 0..1 before they are
        /// stored.
        /// </summary>
        public float Contrast { get { return contrast; } set { ValueChecker.CheckValue((double)value, 0, 1, "Contrast"); contrast = value; } }        
        public float Brightness { get { return brightness; } set { ValueChecker.CheckValue((double)value, 0, 1, "Brightness"); brightness = value; } }        
        public bool Bilevel { get { return PackedValues.GetBoolBitValue(packedValues, maskBilevel); } set { PackedValues.SetBoolBitValue(ref packedValues, maskBilevel, value); } }        
        public bool Grayscale { get { return PackedValues.GetBoolBitValue(packedValues, maskGrayscale); } set { PackedValues.SetBoolBitValue(ref packedValues, maskGrayscale, value); } }        
        public bool LockAspectRatio { get { return PackedValues.GetBoolBitValue(packedValues, maskLockAspectRatio); } set { PackedValues.SetBoolBitValue(ref packedValues, maskLockAspectRatio, value); } }        
        public bool RelativeResize { get { return PackedValues.GetBoolBitValue(packedValues, maskRelativeResize); } set { PackedValues.SetBoolBitValue(ref packedValues, maskRelativeResize, value); } }
        #endregion
        #region ICloneable<HFPictureInfo> Members
        /// <summary>
        /// The new instance starts with defaults, which CopyFrom then overwrites field by field.
        /// </summary>
        public HFPictureInfo Clone() {
            HFPictureInfo result = new HFPictureInfo();
            result.CopyFrom(this);
            return result;
        }        
        #endregion
        #region ISupportsCopyFrom<HFPictureInfo> Members
        /// <summary>
        /// Copies the fields directly, so contrast and brightness bypass the range check in their
        /// setters.
        /// </summary>
        public void CopyFrom(HFPictureInfo value) {
            Guard.ArgumentNotNull(value, "value");
            packedValues = value.packedValues;
            cropLeft = value.cropLeft;
            cropRight = value.cropRight;
            cropTop = value.cropTop;
            cropBottom = value.cropBottom;
            brightness = value.brightness;
            contrast = value.contrast;
        }
        #endregion
        #region ISupportsSizeOf Members
        public int SizeOf() {
            return DXMarshal.SizeOf(GetType());
        }
        #endregion
        /// <summary>
        /// Floats are compared exactly, so settings that differ only by rounding count as
        /// different.
        /// </summary>
        public override bool Equals(object obj) {
            HFPictureInfo info2 = obj as HFPictureInfo;
            if (info2 == null)
                return false;
            return (packedValues == info2.packedValues &&
                cropLeft == info2.cropLeft &&
                cropRight == info2.cropRight &&
                cropTop == info2.cropTop &&
                cropBottom == info2.cropBottom &&
                contrast == info2.contrast &&
                brightness == info2.brightness);
        }
        /// <summary>
        /// Uses the same fields as Equals, so equal instances give equal hashes.
        /// </summary>
        public override int GetHashCode() {
            CombinedHashCode hashCode = new CombinedHashCode();
            hashCode.AddInt((int)packedValues);
            hashCode.AddInt(cropLeft.GetHashCode());
            hashCode.AddInt(cropRight.GetHashCode());
            hashCode.AddInt(cropTop.GetHashCode());
            hashCode.AddInt(cropBottom.GetHashCode());
            hashCode.AddInt(contrast.GetHashCode());
            hashCode.AddInt(brightness.GetHashCode());
            return hashCode.CombinedHash32;
        }

        /// <summary>
        /// Layout is the uint flags followed by six singles: crop left, right, top and bottom, then
        /// contrast and brightness, 28 bytes in all.
        /// </summary>
        void ISupportsBinaryReadWrite.Write(BinaryWriter writer) {
            writer.Write(packedValues);
            writer.Write(cropLeft);
            writer.Write(cropRight);
            writer.Write(cropTop);
            writer.Write(cropBottom);
            writer.Write(contrast);
            writer.Write(brightness);
        }
        /// <summary>
        /// Must read in exactly the order Write uses; the values carry no tags, so any other order
        /// would swap fields.
        /// </summary>
        void ISupportsBinaryReadWrite.Read(BinaryReader reader) {
            packedValues = reader.ReadUInt32();
            cropLeft = reader.ReadSingle();
            cropRight = reader.ReadSingle();
            cropTop = reader.ReadSingle();
            cropBottom = reader.ReadSingle();
            contrast = reader.ReadSingle();
            brightness = reader.ReadSingle();
        }
    }
    #endregion
}
