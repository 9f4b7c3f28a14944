/*
 * Collects the formatting that conditional formatting rules apply to one cell, and finds which
 * data bar and icon set are drawn there. The accumulator packs boolean font values and "modified"
 * markers into one flags field, and it stores border, fill and number format indexes with -1
 * meaning unassigned. Update recomputes only when the workbook's ContentVersion differs from the
 * stored stamp: it calls Reset, then has the worksheet's conditional formatting collection fill
 * it. The empty variant supports only IsEmpty, so callers must test IsEmpty first.
 * ConditionalFormatUpdaterBase visits the rules in index order, passes formula and color scale
 * rules to subclasses, and keeps the data bar and icon set with the lowest Priority value for
 * PaintedConditionalFormattingsInfo.
 */
using System;
using System.Drawing;
using DevExpress.Export.Xl;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Null-object accumulator: IsEmpty returns true, and every other member, Update and Reset
	/// included, throws InvalidOperationException.
	/// </summary>
	public class EmptyConditionalFormattingFormatAccumulator : IConditionalFormattingFormatAccumulator {
		public bool IsEmpty { get { return true; } }

		public int StoppedAtPriority { get { throw new InvalidOperationException(); } }
		public bool BorderAssigned { get { throw new InvalidOperationException(); } }
		public int BorderIndex { get { throw new InvalidOperationException(); } }
		public bool NumberFormatModified { get { throw new InvalidOperationException(); } }
		public int NumberFormatIndex { get { throw new InvalidOperationException(); } }
		public bool ColorScaleFillModified { get { throw new InvalidOperationException(); } }
		public bool PatternFillAssigned { get { throw new InvalidOperationException(); } }
		public int PatternFillIndex { get { throw new InvalidOperationException(); } }
		public Color ColorScaleFill { get { throw new InvalidOperationException(); } }
		public bool ColorModified { get { throw new InvalidOperationException(); } }
		public Color Color { get { throw new InvalidOperationException(); } }
		public bool BoldAndItalicModified { get { throw new InvalidOperationException(); } }
		public bool Bold { get { throw new InvalidOperationException(); } }
		public bool Italic { get { throw new InvalidOperationException(); } }
		public bool StrikeThroughModified { get { throw new InvalidOperationException(); } }
		public bool StrikeThrough { get { throw new InvalidOperationException(); } }
		public bool UnderlineModified { get { throw new InvalidOperationException(); } }
		public XlUnderlineType Underline { get { throw new InvalidOperationException(); } }
		public ModelFillType FillType { get { throw new InvalidOperationException(); } }
		public bool GradientFillAssigned { get { throw new InvalidOperationException(); } }
		public int GradientFillIndex { get { throw new InvalidOperationException(); } }
		public bool FillAssigned { get { throw new InvalidOperationException(); } }
		public bool FontModified { get { throw new InvalidOperationException(); } }
		public bool HasVisibleFill { get { throw new InvalidOperationException(); } }
		public bool HasIconIndent { get { throw new InvalidOperationException(); } }

		public void Update(Worksheet worksheet, CellPosition position, VariantValue cellValue) {
			throw new InvalidOperationException();
		}

		public void Reset(int versionStamp) {
			throw new InvalidOperationException();
		}

		public bool ShouldUpdateNumberFormat(Worksheet worksheet, CellPosition position) {
			throw new InvalidOperationException();
		}
	}

	public class ConditionalFormattingFormatAccumulator : IConditionalFormattingFormatAccumulator {
		static readonly EmptyConditionalFormattingFormatAccumulator empty = new EmptyConditionalFormattingFormatAccumulator();
		public static EmptyConditionalFormattingFormatAccumulator Empty { get { return empty; } }

		#region BinaryValue
		/// <summary>
		/// Bits named *Value hold a boolean, and bits named *Modified record that a rule set the
		/// property. HasVisibleFill and HasIconIndent each use one bit for both roles, so setting
		/// either to false clears its marker as well.
		/// </summary>
		[Flags]
		enum BinaryValue {
			None = 0x0000,
			StrikeThroughValue = 0x0001,
			StrikeThroughModified = 0x0002,
			UnderlineModified = 0x0004,
			ColorModified = 0x0008,
			BoldValue = 0x0010,
			ItalicValue = 0x0020,
			StyleModified = 0x0040,
			ColorScaleFillModified = 0x0080,
			HasVisibleFill = 0x0100,
			HasIconIndent = 0x0200,
		}
		#endregion

		/// <summary>
		/// ColorModified is not in this mask, so a change that sets only the color leaves
		/// FontModified false.
		/// </summary>
		const BinaryValue fontModifiedMask = BinaryValue.StrikeThroughModified | BinaryValue.UnderlineModified | BinaryValue.StyleModified;
		/// <summary>
		/// Contains every marker bit but none of StrikeThroughValue, BoldValue or ItalicValue, so
		/// Reset leaves those value bits as they were. They are meaningful only while their
		/// matching marker is set.
		/// </summary>
		const BinaryValue anythingModified = BinaryValue.StrikeThroughModified | BinaryValue.UnderlineModified | BinaryValue.ColorModified | BinaryValue.StyleModified | BinaryValue.ColorScaleFillModified | BinaryValue.HasVisibleFill | BinaryValue.HasIconIndent;

		BinaryValue packedValues;
		/// <summary>
		/// An index of -1 means unassigned; the Assigned and NumberFormatModified properties test
		/// for &gt;= 0.
		/// </summary>
		int borderIndex = -1;
		int patternFillIndex = -1;
		int gradientFillIndex = -1;
		int numberFormatIndex = -1;
		XlUnderlineType underline;
		Color color;
		Color colorScaleFill;

		/// <summary>
		/// Starts at -1, so the first Update recomputes unless ContentVersion is also -1.
		/// </summary>
		int versionStamp = -1;
		int stoppedAtPriority = int.MaxValue;

		public bool FontModified { get { return (packedValues & fontModifiedMask) != 0; } }

		public int VersionStamp { get { return versionStamp; } set { versionStamp = value; } }

		public bool BorderAssigned { get { return borderIndex >= 0; } }
		public int BorderIndex { get { return borderIndex; } set { borderIndex = value; } }

		public bool FillAssigned { get { return PatternFillAssigned || GradientFillAssigned; } }
		/// <summary>
		/// Returns Gradient whenever no pattern fill is assigned, even if no fill is assigned at
		/// all, so check FillAssigned first. If both indexes are set, Pattern wins.
		/// </summary>
		public ModelFillType FillType { get { return PatternFillAssigned ? ModelFillType.Pattern : ModelFillType.Gradient; } }
		public bool PatternFillAssigned { get { return patternFillIndex >= 0; } }
		public int PatternFillIndex { get { return patternFillIndex; } set { patternFillIndex = value; } }
		public bool GradientFillAssigned { get { return gradientFillIndex >= 0; } }
		public int GradientFillIndex { get { return gradientFillIndex; } set { gradientFillIndex = value; } }
		public bool StrikeThroughModified { get { return (packedValues & BinaryValue.StrikeThroughModified) != 0; } }
		public bool StrikeThrough {
			get { return (packedValues & BinaryValue.StrikeThroughValue) != 0; }
			// Setting the property to false still marks it modified, so a rule can explicitly turn
			// strikethrough off.
			set {
				packedValues |= BinaryValue.StrikeThroughModified;
				ApplyBooleanValue(BinaryValue.StrikeThroughValue, value);
			}
		}
		public bool ColorModified { get { return (packedValues & BinaryValue.ColorModified) != 0; } }
		public Color Color {
			get { return color; }
			set {
				packedValues |= BinaryValue.ColorModified;
				color = value;
			}
		}
		public bool ColorScaleFillModified { get { return (packedValues & BinaryValue.ColorScaleFillModified) != 0; } }
		public Color ColorScaleFill {
			get { return colorScaleFill; }
			set {
				packedValues |= BinaryValue.ColorScaleFillModified;
				colorScaleFill = value;
			}
		}
		public bool BoldAndItalicModified { get { return (packedValues & BinaryValue.StyleModified) != 0; } }

		/// <summary>
		/// Bold and Italic share the StyleModified marker, so setting one marks both as modified
		/// while the other keeps its previous value bit.
		/// </summary>
		public bool Bold {
			get { return (packedValues & BinaryValue.BoldValue) != 0; }
			set {
				packedValues |= BinaryValue.StyleModified;
				ApplyBooleanValue(BinaryValue.BoldValue, value);
			}
		}
		public bool Italic {
			get { return (packedValues & BinaryValue.ItalicValue) != 0; }
			set {
				packedValues |= BinaryValue.StyleModified;
				ApplyBooleanValue(BinaryValue.ItalicValue, value);
			}
		}
		public bool UnderlineModified { get { return (packedValues & BinaryValue.UnderlineModified) != 0; } }
		public XlUnderlineType Underline {
			get { return underline; }
			set {
				packedValues |= BinaryValue.UnderlineModified;
				underline = value;
			}
		}
		public bool HasVisibleFill {
			get { return (packedValues & BinaryValue.HasVisibleFill) != 0; }
			set {
				packedValues |= BinaryValue.HasVisibleFill;
				ApplyBooleanValue(BinaryValue.HasVisibleFill, value);
			}
		}
		public bool HasIconIndent {
			get { return (packedValues & BinaryValue.HasIconIndent) != 0; }
			set {
				packedValues |= BinaryValue.HasIconIndent;
				ApplyBooleanValue(BinaryValue.HasIconIndent, value);
			}
		}

		public bool NumberFormatModified { get { return numberFormatIndex >= 0; } }

		/// <summary>
		/// True if any marker bit is set or any border, fill or number format index is assigned.
		/// </summary>
		public bool Modified { get { return ((packedValues & anythingModified) != 0) || BorderAssigned || FillAssigned || NumberFormatModified; } }

		public int NumberFormatIndex { get { return numberFormatIndex; } set { numberFormatIndex = value; } }

		public int StoppedAtPriority { get { return stoppedAtPriority; } set { stoppedAtPriority = value; } }

		public bool IsEmpty { get { return false; } }

		/// <summary>
		/// Clears the markers and indexes and stores the new stamp. The color, colorScaleFill and
		/// underline fields, and the Bold, Italic and StrikeThrough value bits, keep their old
		/// contents and are read only through their Modified flags.
		/// </summary>
		public void Reset(int versionStamp) {
			packedValues &= ~anythingModified;
			patternFillIndex = -1;
			borderIndex = -1;
			numberFormatIndex = -1;
			gradientFillIndex = -1;
			stoppedAtPriority = int.MaxValue;
			this.versionStamp = versionStamp;
		}

		void ApplyBooleanValue(BinaryValue mask, bool value) {
			if (value)
				packedValues |= mask;
			else
				packedValues &= (~mask);
		}

		/// <summary>
		/// Recomputes lazily, keyed on the workbook content version. For example, with stamp 5 and
		/// ContentVersion 6, Reset(6) stores the stamp and clears state, then UpdateAccumulator
		/// refills it; a second call at version 6 does nothing.
		/// </summary>
		public void Update(Worksheet worksheet, CellPosition position, VariantValue cellValue) {
			int contentVersion = worksheet.Workbook.ContentVersion;
			int versionStamp = this.versionStamp;
			if (contentVersion != versionStamp) {
				Reset(contentVersion);
				worksheet.ConditionalFormattings.UpdateAccumulator(this, position, cellValue);
			}
		}

		/// <summary>
		/// Returns false when the accumulator is already current for this version; otherwise the
		/// collection decides for the position.
		/// </summary>
		public bool ShouldUpdateNumberFormat(Worksheet worksheet, CellPosition position) {
			if (versionStamp == worksheet.Workbook.ContentVersion)
				return false;
			return worksheet.ConditionalFormattings.CanApplyNumberFormat(position);
		}
	}

	/// <summary>
	/// Init must run before UpdateCore, because the visits read the worksheet, position and value
	/// it stores. Subclasses map loop positions to rules and handle formula and color scale
	/// matches.
	/// </summary>
	public abstract class ConditionalFormatUpdaterBase : IConditionalFormattingVisitor {
		delegate bool EvaluateCF<T>(T formatting);

		Worksheet worksheet;
		CellPosition cellPosition;
		VariantValue cellValue;
		int currentCFIndex;
		int dataBarIndex;
		int iconSetIndex;

		protected DocumentModel Workbook { get { return worksheet.Workbook; } }
		protected Worksheet Worksheet { get { return worksheet; } set { worksheet = value; } }
		protected CellPosition CellPosition { get { return cellPosition; } }
		protected VariantValue CellValue { get { return cellValue; } }
		protected int CurrentCFIndex { get { return currentCFIndex; } set { currentCFIndex = value; } }

		protected void Init(Worksheet worksheet, CellPosition cellPosition, VariantValue cellValue) {
			this.worksheet = worksheet;
			this.cellPosition = cellPosition;
			this.cellValue = cellValue;
			ClearIndexes();
		}

		/// <summary>
		/// A rule stops the loop only when its visit returns true and it has StopIfTrue set. Data
		/// bar and icon set visits always return false, so those rules never stop it. The rule is
		/// read at currentCFIndex after SetCurrentCFIndex(i), so the subclass decides which index
		/// is used.
		/// </summary>
		protected void UpdateCore(int count) {
			for (int i = 0; i < count; i++) {
				SetCurrentCFIndex(i);
				ConditionalFormatting cf = GetConditionalFormatting(currentCFIndex);
				if (cf.Visit(this) && cf.StopIfTrue) break;
			}
		}
		/// <summary>
		/// -1 marks "nothing recorded"; ComparePriorities and IsPainted both treat negative indexes
		/// that way.
		/// </summary>
		protected void ClearIndexes() {
			currentCFIndex = -1;
			dataBarIndex = -1;
			iconSetIndex = -1;
		}
		/// <summary>
		/// A formula rule that does not match returns false, so its StopIfTrue is ignored.
		/// </summary>
		public bool Visit(FormulaConditionalFormatting formatting) {
			if (!formatting.Evaluate(this.CellPosition, this.CellValue))
				return false;
			return ProcessFormulaCF(formatting);
		}
		public bool Visit(ColorScaleConditionalFormatting formatting) {
			return ProcessColorScaleCF(formatting);
		}
		/// <summary>
		/// Only records the candidate; whether it is drawn is decided later in GetPaintedCFInfo.
		/// </summary>
		public bool Visit(DataBarConditionalFormatting formatting) {
			if (ComparePriorities(dataBarIndex, formatting))
				dataBarIndex = currentCFIndex;
			return false;
		}
		public bool Visit(IconSetConditionalFormatting formatting) {
			if (ComparePriorities(iconSetIndex, formatting))
				iconSetIndex = currentCFIndex;
			return false;
		}
		/// <summary>
		/// True when nothing is recorded yet or the recorded rule's Priority is higher than the new
		/// one. Recorded 3 and new 1 replaces it; equal priorities keep the first rule seen.
		/// </summary>
		private bool ComparePriorities(int currentPaintedCFIndex, ConditionalFormatting newFormatting) {
			return currentPaintedCFIndex < 0 || GetConditionalFormatting(currentPaintedCFIndex).Priority > newFormatting.Priority;
		}
		/// <summary>
		/// An empty cell value never draws an icon or bar. Otherwise each recorded candidate is
		/// re-evaluated for this cell, and Empty is returned if neither draws.
		/// </summary>
		protected PaintedConditionalFormattingsInfo GetPaintedCFInfo() {
			if (cellValue.IsEmpty)
				return PaintedConditionalFormattingsInfo.Empty;
			IconSetConditionalFormatting iconSetCF;
			bool iconSetIsPainted = IsPainted(iconSetIndex, EvaluateIconSet, out iconSetCF);
			DataBarConditionalFormatting dataBarCF;
			bool dataBarIsPainted = IsPainted(dataBarIndex, EvaluateDataBar, out dataBarCF);
			if (!iconSetIsPainted && !dataBarIsPainted)
				return PaintedConditionalFormattingsInfo.Empty;
			bool showValues = CalculateShowValues(iconSetCF, dataBarCF, iconSetIsPainted, dataBarIsPainted);
			return new PaintedConditionalFormattingsInfo(iconSetIndex, dataBarIndex, showValues);
		}

		/// <summary>
		/// result is null when the index is negative. The as-cast gives the typed rule that is
		/// passed to evaluate.
		/// </summary>
		bool IsPainted<T>(int index, EvaluateCF<T> evaluate, out T result) where T : class {
			result = null;
			if (index >= 0) {
				result = GetConditionalFormatting(index) as T;
				return evaluate(result);
			}
			return false;
		}
		/// <summary>
		/// A negative icon index means no icon applies to this cell value.
		/// </summary>
		bool EvaluateIconSet(IconSetConditionalFormatting iconSetCF) {
			return iconSetCF.EvaluateIconIndex(worksheet, cellPosition, cellValue) >= 0;
		}
		bool EvaluateDataBar(DataBarConditionalFormatting dataBarCF) {
			return dataBarCF.Evaluate(cellValue).Length >= 0;
		}
		/// <summary>
		/// If only one is drawn, its ShowValue decides. If both are drawn, the rule with the lower
		/// Priority value decides, and a tie goes to the data bar: icon 2 and bar 2 gives the bar's
		/// ShowValue.
		/// </summary>
		bool CalculateShowValues(IconSetConditionalFormatting iconSetCF, DataBarConditionalFormatting dataBarCF, bool iconSetIsPainted, bool dataBarIsPainted) {
			if (!iconSetIsPainted)
				return dataBarCF.ShowValue;
			if (!dataBarIsPainted)
				return iconSetCF.ShowValue;
			if (iconSetCF.Priority >= dataBarCF.Priority)
				return dataBarCF.ShowValue;
			return iconSetCF.ShowValue;
		}

		/// <summary>
		/// Called once per loop step before the rule is read; implementations are expected to set
		/// CurrentCFIndex.
		/// </summary>
		protected abstract void SetCurrentCFIndex(int index);
		protected abstract ConditionalFormatting GetConditionalFormatting(int index);
		protected abstract bool ProcessFormulaCF(FormulaConditionalFormatting formatting);
		protected abstract bool ProcessColorScaleCF(ColorScaleConditionalFormatting formatting);
	}

	#region PaintedConditionalFormattingsInfo
	/// <summary>
	/// Value type holding indexes into the sheet's ConditionalFormattings collection; -1 means
	/// none.
	/// </summary>
	public struct PaintedConditionalFormattingsInfo {
		/// <summary>
		/// No icon set, no data bar, and values shown.
		/// </summary>
		public static PaintedConditionalFormattingsInfo Empty = new PaintedConditionalFormattingsInfo(-1, -1, true);

		int iconSetIndex;
		int dataBarIndex;
		bool showValues;

		public PaintedConditionalFormattingsInfo(int iconSetIndex, int dataBarIndex, bool showValues) {
			this.iconSetIndex = iconSetIndex;
			this.dataBarIndex = dataBarIndex;
			this.showValues = showValues;
		}
		public bool ShowValues { get { return showValues; } }
		public int IconSetIndex { get { return iconSetIndex; } }
		public int DataBarIndex { get { return dataBarIndex; } }
		public bool HasIconSet { get { return iconSetIndex >= 0; } }
		public bool HasDataBar { get { return dataBarIndex >= 0; } }
		/// <summary>
		/// True only when an icon is drawn and cell values are still shown beside it.
		/// </summary>
		public bool HasIconSetIndent { get { return  HasIconSet && ShowValues; } }
		public IconSetConditionalFormatting GetIconSet(Worksheet sheet) {
			return GetCFCore(sheet, iconSetIndex) as IconSetConditionalFormatting;
		}
		public DataBarConditionalFormatting GetDataBar(Worksheet sheet) {
			return GetCFCore(sheet, dataBarIndex) as DataBarConditionalFormatting;
		}
		/// <summary>
		/// A negative index returns null instead of indexing the collection.
		/// </summary>
		ConditionalFormatting GetCFCore(Worksheet sheet, int index) {
			return index >= 0 ? sheet.ConditionalFormattings[index] : null;
		}
	}
	#endregion
}
