/*
 * Describes a VML shape's fill, stroke, inset and aspect-ratio settings as a value object and
 * keeps a cache of unique instances of it. Instances compare field by field, and Clone builds a
 * new instance through CopyFrom, so Clone copies exactly the fields CopyFrom copies.
 * VmlShapeInfoCache extends UniqueItemsCache and defines the default item: a stroked one-point
 * outline with automatic inset.
 */
using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Model.History;
using System;
using System.Drawing;
namespace DevExpress.XtraSpreadsheet.Model
{
    #region VmlShapeInfo
    public class VmlShapeInfo : ICloneable<VmlShapeInfo>, ISupportsCopyFrom<VmlShapeInfo>, ISupportsSizeOf {
        #region Fields
        string type;
        Color fillColor;
        /// <summary>
        /// Nullable so an unset fill differs from an explicit false; Equals treats null as equal
        /// only to null.
        /// </summary>
        bool? filled;
        VmlInsetMode insetMode;
        Color strokeColor;
        int strokeWeight;
        bool stroked;
        bool lockAspectRatio;
        #endregion
        #region Properties
        public string Type { get { return type; } set { type = value; } }
        public Color FillColor { get { return fillColor; } set { fillColor = value; } }
        public bool? Filled { get { return filled; } set { filled = value; } }
        public VmlInsetMode InsetMode { get { return insetMode; } set { insetMode = value; } }
        public Color StrokeColor { get { return strokeColor; } set { strokeColor = value; } }
        public int StrokeWeight { get { return strokeWeight; } set { strokeWeight = value; } }
        public bool Stroked { get { return stroked; } set { stroked = value; } }
        public bool LockAspectRatio { get { return lockAspectRatio; } set { lockAspectRatio = value; } }
        #endregion
        #region ICloneable<VmlShapeInfo> Members
        public VmlShapeInfo Clone() {
            VmlShapeInfo result = new VmlShapeInfo();
            result.CopyFrom(this);
            return result;
        }
        #endregion
        #region ISupportsCopyFrom<VmlShapeInfo> Members
        /// <summary>
        /// Copies all eight fields. Color is a struct and string is immutable, so the copy shares
        /// no mutable state with value. A null value throws NullReferenceException on the first
        /// field access.
        /// </summary>
        public void CopyFrom(VmlShapeInfo value) {
            type = value.type;
            strokeWeight = value.strokeWeight;
            strokeColor = value.strokeColor;
            stroked = value.stroked;
            insetMode = value.insetMode;
            fillColor = value.fillColor;
            filled = value.filled;
            lockAspectRatio = value.lockAspectRatio;
        }
        #endregion
        #region ISupportsSizeOf Members
        public int SizeOf() {
            // Measures the runtime type, so a derived class would report its own marshalled size
            // instead of this class's.
            return DXMarshal.SizeOf(GetType());
        }
        #endregion
        #region Equals
        /// <summary>
        /// Returns false for null or for any object that is not a VmlShapeInfo; otherwise all eight
        /// fields must match.
        /// </summary>
        public override bool Equals(object obj) {
            VmlShapeInfo info = obj as VmlShapeInfo;
            if (info == null) return false;
            return
                type == info.type &&
                fillColor == info.fillColor &&
                filled == info.filled &&
                insetMode == info.insetMode &&
                strokeColor == info.strokeColor &&
                strokeWeight == info.strokeWeight &&
                stroked == info.stroked &&
                lockAspectRatio == info.lockAspectRatio
            ;
        }
        #endregion
        #region GetHashCode
        /// <summary>
        /// Hashes every field except fillColor, so infos that differ only in fill color share a
        /// hash while Equals still tells them apart; equal infos always hash alike. A null filled
        /// adds nothing, so it hashes differently from false, which adds 0.
        /// </summary>
        public override int GetHashCode() {
            CombinedHashCode hashCodeCalculator = new CombinedHashCode();
            hashCodeCalculator.AddObject(type);
            if (filled.HasValue)
                hashCodeCalculator.AddInt(filled.Value ? 1 : 0);
            hashCodeCalculator.AddInt((int)insetMode);
            hashCodeCalculator.AddInt(strokeColor.GetHashCode());
            hashCodeCalculator.AddInt(strokeWeight);
            hashCodeCalculator.AddInt(stroked ? 1 : 0);
            hashCodeCalculator.AddInt(lockAspectRatio ? 1 : 0);
            return hashCodeCalculator.CombinedHash32;
        }
        #endregion
    }
    #endregion
    #region VmlShapeInfoCache
    public class VmlShapeInfoCache : UniqueItemsCache<VmlShapeInfo> {
        public VmlShapeInfoCache(IDocumentModelUnitConverter unitConverter)
            : base(unitConverter) {
        }
        /// <summary>
        /// Stroke weight goes through the unit converter, so it equals one point in the document's
        /// model units. Filled stays null, which leaves the fill unset rather than false.
        /// </summary>
        protected override VmlShapeInfo CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
            VmlShapeInfo result = new VmlShapeInfo();
            result.Type = "_x0000_t202";
            result.InsetMode = VmlInsetMode.Auto;
            result.FillColor = Color.FromArgb(0xFF, 0xFF, 0xFF, 0xE1);
            result.Filled = null;
            result.StrokeColor = DXColor.Black;
            result.StrokeWeight = unitConverter.PointsToModelUnits(1);
            result.Stroked = true;
            result.LockAspectRatio = false;
            return result;
        }
    }
    #endregion
}
