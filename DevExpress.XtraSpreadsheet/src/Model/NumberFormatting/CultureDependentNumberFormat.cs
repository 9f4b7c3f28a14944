/*
 * Displays a number format whose real definition is chosen by culture. Every INumberFormat member
 * forwards to a NumberFormat that the subclass picks, by one of two routes. Members that take no
 * context (Type, IsTimeFormat, the indexer, Round, and the color and parentheses checks) go
 * through Actual. AreSame, AppendFormat and Format resolve the format from the context they are
 * given, so one object can render differently for different workbooks. Instances act as shared
 * values: equality is by reference and cloning returns the same object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Office.Utils;
using DevExpress.Office;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
	#region CultureDependentNumberFormat
	public abstract class CultureDependentNumberFormat : INumberFormat, ICloneable<INumberFormat>, ISupportsCopyFrom<INumberFormat> { //-V3072
		/// <summary>
		/// The format used when no context is available; each subclass decides which localization
		/// it comes from.
		/// </summary>
		protected abstract NumberFormat Actual { get; }
		/// <summary>
		/// Resolves the format for a specific workbook context; the comparison and formatting
		/// members call this instead of Actual.
		/// </summary>
		protected abstract NumberFormat GetActualFormat(WorkbookDataContext context);
		#region INumberFormat Members
		public NumberFormatType Type { get { return Actual.Type; } }
		public bool IsTimeFormat { get { return Actual.InnerFormat.IsTimeFormat; } }
		public int SimpleFormatCount { get { return Actual.InnerFormat.SimpleFormatCount; } }
		SimpleNumberFormat INumberFormat.this[int index] { get { return Actual.InnerFormat[index]; } }
		public NumberFormatDesignator GetDesignators(WorkbookDataContext context) {
			return Actual.InnerFormat.GetDesignators(context);
		}
		public NumberFormatType GetType(VariantValue value, WorkbookDataContext context) {
			return Actual.GetType(value, context);
		}
		/// <summary>
		/// True only when the resolved inner format is a single-section SimpleNumberFormat with the
		/// same element count and pairwise-Equal elements. For example, a two-element section
		/// tested against a three-element one fails at the count check without comparing any
		/// elements.
		/// </summary>
		public bool AreSame(SimpleNumberFormat value, WorkbookDataContext context) {
			NumberFormat actualFormat = GetActualFormat(context);
			SimpleNumberFormat simpleFormat = actualFormat.InnerFormat as SimpleNumberFormat;
			if (simpleFormat == null || simpleFormat.Count != value.Count)
				return false;
			for (int i = 0; i < simpleFormat.Count; i++) {
				if (!simpleFormat[i].Equals(value[i]))
					return false;
			}
			return true;
		}
		/// <summary>
		/// The multi-section counterpart. The resolved inner format must be a ComplexNumberFormat
		/// with as many sections as the list, and each section must match its partner element by
		/// element, so a single-section format always yields false here.
		/// </summary>
		public bool AreSame(List<SimpleNumberFormat> value, WorkbookDataContext context) {
			NumberFormat actualFormat = GetActualFormat(context);
			if (actualFormat == null)
				return false;
			ComplexNumberFormat thisValue = actualFormat.InnerFormat as ComplexNumberFormat;
			if (thisValue == null)
				return false;
			if (value.Count != thisValue.Count)
				return false;
			for (int i = 0; i < value.Count; i++) {
				SimpleNumberFormat thisFormat = thisValue[i];
				SimpleNumberFormat thatFormat = value[i];
				if (thatFormat.Count != thisFormat.Count)
					return false;
				for (int k = 0; k < thatFormat.Count; k++) {
					if (!thatFormat[k].Equals(thisFormat[k]))
						return false;
				}
			}
			return true;
		}
		public void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			NumberFormat actualFormat = GetActualFormat(context);
			actualFormat.InnerFormat.AppendFormat(builder, context);
		}
		public NumberFormatResult Format(VariantValue value, NumberFormatContext context) {
			NumberFormat actualFormat = GetActualFormat(context);
			return actualFormat.InnerFormat.Format(value, context);
		}
		public VariantValue Round(VariantValue value, WorkbookDataContext context) {
			return Actual.Round(value, context);
		}
		public void IncreaseDecimal() {
		}
		public void DecreaseDecimal() {
		}
		public bool HasColorForPositiveOrNegative() {
			return Actual.HasColorForPositiveOrNegative();
		}
		public bool EnclosedInParenthesesForPositive() {
			return Actual.EnclosedInParenthesesForPositive();
		}
		#endregion
		/// <summary>
		/// A constant hash is consistent with the reference equality below, because equal objects
		/// are the same object.
		/// </summary>
		public override int GetHashCode() {
			return 0;
		}
		public override bool Equals(object obj) {
			return this == obj;
		}
		#region ICloneable<INumberFormat> Members
		public void CopyFrom(INumberFormat value) {
		}
		/// <summary>
		/// Returns the same instance, so a "clone" shares everything with the original.
		/// </summary>
		public INumberFormat Clone() {
			return this;
		}
		#endregion
	}
	#endregion
}
