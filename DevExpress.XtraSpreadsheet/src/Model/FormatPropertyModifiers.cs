/*
 * Defines one small class per cell formatting setting (number format, alignment, font, protection,
 * fill, gradient fill and borders), each able to write that setting and read it back. Every
 * modifier reads in two ways: from a batch-updateable accessor, by casting it to IActualFormat and
 * using its Actual* members (fill colours and pattern go through FillChanger instead), or from a
 * CellFormatBase by reading its own members with no cast. Writes cast the accessor to IFormatBase,
 * or to IFormatStringAccessor for the number format, and assign one property. The font style
 * modifier alone assigns two properties and wraps them in BeginUpdate/EndUpdate. The border
 * modifiers also keep a value given at construction, which ModifyFormat writes without needing a
 * value argument.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	#region FormatBasePropertyModifier<T> (abstract class)
	/// <summary>
	/// Common base that turns each formatting setting into a typed get/set pair, so callers can
	/// handle any setting through IFormatModifier&lt;T&gt; without knowing which property is
	/// touched. It has no fields, and every subclass must implement all three members.
	/// </summary>
	public abstract class FormatBasePropertyModifier<T> : IFormatModifier<T> {
		#region IFormatModifier<T> Members
		/// <summary>
		/// Reads the setting from a live accessor. Implementations cast the argument to
		/// IActualFormat or use its FillChanger, so an accessor lacking the cast interface throws
		/// InvalidCastException at runtime rather than at compile time.
		/// </summary>
		public abstract T GetFormatPropertyValue(IFormatBaseBatchUpdateable cell);
		/// <summary>
		/// Reads the same setting straight from a format object's own members, with no cast, so
		/// this overload accepts any CellFormatBase.
		/// </summary>
		public abstract T GetFormatPropertyValue(CellFormatBase format);
		/// <summary>
		/// Writes value into the accessor. Implementations cast it to IFormatBase or
		/// IFormatStringAccessor, so the same runtime cast rule as the reader applies.
		/// </summary>
		public abstract void Modify(IFormatBaseBatchUpdateable accessor, T value);
		#endregion
	}
	#endregion
	#region Base classes
	#region CellFormatPropertyModifierBase
	/// <summary>
	/// Untyped root for modifiers that act on an ICell, so modifiers of different value types can
	/// be held under one type and applied through ModifyFormat.
	/// </summary>
	public abstract class CellFormatPropertyModifierBase {
		/// <summary>
		/// Applies the modifier to the given cell; what gets written is left entirely to the
		/// subclass.
		/// </summary>
		public abstract void ModifyFormat(ICell cell);
	}
	#endregion
	#region CellFormatPropertyModifier<T>
	/// <summary>
	/// Adds a value fixed at construction and two readers, one for an ICell and one for a
	/// CellFormatBase, which a subclass's ModifyFormat has available alongside NewValue.
	/// </summary>
	public abstract class CellFormatPropertyModifier<T> : CellFormatPropertyModifierBase {
		/// <summary>
		/// Assigned only in the constructor, from the result of ValidateNewValue, so it holds
		/// whatever that method returned, not necessarily the raw argument.
		/// </summary>
		readonly T newValue;
		public abstract T GetFormatPropertyValue(ICell cell);
		public abstract T GetFormatPropertyValue(CellFormatBase format);
		protected CellFormatPropertyModifier(T newValue) {
			// ValidateNewValue is virtual and is called from this base constructor, so an override
			// runs before the derived class's constructor body. It can therefore rely only on its
			// argument, not on fields the subclass sets in its own constructor.
			this.newValue = ValidateNewValue(newValue);
		}
		/// <summary>
		/// Public here, unlike the protected NewValue of BorderPropertyModifier&lt;T&gt;.
		/// </summary>
		public T NewValue { get { return newValue; } }
		/// <summary>
		/// The default passes the value through unchanged. An override can replace it, and whatever
		/// it returns becomes NewValue; an exception thrown here aborts construction of the
		/// modifier.
		/// </summary>
		protected internal virtual T ValidateNewValue(T newValue) {
			return newValue;
		}
	}
	#endregion
	#endregion
	#region NumberFormatPropertyModifier
	/// <summary>
	/// Handles the number format string. It is the one modifier whose writer casts to
	/// IFormatStringAccessor rather than IFormatBase, and its cell reader uses ActualFormatString
	/// rather than a member of an Actual* sub-object.
	/// </summary>
	public class NumberFormatPropertyModifier : FormatBasePropertyModifier<string> {
		#region Overrides of FormatBasePropertyModifier
		/// <summary>
		/// Assigns the string as given; null or empty strings are not checked here and go straight
		/// to FormatString.
		/// </summary>
		public override void Modify(IFormatBaseBatchUpdateable accessor, string value) {
			((IFormatStringAccessor)accessor).FormatString = value;
		}
		public override string GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			// Reads ActualFormatString through IActualFormat, whereas the CellFormatBase overload
			// reads FormatString, so the two readers return different members.
			return ((IActualFormat)cell).ActualFormatString;
		}
		public override string GetFormatPropertyValue(CellFormatBase format) {
			return format.FormatString;
		}
		#endregion
	}
	#endregion
	#region AlignmentHorizontalPropertyModifier
	/// <summary>
	/// This and the next six alignment modifiers share one shape. The writer sets a property on
	/// IFormatBase.Alignment, the cell reader reads it from IActualFormat.ActualAlignment, and the
	/// format reader uses format.Alignment.
	/// </summary>
	public class AlignmentHorizontalPropertyModifier : FormatBasePropertyModifier<DevExpress.Export.Xl.XlHorizontalAlignment> {
		#region Overrides of FormatBasePropertyModifier
		/// <summary>
		/// A single assignment, so no BeginUpdate/EndUpdate pair is needed here, unlike the font
		/// style writer.
		/// </summary>
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlHorizontalAlignment value) {
			((IFormatBase)cell).Alignment.Horizontal = value;
		}
		public override DevExpress.Export.Xl.XlHorizontalAlignment GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualAlignment.Horizontal;
		}
		public override DevExpress.Export.Xl.XlHorizontalAlignment GetFormatPropertyValue(CellFormatBase format) {
			return format.Alignment.Horizontal;
		}
		#endregion
	}
	#endregion
	#region AlignmentVerticalPropertyModifier
	/// <summary>
	/// Same shape as the horizontal modifier, applied to Alignment.Vertical.
	/// </summary>
	public class AlignmentVerticalPropertyModifier : FormatBasePropertyModifier<DevExpress.Export.Xl.XlVerticalAlignment> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlVerticalAlignment value) {
			((IFormatBase)cell).Alignment.Vertical = value;
		}
		public override DevExpress.Export.Xl.XlVerticalAlignment GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualAlignment.Vertical;
		}
		public override DevExpress.Export.Xl.XlVerticalAlignment GetFormatPropertyValue(CellFormatBase format) {
			return format.Alignment.Vertical;
		}
		#endregion
	}
	#endregion
	#region AlignmentRotationAnglePropertyModifier
	/// <summary>
	/// Text rotation travels as an int. No range check is made here, so any int reaches
	/// Alignment.TextRotation and any limit is left to that property.
	/// </summary>
	public class AlignmentRotationAnglePropertyModifier : FormatBasePropertyModifier<int> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, int value) {
			((IFormatBase)cell).Alignment.TextRotation = value;
		}
		public override int GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualAlignment.TextRotation;
		}
		public override int GetFormatPropertyValue(CellFormatBase format) {
			return format.Alignment.TextRotation;
		}
		#endregion
	}
	#endregion
	#region AlignmentJustifyDistributedPropertyModifier
	/// <summary>
	/// Reads and writes Alignment.JustifyLastLine in all three members.
	/// </summary>
	public class AlignmentJustifyDistributedPropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Alignment.JustifyLastLine = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualAlignment.JustifyLastLine;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Alignment.JustifyLastLine;
		}
		#endregion
	}
	#endregion
	#region AlignmentIndentPropertyModifier
	/// <summary>
	/// Indent travels as a byte, so the type alone restricts values to 0 through 255; no further
	/// check is made here.
	/// </summary>
	public class AlignmentIndentPropertyModifier : FormatBasePropertyModifier<byte> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, byte value) {
			((IFormatBase)cell).Alignment.Indent = value;
		}
		public override byte GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualAlignment.Indent;
		}
		public override byte GetFormatPropertyValue(CellFormatBase format) {
			return format.Alignment.Indent;
		}
		#endregion
	}
	#endregion
	#region AlignmentShrinkToFitPropertyModifier
	/// <summary>
	/// Boolean flag on Alignment.ShrinkToFit, same three-member shape as the other alignment
	/// modifiers.
	/// </summary>
	public class AlignmentShrinkToFitPropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Alignment.ShrinkToFit = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualAlignment.ShrinkToFit;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Alignment.ShrinkToFit;
		}
		#endregion
	}
	#endregion
	#region AlignmentWrapTextPropertyModifier
	/// <summary>
	/// Boolean flag on Alignment.WrapText, the last of the alignment modifiers.
	/// </summary>
	public class AlignmentWrapTextPropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Alignment.WrapText = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualAlignment.WrapText;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Alignment.WrapText;
		}
		#endregion
	}
	#endregion
	#region FontStylePropertyModifier
	/// <summary>
	/// Maps the four-value SpreadsheetFontStyle onto the two independent Font flags Bold and
	/// Italic, in both directions. Unlike the other modifiers, one value becomes two writes and two
	/// reads.
	/// </summary>
	public class FontStylePropertyModifier : FormatBasePropertyModifier<DevExpress.Spreadsheet.SpreadsheetFontStyle> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Spreadsheet.SpreadsheetFontStyle value) {
			// BeginUpdate here and EndUpdate in the finally block group the Bold and Italic writes
			// into one batch. The finally keeps the pair balanced even if a write throws, so the
			// accessor is not left inside an open update.
			cell.BeginUpdate();
			try {
				// Each case sets both flags, so the result does not depend on the earlier style;
				// for example, Italic on a bold cell also clears Bold. A value that matches none
				// of the four cases writes nothing but still runs BeginUpdate and EndUpdate.
				switch (value) {
					case DevExpress.Spreadsheet.SpreadsheetFontStyle.Regular:
						((IFormatBase)cell).Font.Bold = false;
						((IFormatBase)cell).Font.Italic = false;
						break;
					case DevExpress.Spreadsheet.SpreadsheetFontStyle.Italic:
						((IFormatBase)cell).Font.Bold = false;
						((IFormatBase)cell).Font.Italic = true;
						break;
					case DevExpress.Spreadsheet.SpreadsheetFontStyle.Bold:
						((IFormatBase)cell).Font.Bold = true;
						((IFormatBase)cell).Font.Italic = false;
						break;
					case DevExpress.Spreadsheet.SpreadsheetFontStyle.BoldItalic:
						((IFormatBase)cell).Font.Bold = true;
						((IFormatBase)cell).Font.Italic = true;
						break;
				}
			}
			finally {
				cell.EndUpdate();
			}
		}
		public override DevExpress.Spreadsheet.SpreadsheetFontStyle GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			// Both flags come from ActualFont on the same accessor; ConvertToFontStyle folds them
			// into one style value.
			return ConvertToFontStyle(((IActualFormat)cell).ActualFont.Bold, ((IActualFormat)cell).ActualFont.Italic);
		}
		public override DevExpress.Spreadsheet.SpreadsheetFontStyle GetFormatPropertyValue(CellFormatBase format) {
			// Same folding, but with the flags taken from the format's own Font.
			return ConvertToFontStyle(format.Font.Bold, format.Font.Italic);
		}
		/// <summary>
		/// Acts as a truth table over the two flags. false/false gives Regular, true/true gives
		/// BoldItalic and true/false gives Bold. The one case left, false/true, falls through to
		/// Italic. For example, bold=true and italic=false fails the first two tests and returns
		/// Bold at the third.
		/// </summary>
		DevExpress.Spreadsheet.SpreadsheetFontStyle ConvertToFontStyle(bool bold, bool italic) {
			bool bBold = bold;
			bool bItalic = italic;
			if (!bBold && !bItalic)
				return DevExpress.Spreadsheet.SpreadsheetFontStyle.Regular;
			if (bBold && bItalic)
				return DevExpress.Spreadsheet.SpreadsheetFontStyle.BoldItalic;
			if (bBold && !bItalic)
				return DevExpress.Spreadsheet.SpreadsheetFontStyle.Bold;
			return DevExpress.Spreadsheet.SpreadsheetFontStyle.Italic;
		}
		#endregion
	}
	#endregion
	#region FontUnderlineTypePropertyModifier
	/// <summary>
	/// Underline type on Font, read through ActualFont for an accessor and Font for a format.
	/// </summary>
	public class FontUnderlineTypePropertyModifier : FormatBasePropertyModifier<DevExpress.Export.Xl.XlUnderlineType> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlUnderlineType value) {
			((IFormatBase)cell).Font.Underline = value;
		}
		public override DevExpress.Export.Xl.XlUnderlineType GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.Underline;
		}
		public override DevExpress.Export.Xl.XlUnderlineType GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.Underline;
		}
		#endregion
	}
	#endregion
	#region FontSchemeStylePropertyModifier
	/// <summary>
	/// Font scheme style, following the same read and write paths as the underline modifier.
	/// </summary>
	public class FontSchemeStylePropertyModifier : FormatBasePropertyModifier<DevExpress.Export.Xl.XlFontSchemeStyles> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlFontSchemeStyles value) {
			((IFormatBase)cell).Font.SchemeStyle = value;
		}
		public override DevExpress.Export.Xl.XlFontSchemeStyles GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.SchemeStyle;
		}
		public override DevExpress.Export.Xl.XlFontSchemeStyles GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.SchemeStyle;
		}
		#endregion
	}
	#endregion
	#region FontItalicPropertyModifier
	/// <summary>
	/// Writes only Italic and leaves Bold untouched, whereas FontStylePropertyModifier sets both
	/// flags together.
	/// </summary>
	public class FontItalicPropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Font.Italic = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.Italic;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.Italic;
		}
		#endregion
	}
	#endregion
	#region FontBoldPropertyModifier
	/// <summary>
	/// Writes only Bold, so Italic keeps its current value; combine with the italic modifier or use
	/// the font style modifier to set both.
	/// </summary>
	public class FontBoldPropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Font.Bold = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.Bold;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.Bold;
		}
		#endregion
	}
	#endregion
	#region FontScriptPropertyModifier
	/// <summary>
	/// Script type on Font, with the usual ActualFont and Font read paths.
	/// </summary>
	public class FontScriptPropertyModifier : FormatBasePropertyModifier<DevExpress.Export.Xl.XlScriptType> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlScriptType value) {
			((IFormatBase)cell).Font.Script = value;
		}
		public override DevExpress.Export.Xl.XlScriptType GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.Script;
		}
		public override DevExpress.Export.Xl.XlScriptType GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.Script;
		}
		#endregion
	}
	#endregion
	#region FontOutlinePropertyModifier
	/// <summary>
	/// Boolean outline flag on Font.
	/// </summary>
	public class FontOutlinePropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Font.Outline = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.Outline;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.Outline;
		}
		#endregion
	}
	#endregion
	#region FontSizePropertyModifier
	/// <summary>
	/// Font size travels as a double and is assigned without any range check here.
	/// </summary>
	public class FontSizePropertyModifier : FormatBasePropertyModifier<double> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, double value) {
			((IFormatBase)cell).Font.Size = value;
		}
		public override double GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.Size;
		}
		public override double GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.Size;
		}
		#endregion
	}
	#endregion
	#region FontStrikeThroughPropertyModifier
	/// <summary>
	/// Boolean strikethrough flag on Font.
	/// </summary>
	public class FontStrikeThroughPropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Font.StrikeThrough = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.StrikeThrough;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.StrikeThrough;
		}
		#endregion
	}
	#endregion
	#region FontColorPropertyModifier
	/// <summary>
	/// Font colour as a System.Drawing.Color, read from ActualFont or from the format's Font.
	/// </summary>
	public class FontColorPropertyModifier : FormatBasePropertyModifier<System.Drawing.Color> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, System.Drawing.Color value) {
			((IFormatBase)cell).Font.Color = value;
		}
		public override System.Drawing.Color GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.Color;
		}
		public override System.Drawing.Color GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.Color;
		}
		#endregion
	}
	#endregion
	#region FontNamePropertyModifier
	/// <summary>
	/// Font name string, passed to Font.Name as given with no null or empty check.
	/// </summary>
	public class FontNamePropertyModifier : FormatBasePropertyModifier<string> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, string value) {
			((IFormatBase)cell).Font.Name = value;
		}
		public override string GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFont.Name;
		}
		public override string GetFormatPropertyValue(CellFormatBase format) {
			return format.Font.Name;
		}
		#endregion
	}
	#endregion
	#region ProtectionHiddenPropertyModifier
	/// <summary>
	/// The protection modifiers read from IActualFormat.ActualProtection and write
	/// IFormatBase.Protection; this one handles Hidden.
	/// </summary>
	public class ProtectionHiddenPropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Protection.Hidden = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualProtection.Hidden;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Protection.Hidden;
		}
		#endregion
	}
	#endregion
	#region ProtectionLockedPropertyModifier
	/// <summary>
	/// Same protection paths, applied to Locked.
	/// </summary>
	public class ProtectionLockedPropertyModifier : FormatBasePropertyModifier<bool> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			((IFormatBase)cell).Protection.Locked = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualProtection.Locked;
		}
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return format.Protection.Locked;
		}
		#endregion
	}
	#endregion
	#region FillBackColorPropertyModifier
	/// <summary>
	/// This and the next two fill modifiers differ from the rest. Both readers and the writer go
	/// through FillChanger, a member reachable on both IFormatBaseBatchUpdateable and
	/// CellFormatBase, so no cast is made and the cell reader does not use IActualFormat.
	/// </summary>
	public class FillBackColorPropertyModifier : FormatBasePropertyModifier<System.Drawing.Color> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, System.Drawing.Color value) {
			// Writes through the accessor's FillChanger rather than IFormatBase.Fill.
			cell.FillChanger.BackColor = value;
		}
		public override System.Drawing.Color GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			// Returns FillChanger.BackColor rather than an ActualFill value, so this reader goes
			// through the same member the writer sets.
			return cell.FillChanger.BackColor;
		}
		public override System.Drawing.Color GetFormatPropertyValue(CellFormatBase format) {
			return format.FillChanger.BackColor;
		}
		#endregion
	}
	#endregion
	#region FillForeColorPropertyModifier
	/// <summary>
	/// Same FillChanger paths as the back colour modifier, applied to ForeColor.
	/// </summary>
	public class FillForeColorPropertyModifier : FormatBasePropertyModifier<System.Drawing.Color> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, System.Drawing.Color value) {
			cell.FillChanger.ForeColor = value;
		}
		public override System.Drawing.Color GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return cell.FillChanger.ForeColor;
		}
		public override System.Drawing.Color GetFormatPropertyValue(CellFormatBase format) {
			return format.FillChanger.ForeColor;
		}
		#endregion
	}
	#endregion
	#region FillPatternTypePropertyModifier
	/// <summary>
	/// Pattern type, also read and written through FillChanger with no cast.
	/// </summary>
	public class FillPatternTypePropertyModifier : FormatBasePropertyModifier<DevExpress.Export.Xl.XlPatternType> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlPatternType value) {
			cell.FillChanger.PatternType = value;
		}
		public override DevExpress.Export.Xl.XlPatternType GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return cell.FillChanger.PatternType;
		}
		public override DevExpress.Export.Xl.XlPatternType GetFormatPropertyValue(CellFormatBase format) {
			return format.FillChanger.PatternType;
		}
		#endregion
	}
	#endregion
	#region FillTypePropertyModifier
	/// <summary>
	/// Fill type, unlike the three FillChanger modifiers above, is set on IFormatBase.Fill and read
	/// from ActualFill, like most other settings.
	/// </summary>
	public class FillTypePropertyModifier : FormatBasePropertyModifier<ModelFillType> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, ModelFillType value) {
			((IFormatBase)cell).Fill.FillType = value;
		}
		public override ModelFillType GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFill.FillType;
		}
		public override ModelFillType GetFormatPropertyValue(CellFormatBase format) {
			return format.Fill.FillType;
		}
		#endregion
	}
	#endregion
	#region GradientFillTypePropertyModifier
	/// <summary>
	/// The gradient modifiers, from here through the stops modifier, reach one level deeper into
	/// Fill.GradientFill but keep the same cast pattern.
	/// </summary>
	public class GradientFillTypePropertyModifier : FormatBasePropertyModifier<ModelGradientFillType> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, ModelGradientFillType value) {
			((IFormatBase)cell).Fill.GradientFill.Type = value;
		}
		public override ModelGradientFillType GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFill.GradientFill.Type;
		}
		public override ModelGradientFillType GetFormatPropertyValue(CellFormatBase format) {
			return format.Fill.GradientFill.Type;
		}
		#endregion
	}
	#endregion
	#region GradientFillDegreePropertyModifier
	/// <summary>
	/// Gradient degree travels as a double and is assigned unchecked.
	/// </summary>
	public class GradientFillDegreePropertyModifier : FormatBasePropertyModifier<double> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, double value) {
			((IFormatBase)cell).Fill.GradientFill.Degree = value;
		}
		public override double GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFill.GradientFill.Degree;
		}
		public override double GetFormatPropertyValue(CellFormatBase format) {
			return format.Fill.GradientFill.Degree;
		}
		#endregion
	}
	#endregion
	#region GradientFillRectangleLeftPropertyModifier
	/// <summary>
	/// This and the next three modifiers each handle one float edge (Left, Right, Top, Bottom) of
	/// GradientFill.Convergence; values are assigned unchecked.
	/// </summary>
	public class GradientFillRectangleLeftPropertyModifier : FormatBasePropertyModifier<float> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, float value) {
			((IFormatBase)cell).Fill.GradientFill.Convergence.Left = value;
		}
		public override float GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFill.GradientFill.Convergence.Left;
		}
		public override float GetFormatPropertyValue(CellFormatBase format) {
			return format.Fill.GradientFill.Convergence.Left;
		}
		#endregion
	}
	#endregion
	#region GradientFillRectangleRightPropertyModifier
	/// <summary>
	/// Right edge of the convergence rectangle.
	/// </summary>
	public class GradientFillRectangleRightPropertyModifier : FormatBasePropertyModifier<float> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, float value) {
			((IFormatBase)cell).Fill.GradientFill.Convergence.Right = value;
		}
		public override float GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFill.GradientFill.Convergence.Right;
		}
		public override float GetFormatPropertyValue(CellFormatBase format) {
			return format.Fill.GradientFill.Convergence.Right;
		}
		#endregion
	}
	#endregion
	#region GradientFillRectangleTopPropertyModifier
	/// <summary>
	/// Top edge of the convergence rectangle.
	/// </summary>
	public class GradientFillRectangleTopPropertyModifier : FormatBasePropertyModifier<float> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, float value) {
			((IFormatBase)cell).Fill.GradientFill.Convergence.Top = value;
		}
		public override float GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFill.GradientFill.Convergence.Top;
		}
		public override float GetFormatPropertyValue(CellFormatBase format) {
			return format.Fill.GradientFill.Convergence.Top;
		}
		#endregion
	}
	#endregion
	#region GradientFillRectangleBottomPropertyModifier
	/// <summary>
	/// Bottom edge of the convergence rectangle, the last of the four edge modifiers.
	/// </summary>
	public class GradientFillRectangleBottomPropertyModifier : FormatBasePropertyModifier<float> {
		#region Overrides of FormatBasePropertyModifier
		public override void Modify(IFormatBaseBatchUpdateable cell, float value) {
			((IFormatBase)cell).Fill.GradientFill.Convergence.Bottom = value;
		}
		public override float GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualFill.GradientFill.Convergence.Bottom;
		}
		public override float GetFormatPropertyValue(CellFormatBase format) {
			return format.Fill.GradientFill.Convergence.Bottom;
		}
		#endregion
	}
	#endregion
	#region GradientFillStopsPropertyModifier
	/// <summary>
	/// Works with a whole IGradientStopCollection rather than a single value.
	/// </summary>
	public class GradientFillStopsPropertyModifier : FormatBasePropertyModifier<IGradientStopCollection> {
		#region Overrides of FormatBasePropertyModifier
		/// <summary>
		/// Hands the collection object to GradientStops as given; this code neither copies nor
		/// checks it.
		/// </summary>
		public override void Modify(IFormatBaseBatchUpdateable cell, IGradientStopCollection value) {
			((IFormatBase)cell).Fill.GradientFill.GradientStops = value;
		}
		public override IGradientStopCollection GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			// Returns whatever collection object ActualFill.GradientFill exposes; this code makes
			// no copy of it.
			return ((IActualFormat)cell).ActualFill.GradientFill.GradientStops;
		}
		public override IGradientStopCollection GetFormatPropertyValue(CellFormatBase format) {
			return format.Fill.GradientFill.GradientStops;
		}
		#endregion
	}
	#endregion
	#region Borders support
	#region BorderPropertyModifier<T>
	/// <summary>
	/// Adds a value fixed at construction to the get/set pair, so a border modifier can be applied
	/// either with an explicit value through Modify or with its stored one through ModifyFormat.
	/// Unlike CellFormatPropertyModifier&lt;T&gt;, the value passes through no validation hook.
	/// </summary>
	public abstract class BorderPropertyModifier<T> : FormatBasePropertyModifier<T> {
		readonly T newValue;
		/// <summary>
		/// Each subclass writes NewValue to the same border property its Modify writes, so
		/// ModifyFormat(c) matches Modify(c, NewValue).
		/// </summary>
		public abstract void ModifyFormat(IFormatBaseBatchUpdateable cell);
		protected BorderPropertyModifier(T newValue) {
			// Stored as given, with no check.
			this.newValue = newValue;
		}
		/// <summary>
		/// Protected, so code outside the class hierarchy cannot read the stored value back from an
		/// instance.
		/// </summary>
		protected T NewValue { get { return newValue; } }
	}
	#endregion
	#region LeftBorderColorPropertyModifier
	/// <summary>
	/// Left border colour. The other border classes repeat this shape for the left, right, top and
	/// bottom line styles and colours, and for the diagonal colour.
	/// </summary>
	public class LeftBorderColorPropertyModifier : BorderPropertyModifier<System.Drawing.Color> {
		/// <summary>
		/// The argument becomes the value that ModifyFormat writes later.
		/// </summary>
		public LeftBorderColorPropertyModifier(System.Drawing.Color val) : base(val) { }
		#region Overrides of BorderPropertyModifier<Color>
		/// <summary>
		/// Uses the stored value, so one instance repeats the same write on every cell it is given.
		/// </summary>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.LeftColor = NewValue;
		}
		/// <summary>
		/// Uses the caller's value and ignores the stored one.
		/// </summary>
		public override void Modify(IFormatBaseBatchUpdateable cell, System.Drawing.Color value) {
			((IFormatBase)cell).Border.LeftColor = value;
		}
		public override System.Drawing.Color GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			// Reads ActualBorder through IActualFormat, whereas the writers go through
			// IFormatBase.Border.
			return ((IActualFormat)cell).ActualBorder.LeftColor;
		}
		public override System.Drawing.Color GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.LeftColor;
		}
		#endregion
	}
	#endregion
	#region LeftBorderLineStylePropertyModifier
	/// <summary>
	/// Line style counterpart for the left edge, typed XlBorderLineStyle.
	/// </summary>
	public class LeftBorderLineStylePropertyModifier : BorderPropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> {
		public LeftBorderLineStylePropertyModifier(DevExpress.Export.Xl.XlBorderLineStyle val) : base(val) { }
		#region Overrides of BorderPropertyModifier<XlBorderLineStyle>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.LeftLineStyle = NewValue;
		}
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlBorderLineStyle value) {
			((IFormatBase)cell).Border.LeftLineStyle = value;
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualBorder.LeftLineStyle;
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.LeftLineStyle;
		}
		#endregion
	}
	#endregion
	#region RightBorderColorPropertyModifier
	/// <summary>
	/// Right edge colour; it writes Border.RightColor in both ModifyFormat and Modify.
	/// </summary>
	public class RightBorderColorPropertyModifier : BorderPropertyModifier<System.Drawing.Color> {
		public RightBorderColorPropertyModifier(System.Drawing.Color val) : base(val) { }
		#region Overrides of BorderPropertyModifier<Color>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.RightColor = NewValue;
		}
		public override void Modify(IFormatBaseBatchUpdateable cell, System.Drawing.Color value) {
			((IFormatBase)cell).Border.RightColor = value;
		}
		public override System.Drawing.Color GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualBorder.RightColor;
		}
		public override System.Drawing.Color GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.RightColor;
		}
		#endregion
	}
	#endregion
	#region RightBorderLineStylePropertyModifier
	/// <summary>
	/// Right edge line style, stored and applied like the left edge modifier.
	/// </summary>
	public class RightBorderLineStylePropertyModifier : BorderPropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> {
		public RightBorderLineStylePropertyModifier(DevExpress.Export.Xl.XlBorderLineStyle val) : base(val) { }
		#region Overrides of BorderPropertyModifier<XlBorderLineStyle>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.RightLineStyle = NewValue;
		}
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlBorderLineStyle value) {
			((IFormatBase)cell).Border.RightLineStyle = value;
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualBorder.RightLineStyle;
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.RightLineStyle;
		}
		#endregion
	}
	#endregion
	#region TopBorderColorPropertyModifier
	/// <summary>
	/// Top edge colour, same stored-value and explicit-value paths.
	/// </summary>
	public class TopBorderColorPropertyModifier : BorderPropertyModifier<System.Drawing.Color> {
		public TopBorderColorPropertyModifier(System.Drawing.Color val) : base(val) { }
		#region Overrides of BorderPropertyModifier<Color>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.TopColor = NewValue;
		}
		public override void Modify(IFormatBaseBatchUpdateable cell, System.Drawing.Color value) {
			((IFormatBase)cell).Border.TopColor = value;
		}
		public override System.Drawing.Color GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualBorder.TopColor;
		}
		public override System.Drawing.Color GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.TopColor;
		}
		#endregion
	}
	#endregion
	#region TopBorderLineStylePropertyModifier
	/// <summary>
	/// Top edge line style.
	/// </summary>
	public class TopBorderLineStylePropertyModifier : BorderPropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> {
		public TopBorderLineStylePropertyModifier(DevExpress.Export.Xl.XlBorderLineStyle val) : base(val) { }
		#region Overrides of BorderPropertyModifier<XlBorderLineStyle>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.TopLineStyle = NewValue;
		}
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlBorderLineStyle value) {
			((IFormatBase)cell).Border.TopLineStyle = value;
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualBorder.TopLineStyle;
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.TopLineStyle;
		}
		#endregion
	}
	#endregion
	#region BottomBorderColorPropertyModifier
	/// <summary>
	/// Bottom edge colour.
	/// </summary>
	public class BottomBorderColorPropertyModifier : BorderPropertyModifier<System.Drawing.Color> {
		public BottomBorderColorPropertyModifier(System.Drawing.Color val) : base(val) { }
		#region Overrides of BorderPropertyModifier<Color>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.BottomColor = NewValue;
		}
		public override void Modify(IFormatBaseBatchUpdateable cell, System.Drawing.Color value) {
			((IFormatBase)cell).Border.BottomColor = value;
		}
		public override System.Drawing.Color GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualBorder.BottomColor;
		}
		public override System.Drawing.Color GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.BottomColor;
		}
		#endregion
	}
	#endregion
	#region BottomBorderLineStylePropertyModifier
	/// <summary>
	/// Bottom edge line style, written through Border.BottomLineStyle.
	/// </summary>
	public class BottomBorderLineStylePropertyModifier : BorderPropertyModifier<DevExpress.Export.Xl.XlBorderLineStyle> {
		public BottomBorderLineStylePropertyModifier(DevExpress.Export.Xl.XlBorderLineStyle val) : base(val) { }
		#region Overrides of BorderPropertyModifier<XlBorderLineStyle>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.BottomLineStyle = NewValue;
		}
		public override void Modify(IFormatBaseBatchUpdateable cell, DevExpress.Export.Xl.XlBorderLineStyle value) {
			((IFormatBase)cell).Border.BottomLineStyle = value;
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualBorder.BottomLineStyle;
		}
		public override DevExpress.Export.Xl.XlBorderLineStyle GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.BottomLineStyle;
		}
		#endregion
	}
	#endregion
	#region DiagonalBorderColorPropertyModifier
	/// <summary>
	/// Colour of the diagonal border line. It reads ActualBorder.DiagonalColor or
	/// format.Border.DiagonalColor, and writes Border.DiagonalColor.
	/// </summary>
	public class DiagonalBorderColorPropertyModifier : BorderPropertyModifier<System.Drawing.Color> {
		public DiagonalBorderColorPropertyModifier(System.Drawing.Color val) : base(val) { }
		#region Overrides of BorderPropertyModifier<Color>
		/// <summary>
		/// Writes the colour fixed at construction, like the edge modifiers' ModifyFormat.
		/// </summary>
		public override void ModifyFormat(IFormatBaseBatchUpdateable cell) {
			((IFormatBase)cell).Border.DiagonalColor = NewValue;
		}
		public override void Modify(IFormatBaseBatchUpdateable cell, System.Drawing.Color value) {
			((IFormatBase)cell).Border.DiagonalColor = value;
		}
		public override System.Drawing.Color GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			return ((IActualFormat)cell).ActualBorder.DiagonalColor;
		}
		public override System.Drawing.Color GetFormatPropertyValue(CellFormatBase format) {
			return format.Border.DiagonalColor;
		}
		#endregion
	}
	#endregion
	#endregion
}
