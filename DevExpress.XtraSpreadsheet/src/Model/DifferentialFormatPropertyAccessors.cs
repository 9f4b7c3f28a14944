/*
 * Small adapter classes, each reading one property of a DifferentialFormat together with the flag
 * saying whether the format applies that property. This lets callers handle fill, alignment,
 * protection and border settings through one generic pair of calls: GetApply decides whether the
 * format sets the property, and GetValue reads it. Most accessors take the whole
 * DifferentialFormat and test a bit in FirstFlags (alignment, protection) or SecondFlags (fill,
 * borders). The side-border accessors instead receive the flags and a BorderInfo separately, plus
 * an isOutline switch that picks per-side fields or the shared inner Vertical or Horizontal
 * fields. Each side accessor also names the opposite side's accessor and a one-step
 * CellPositionOffset. No accessor has instance fields; the only state is one static offset per
 * side class.
 */
namespace DevExpress.XtraSpreadsheet.Model {
#region DifferentialFormatFillBackColorIndexAccessor
/// <summary>
/// Pairs FillInfo.BackColorIndex with the ApplyFillBackColor bit of SecondFlags. GetValue returns
/// the stored index whether or not that bit is set, so only GetApply tells whether the format
/// actually sets a back color.
/// </summary>
public class DifferentialFormatFillBackColorIndexAccessor : IDifferentialFormatPropertyAccessor<int> {
    #region IDifferentialFormatPropertyAccessor<int> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyFillBackColor;
    }
    public int GetValue(DifferentialFormat format) {
        return format.FillInfo.BackColorIndex;
    }
    #endregion
}
#endregion
#region DifferentialFormatFillTypeAccessor
/// <summary>
/// GetApply is true only when SecondFlags.FillType is Gradient, the same test every gradient
/// accessor below uses. GetValue returns FillType for any kind. Example: a format whose FillType is
/// not Gradient gives GetApply false and GetValue that non-gradient type.
/// </summary>
public class DifferentialFormatFillTypeAccessor : IDifferentialFormatPropertyAccessor<ModelFillType> {
    #region IDifferentialFormatPropertyAccessor<ModelFillType> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.FillType == ModelFillType.Gradient;
    }
    public ModelFillType GetValue(DifferentialFormat format) {
        return format.SecondFlags.FillType;
    }
    #endregion
}
#endregion
#region DifferentialFormatFillGradientFillTypeAccessor
/// <summary>
/// Returns the gradient kind from GradientFillInfo. It is applied only under the shared Gradient
/// fill-type test, so gradient settings switch on and off as a group rather than through their own
/// apply bits.
/// </summary>
public class DifferentialFormatFillGradientFillTypeAccessor : IDifferentialFormatPropertyAccessor<ModelGradientFillType> {
    #region IDifferentialFormatPropertyAccessor<ModelGradientFillType> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.FillType == ModelFillType.Gradient;
    }
    public ModelGradientFillType GetValue(DifferentialFormat format) {
        return format.GradientFillInfo.Type;
    }
    #endregion
}
#endregion
#region DifferentialFormatFillGradientFillDegreeAccessor
/// <summary>
/// Returns the Degree value of GradientFillInfo as a double, under the same Gradient fill-type gate
/// as the other gradient accessors.
/// </summary>
public class DifferentialFormatFillGradientFillDegreeAccessor : IDifferentialFormatPropertyAccessor<double> {
    #region IDifferentialFormatPropertyAccessor<double> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.FillType == ModelFillType.Gradient;
    }
    public double GetValue(DifferentialFormat format) {
        return format.GradientFillInfo.Degree;
    }
    #endregion
}
#endregion
#region DifferentialFormatFillGradientFillGradientStopsAccessor
/// <summary>
/// The other gradient accessors read GradientFillInfo, but this one reaches GradientStops through
/// Fill.GradientFill. The apply test is again the Gradient fill type.
/// </summary>
public class DifferentialFormatFillGradientFillGradientStopsAccessor : IDifferentialFormatPropertyAccessor<IGradientStopCollection> {
    #region IDifferentialFormatPropertyAccessor<IGradientStopCollection> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.FillType == ModelFillType.Gradient;
    }
    public IGradientStopCollection GetValue(DifferentialFormat format) {
        return format.Fill.GradientFill.GradientStops;
    }
    #endregion
}
#endregion
#region DifferentialFormatFillGradientFillConvergenceLeftAccessor
/// <summary>
/// First of four convergence accessors (Left, Right, Top, Bottom). They differ only in which float
/// of GradientFillInfo they return. All four share the Gradient fill-type apply test, so a format
/// cannot apply one convergence edge without the others.
/// </summary>
public class DifferentialFormatFillGradientFillConvergenceLeftAccessor : IDifferentialFormatPropertyAccessor<float> {
    #region IDifferentialFormatPropertyAccessor<float> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.FillType == ModelFillType.Gradient;
    }
    public float GetValue(DifferentialFormat format) {
        return format.GradientFillInfo.Left;
    }
    #endregion
}
#endregion
#region DifferentialFormatFillGradientFillConvergenceRightAccessor
/// <summary>
/// Same shape as the Left convergence accessor, returning GradientFillInfo.Right.
/// </summary>
public class DifferentialFormatFillGradientFillConvergenceRightAccessor : IDifferentialFormatPropertyAccessor<float> {
    #region IDifferentialFormatPropertyAccessor<float> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.FillType == ModelFillType.Gradient;
    }
    public float GetValue(DifferentialFormat format) {
        return format.GradientFillInfo.Right;
    }
    #endregion
}
#endregion
#region DifferentialFormatFillGradientFillConvergenceTopAccessor
/// <summary>
/// Same shape as the Left convergence accessor, returning GradientFillInfo.Top.
/// </summary>
public class DifferentialFormatFillGradientFillConvergenceTopAccessor : IDifferentialFormatPropertyAccessor<float> {
    #region IDifferentialFormatPropertyAccessor<float> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.FillType == ModelFillType.Gradient;
    }
    public float GetValue(DifferentialFormat format) {
        return format.GradientFillInfo.Top;
    }
    #endregion
}
#endregion
#region DifferentialFormatFillGradientFillConvergenceBottomAccessor
/// <summary>
/// Last of the convergence group, returning GradientFillInfo.Bottom under the shared Gradient gate.
/// </summary>
public class DifferentialFormatFillGradientFillConvergenceBottomAccessor : IDifferentialFormatPropertyAccessor<float> {
    #region IDifferentialFormatPropertyAccessor<float> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.FillType == ModelFillType.Gradient;
    }
    public float GetValue(DifferentialFormat format) {
        return format.GradientFillInfo.Bottom;
    }
    #endregion
}
#endregion
#region DifferentialFormatHasVisibleFillAccessor
/// <summary>
/// Implements only the base accessor interface, so it offers GetApply and no GetValue. Its answer
/// comes from format.HasVisibleFill rather than from a bit in FirstFlags or SecondFlags.
/// </summary>
public class DifferentialFormatHasVisibleFillAccessor : IDifferentialFormatPropertyAccessorBase {
    #region IDifferentialFormatPropertyAccessorBase Members
    public bool GetApply(DifferentialFormat format) {
        return format.HasVisibleFill;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentHorizontalAccessor
/// <summary>
/// The alignment accessors take their apply bits from FirstFlags and their values from
/// AlignmentInfo. Each alignment property has its own bit, so a format can set horizontal alignment
/// without touching any other alignment setting, unlike the grouped gradient accessors.
/// </summary>
public class DifferentialFormatAlignmentHorizontalAccessor : IDifferentialFormatPropertyAccessor<DevExpress.Export.Xl.XlHorizontalAlignment> {
    #region IDifferentialFormatPropertyAccessor<XlHorizontalAlignment> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentHorizontal;
    }
    public DevExpress.Export.Xl.XlHorizontalAlignment GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.HorizontalAlignment;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentVerticalAccessor
/// <summary>
/// Same pattern as the horizontal accessor, gated by its own ApplyAlignmentVertical bit.
/// </summary>
public class DifferentialFormatAlignmentVerticalAccessor : IDifferentialFormatPropertyAccessor<DevExpress.Export.Xl.XlVerticalAlignment> {
    #region IDifferentialFormatPropertyAccessor<XlVerticalAlignment> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentVertical;
    }
    public DevExpress.Export.Xl.XlVerticalAlignment GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.VerticalAlignment;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentIndentAccessor
/// <summary>
/// Returns a byte, matching AlignmentInfo.Indent. The relative-indent accessor below returns an
/// int.
/// </summary>
public class DifferentialFormatAlignmentIndentAccessor : IDifferentialFormatPropertyAccessor<byte> {
    #region IDifferentialFormatPropertyAccessor<byte> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentIndent;
    }
    public byte GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.Indent;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentRelativeIndentAccessor
/// <summary>
/// Gated by ApplyAlignmentRelativeIndent, a bit separate from ApplyAlignmentIndent. A format may
/// therefore apply the relative indent without the absolute one, or the reverse.
/// </summary>
public class DifferentialFormatAlignmentRelativeIndentAccessor : IDifferentialFormatPropertyAccessor<int> {
    #region IDifferentialFormatPropertyAccessor<int> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentRelativeIndent;
    }
    public int GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.RelativeIndent;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentReadingOrderAccessor
/// <summary>
/// Reads AlignmentInfo.ReadingOrder, gated by its own ApplyAlignmentReadingOrder bit.
/// </summary>
public class DifferentialFormatAlignmentReadingOrderAccessor : IDifferentialFormatPropertyAccessor<DevExpress.Export.Xl.XlReadingOrder> {
    #region IDifferentialFormatPropertyAccessor<XlReadingOrder> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentReadingOrder;
    }
    public DevExpress.Export.Xl.XlReadingOrder GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.ReadingOrder;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentTextRotationAccessor
/// <summary>
/// Returns TextRotation as an int straight from AlignmentInfo. No conversion or range check happens
/// here.
/// </summary>
public class DifferentialFormatAlignmentTextRotationAccessor : IDifferentialFormatPropertyAccessor<int> {
    #region IDifferentialFormatPropertyAccessor<int> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentTextRotation;
    }
    public int GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.TextRotation;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentWrapTextAccessor
/// <summary>
/// For boolean properties the apply bit and the value are independent. GetApply false means the
/// format does not set WrapText at all. GetApply true with GetValue false means the format sets
/// WrapText to false.
/// </summary>
public class DifferentialFormatAlignmentWrapTextAccessor : IDifferentialFormatPropertyAccessor<bool> {
    #region IDifferentialFormatPropertyAccessor<bool> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentWrapText;
    }
    public bool GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.WrapText;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentJustifyLastLineAccessor
/// <summary>
/// Same boolean pattern as WrapText, with its own ApplyAlignmentJustifyLastLine bit.
/// </summary>
public class DifferentialFormatAlignmentJustifyLastLineAccessor : IDifferentialFormatPropertyAccessor<bool> {
    #region IDifferentialFormatPropertyAccessor<bool> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentJustifyLastLine;
    }
    public bool GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.JustifyLastLine;
    }
    #endregion
}
#endregion
#region DifferentialFormatAlignmentShrinkToFitAccessor
/// <summary>
/// Same boolean pattern as WrapText, with its own ApplyAlignmentShrinkToFit bit.
/// </summary>
public class DifferentialFormatAlignmentShrinkToFitAccessor : IDifferentialFormatPropertyAccessor<bool> {
    #region IDifferentialFormatPropertyAccessor<bool> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyAlignmentShrinkToFit;
    }
    public bool GetValue(DifferentialFormat format) {
        return format.AlignmentInfo.ShrinkToFit;
    }
    #endregion
}
#endregion
#region DifferentialFormatProtectionLockedAccessor
/// <summary>
/// Protection values come from format.Protection rather than AlignmentInfo. Their apply bits still
/// live in FirstFlags next to the alignment bits.
/// </summary>
public class DifferentialFormatProtectionLockedAccessor : IDifferentialFormatPropertyAccessor<bool> {
    #region IDifferentialFormatPropertyAccessor<bool> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyProtectionLocked;
    }
    public bool GetValue(DifferentialFormat format) {
        return format.Protection.Locked;
    }
    #endregion
}
#endregion
#region DifferentialFormatProtectionHiddenAccessor
/// <summary>
/// Same as the Locked accessor, reading Protection.Hidden under ApplyProtectionHidden.
/// </summary>
public class DifferentialFormatProtectionHiddenAccessor : IDifferentialFormatPropertyAccessor<bool> {
    #region IDifferentialFormatPropertyAccessor<bool> Members
    public bool GetApply(DifferentialFormat format) {
        return format.FirstFlags.ApplyProtectionHidden;
    }
    public bool GetValue(DifferentialFormat format) {
        return format.Protection.Hidden;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderLeftLineStyleAccessor
/// <summary>
/// Side accessor for the left line style. With isOutline false, GetApply and GetValue both use the
/// shared Vertical flag and style, so left and right resolve to the same value. With isOutline true
/// they use the left-specific flag and style. Example: VerticalLineStyle A and LeftLineStyle B give
/// A for an inner edge and B for an outline edge.
/// </summary>
public class DifferentialFormatBorderLeftLineStyleAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    /// <summary>
    /// Marks this accessor as the left side. Its NearbyAccessor partner returns Right.
    /// </summary>
    public BorderIndex BorderIndex { get { return BorderIndex.Left; } }
    /// <summary>
    /// Returns the right-side accessor held on DifferentialFormatPropertyAccessors. That accessor
    /// points back to the left one, so following NearbyAccessor twice lands on a left line-style
    /// accessor again.
    /// </summary>
    public IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderRightLineStyle; }
    }
    /// <summary>
    /// Static, so the offset is built once per class and shared by every instance. It differs from
    /// the right accessor's offset only in the sign of the first argument, and from the top and
    /// bottom offsets in which argument is non-zero.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(-1, 0);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    /// <summary>
    /// Branches on isOutline exactly as GetValue does, so the flag tested always belongs to the
    /// field that GetValue returns.
    /// </summary>
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyVerticalLineStyle;
        else
            return info.ApplyLeftLineStyle;
    }
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(BorderInfo info, bool isOutline) {
        if (!isOutline)
            return info.VerticalLineStyle;
        else
            return info.LeftLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderRightLineStyleAccessor
/// <summary>
/// Mirror of the left accessor. Inner edges use the same Vertical flag and style, so left and right
/// agree when isOutline is false; only outline edges read the right-specific fields.
/// </summary>
public class DifferentialFormatBorderRightLineStyleAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Right; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderLeftLineStyle; }
    }
    /// <summary>
    /// Positive first component, the opposite of the left accessor's -1.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(1, 0);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    /// <summary>
    /// Inner edges test ApplyVerticalLineStyle, the same bit the left accessor tests. Setting that
    /// one bit therefore applies both inner sides at once.
    /// </summary>
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyVerticalLineStyle;
        else
            return info.ApplyRightLineStyle;
    }
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(BorderInfo info, bool isOutline) {
        if (!isOutline)
            return info.VerticalLineStyle;
        else
            return info.RightLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderTopLineStyleAccessor
/// <summary>
/// Top counterpart of the left/right pair. Inner edges resolve through the Horizontal flag and
/// style, outline edges through the top-specific ones, and NearbyAccessor points to the bottom
/// accessor.
/// </summary>
public class DifferentialFormatBorderTopLineStyleAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Top; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderBottomLineStyle; }
    }
    /// <summary>
    /// The step sits in the second component here, (0, -1), against (-1, 0) for the left accessor.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(0, -1);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyHorizontalLineStyle;
        else
            return info.ApplyTopLineStyle;
    }
    /// <summary>
    /// Shares HorizontalLineStyle with the bottom accessor for inner edges, so top and bottom agree
    /// unless isOutline is true.
    /// </summary>
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(BorderInfo info, bool isOutline) {
        if (!isOutline)
            return info.HorizontalLineStyle;
        else
            return info.TopLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderBottomLineStyleAccessor
/// <summary>
/// Bottom side of the horizontal pair. Inner edges use Horizontal fields, outline edges the
/// bottom-specific ones, and NearbyAccessor points to the top accessor.
/// </summary>
public class DifferentialFormatBorderBottomLineStyleAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Bottom; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderTopLineStyle; }
    }
    /// <summary>
    /// (0, 1), the opposite sign of the top accessor's offset, matching the top/bottom
    /// NearbyAccessor pairing.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(0, 1);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyHorizontalLineStyle;
        else
            return info.ApplyBottomLineStyle;
    }
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(BorderInfo info, bool isOutline) {
        if (!isOutline)
            return info.HorizontalLineStyle;
        else
            return info.BottomLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderDiagonalLineStyleAccessor
/// <summary>
/// All three diagonal line-style accessors (plain, up, down) gate on the single
/// ApplyDiagonalLineStyle bit, so they cannot be applied separately. Only the BorderInfo field they
/// return differs.
/// </summary>
public class DifferentialFormatBorderDiagonalLineStyleAccessor : IDifferentialFormatPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatPropertyAccessor<XlBorderLineStyle> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyDiagonalLineStyle;
    }
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(DifferentialFormat format) {
        return format.BorderInfo.DiagonalLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderDiagonalUpLineStyleAccessor
/// <summary>
/// Shares ApplyDiagonalLineStyle with the plain and down accessors and returns DiagonalUpLineStyle.
/// </summary>
public class DifferentialFormatBorderDiagonalUpLineStyleAccessor : IDifferentialFormatPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatPropertyAccessor<XlBorderLineStyle> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyDiagonalLineStyle;
    }
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(DifferentialFormat format) {
        return format.BorderInfo.DiagonalUpLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderDiagonalDownLineStyleAccessor
/// <summary>
/// Shares ApplyDiagonalLineStyle with the plain and up accessors and returns DiagonalDownLineStyle.
/// </summary>
public class DifferentialFormatBorderDiagonalDownLineStyleAccessor : IDifferentialFormatPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatPropertyAccessor<XlBorderLineStyle> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyDiagonalLineStyle;
    }
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(DifferentialFormat format) {
        return format.BorderInfo.DiagonalDownLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderHorizontalLineStyleAccessor
/// <summary>
/// Whole-format accessor for the inner horizontal style. It reads the same SecondFlags bit and
/// BorderInfo field that the top and bottom side accessors use when isOutline is false, so both
/// routes give the same answer.
/// </summary>
public class DifferentialFormatBorderHorizontalLineStyleAccessor : IDifferentialFormatPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatPropertyAccessor<XlBorderLineStyle> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyHorizontalLineStyle;
    }
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(DifferentialFormat format) {
        return format.BorderInfo.HorizontalLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderVerticalLineStyleAccessor
/// <summary>
/// Whole-format accessor for the inner vertical style. It matches what the left and right side
/// accessors return for non-outline edges.
/// </summary>
public class DifferentialFormatBorderVerticalLineStyleAccessor : IDifferentialFormatPropertyAccessor<DevExpress.Export.Xl.XlBorderLineStyle> {
    #region IDifferentialFormatPropertyAccessor<XlBorderLineStyle> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyVerticalLineStyle;
    }
    public DevExpress.Export.Xl.XlBorderLineStyle GetValue(DifferentialFormat format) {
        return format.BorderInfo.VerticalLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderDiagonalUpAccessor
/// <summary>
/// Unlike the diagonal line styles, the up and down switches each have their own apply bit, so
/// either can be applied alone.
/// </summary>
public class DifferentialFormatBorderDiagonalUpAccessor : IDifferentialFormatPropertyAccessor<bool> {
    #region IDifferentialFormatPropertyAccessor<bool> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyDiagonalUp;
    }
    public bool GetValue(DifferentialFormat format) {
        return format.BorderInfo.DiagonalUp;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderDiagonalDownAccessor
/// <summary>
/// Gated by ApplyDiagonalDown, independent of ApplyDiagonalUp and of the diagonal line-style bit.
/// </summary>
public class DifferentialFormatBorderDiagonalDownAccessor : IDifferentialFormatPropertyAccessor<bool> {
    #region IDifferentialFormatPropertyAccessor<bool> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyDiagonalDown;
    }
    public bool GetValue(DifferentialFormat format) {
        return format.BorderInfo.DiagonalDown;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderOutlineAccessor
/// <summary>
/// Reads BorderInfo.Outline under its own ApplyOutline bit. This stored flag is separate from the
/// isOutline argument that the side accessors receive from their caller.
/// </summary>
public class DifferentialFormatBorderOutlineAccessor : IDifferentialFormatPropertyAccessor<bool> {
    #region IDifferentialFormatPropertyAccessor<bool> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyOutline;
    }
    public bool GetValue(DifferentialFormat format) {
        return format.BorderInfo.Outline;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderLeftColorIndexAccessor
/// <summary>
/// Color counterpart of the left line-style accessor, with the same isOutline split. Inner edges
/// use the Vertical color bit and index, outline edges the left color bit and index. Color and
/// style bits are independent, so a format can set an edge's color without its style.
/// </summary>
public class DifferentialFormatBorderLeftColorIndexAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<int> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Left; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<int> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderRightColorIndex; }
    }
    /// <summary>
    /// Same (-1, 0) offset as the left line-style accessor, but held in this class's own static
    /// field.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(-1, 0);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    /// <summary>
    /// Tests color bits only. ApplyVerticalColor for inner edges is shared with the right color
    /// accessor.
    /// </summary>
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyVerticalColor;
        else
            return info.ApplyLeftColor;
    }
    public int GetValue(BorderInfo info, bool isOutline) {
        if (!isOutline)
            return info.VerticalColorIndex;
        else
            return info.LeftColorIndex;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderRightColorIndexAccessor
/// <summary>
/// Mirror of the left color accessor. Inner edges share VerticalColorIndex, and outline edges read
/// RightColorIndex.
/// </summary>
public class DifferentialFormatBorderRightColorIndexAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<int> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Right; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<int> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderLeftColorIndex; }
    }
    /// <summary>
    /// Opposite sign of the left color accessor's first component.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(1, 0);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyVerticalColor;
        else
            return info.ApplyRightColor;
    }
    public int GetValue(BorderInfo info, bool isOutline) {
        if (!isOutline)
            return info.VerticalColorIndex;
        else
            return info.RightColorIndex;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderTopColorIndexAccessor
/// <summary>
/// Top color accessor. Inner edges read HorizontalColorIndex under ApplyHorizontalColor, and
/// outline edges read TopColorIndex under ApplyTopColor.
/// </summary>
public class DifferentialFormatBorderTopColorIndexAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<int> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Top; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<int> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderBottomColorIndex; }
    }
    /// <summary>
    /// Vertical step in the second component, paired with the bottom accessor's (0, 1).
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(0, -1);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyHorizontalColor;
        else
            return info.ApplyTopColor;
    }
    public int GetValue(BorderInfo info, bool isOutline) {
        if (!isOutline)
            return info.HorizontalColorIndex;
        else
            return info.TopColorIndex;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderBottomColorIndexAccessor
/// <summary>
/// Bottom color accessor. It shares the Horizontal color fields with the top accessor for inner
/// edges and reads BottomColorIndex for outline edges.
/// </summary>
public class DifferentialFormatBorderBottomColorIndexAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<int> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Bottom; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<int> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderTopColorIndex; }
    }
    /// <summary>
    /// (0, 1), the reverse of the top color accessor's step.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(0, 1);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyHorizontalColor;
        else
            return info.ApplyBottomColor;
    }
    public int GetValue(BorderInfo info, bool isOutline) {
        if (!isOutline)
            return info.HorizontalColorIndex;
        else
            return info.BottomColorIndex;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderHorizontalColorIndexAccessor
/// <summary>
/// Reads the index from format.Border, whereas the line-style accessors above read
/// format.BorderInfo. The gate, ApplyHorizontalColor, is the same bit the top and bottom color
/// accessors test for inner edges.
/// </summary>
public class DifferentialFormatBorderHorizontalColorIndexAccessor : IDifferentialFormatPropertyAccessor<int> {
    #region IDifferentialFormatPropertyAccessor<int> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyHorizontalColor;
    }
    public int GetValue(DifferentialFormat format) {
        return format.Border.HorizontalColorIndex;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderVerticalColorIndexAccessor
/// <summary>
/// Inner vertical color, gated by ApplyVerticalColor, the same bit the left and right color
/// accessors use for non-outline edges.
/// </summary>
public class DifferentialFormatBorderVerticalColorIndexAccessor : IDifferentialFormatPropertyAccessor<int> {
    #region IDifferentialFormatPropertyAccessor<int> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyVerticalColor;
    }
    public int GetValue(DifferentialFormat format) {
        return format.Border.VerticalColorIndex;
    }
    #endregion
}
#endregion
#region DifferentialFormatBorderDiagonalColorIndexAccessor
/// <summary>
/// One diagonal color index with one apply bit; there is no up/down split here as there is for the
/// diagonal line styles.
/// </summary>
public class DifferentialFormatBorderDiagonalColorIndexAccessor : IDifferentialFormatPropertyAccessor<int> {
    #region IDifferentialFormatPropertyAccessor<int> Members
    public bool GetApply(DifferentialFormat format) {
        return format.SecondFlags.ApplyDiagonalColor;
    }
    public int GetValue(DifferentialFormat format) {
        return format.Border.DiagonalColorIndex;
    }
    #endregion
}
#endregion
#region DifferentialFormatActualLeftBorderInfoAccessor
/// <summary>
/// Combines the left edge's line style and color index into one ActualBorderElementInfo, built new
/// on each GetValue call. Fields are chosen by the same isOutline rule as the separate accessors:
/// left fields for an outline edge, Vertical fields otherwise.
/// </summary>
public class DifferentialFormatActualLeftBorderInfoAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<ActualBorderElementInfo> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Left; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<ActualBorderElementInfo> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderRightInfo; }
    }
    /// <summary>
    /// Same (-1, 0) step as the other left accessors. Its NearbyAccessor partner is the combined
    /// right accessor.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(-1, 0);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    /// <summary>
    /// Tests isOutline directly rather than its negation, with the branches swapped, so the field
    /// mapping matches the separate side accessors.
    /// </summary>
    public ActualBorderElementInfo GetValue(BorderInfo borderInfo, bool isOutline) {
        if (isOutline)
            return new ActualBorderElementInfo(borderInfo.LeftLineStyle, borderInfo.LeftColorIndex);
        else
            return new ActualBorderElementInfo(borderInfo.VerticalLineStyle, borderInfo.VerticalColorIndex);
    }
    /// <summary>
    /// The apply decision uses only line-style bits; color bits are not consulted. Example: a
    /// format with ApplyLeftColor set but ApplyLeftLineStyle clear gives false here for an outline
    /// edge, although GetValue would still carry the left color index.
    /// </summary>
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyVerticalLineStyle;
        else
            return info.ApplyLeftLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatActualRightBorderInfoAccessor
/// <summary>
/// Combined right-edge style and color. Outline edges use the right fields, and inner edges use the
/// Vertical fields shared with the combined left accessor.
/// </summary>
public class DifferentialFormatActualRightBorderInfoAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<ActualBorderElementInfo> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Right; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<ActualBorderElementInfo> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderLeftInfo; }
    }
    /// <summary>
    /// (1, 0), the reverse of the combined left accessor's step.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(1, 0);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    public ActualBorderElementInfo GetValue(BorderInfo borderInfo, bool isOutline) {
        if (isOutline)
            return new ActualBorderElementInfo(borderInfo.RightLineStyle, borderInfo.RightColorIndex);
        else
            return new ActualBorderElementInfo(borderInfo.VerticalLineStyle, borderInfo.VerticalColorIndex);
    }
    /// <summary>
    /// Like the combined left accessor, only line-style bits decide applicability; ApplyRightColor
    /// plays no part.
    /// </summary>
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyVerticalLineStyle;
        else
            return info.ApplyRightLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatActualTopBorderInfoAccessor
/// <summary>
/// Combined top-edge style and color. Outline edges use the top fields, and inner edges use the
/// Horizontal fields shared with the combined bottom accessor.
/// </summary>
public class DifferentialFormatActualTopBorderInfoAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<ActualBorderElementInfo> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Top; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<ActualBorderElementInfo> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderBottomInfo; }
    }
    /// <summary>
    /// (0, -1), the same step as the other top accessors.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(0, -1);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    public ActualBorderElementInfo GetValue(BorderInfo borderInfo, bool isOutline) {
        if (isOutline)
            return new ActualBorderElementInfo(borderInfo.TopLineStyle, borderInfo.TopColorIndex);
        else
            return new ActualBorderElementInfo(borderInfo.HorizontalLineStyle, borderInfo.HorizontalColorIndex);
    }
    /// <summary>
    /// Inner edges test ApplyHorizontalLineStyle and outline edges ApplyTopLineStyle. The color
    /// bits are ignored.
    /// </summary>
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyHorizontalLineStyle;
        else
            return info.ApplyTopLineStyle;
    }
    #endregion
}
#endregion
#region DifferentialFormatActualBottomBorderInfoAccessor
/// <summary>
/// Combined bottom-edge style and color. Outline edges use the bottom fields, inner edges the
/// Horizontal ones, and NearbyAccessor points to the combined top accessor.
/// </summary>
public class DifferentialFormatActualBottomBorderInfoAccessor : IDifferentialFormatDisplayBorderPropertyAccessor<ActualBorderElementInfo> {
    #region IDifferentialFormatDisplayBorderPropertyAccessor Members
    public BorderIndex BorderIndex { get { return BorderIndex.Bottom; } }
    public IDifferentialFormatDisplayBorderPropertyAccessor<ActualBorderElementInfo> NearbyAccessor {
        get { return DifferentialFormatPropertyAccessors.BorderTopInfo; }
    }
    /// <summary>
    /// (0, 1), the reverse of the combined top accessor's step.
    /// </summary>
    static CellPositionOffset nearbyOffset = new CellPositionOffset(0, 1);
    public CellPositionOffset NearbyOffset { get { return nearbyOffset; } }
    public ActualBorderElementInfo GetValue(BorderInfo borderInfo, bool isOutline) {
        if (isOutline)
            return new ActualBorderElementInfo(borderInfo.BottomLineStyle, borderInfo.BottomColorIndex);
        else
            return new ActualBorderElementInfo(borderInfo.HorizontalLineStyle, borderInfo.HorizontalColorIndex);
    }
    /// <summary>
    /// Same line-style-only gate as the other combined accessors, choosing ApplyBottomLineStyle for
    /// outline edges.
    /// </summary>
    public bool GetApply(DifferentialFormatSecondFlags info, bool isOutline) {
        if (!isOutline)
            return info.ApplyHorizontalLineStyle;
        else
            return info.ApplyBottomLineStyle;
    }
    #endregion
}
#endregion
}
