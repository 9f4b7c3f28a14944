using System;
using System.ComponentModel;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Spreadsheet.Functions;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet;

namespace DevExpress.Spreadsheet {
	#region PivotItemReference
	/// <summary>
	/// Defines a custom reference to a pivot item.
	/// </summary>
	public class PivotItemReference {
		/// <summary>
		/// Both indexes are kept exactly as passed in, with no range or sign check.
		/// </summary>
		readonly int fieldIndex;
		readonly int itemIndex;
		/// <summary>
		/// Initializes a new instance of the <see cref="PivotItemReference"/> class with the specified parameters.
		/// </summary>
		/// <param name="fieldIndex">An index of the pivot field containing a referenced item.</param>
		/// <param name="itemIndex">An index of the referenced pivot item.</param>
		public PivotItemReference(int fieldIndex, int itemIndex) {
			this.fieldIndex = fieldIndex;
			this.itemIndex = itemIndex;
		}
		/// <summary>
		/// Gets the index of the pivot field containing the referenced item.
		/// </summary>
		[Description("Gets the index of the pivot field containing the referenced item.")]
		public int FieldIndex { get { return fieldIndex; } }
		/// <summary>
		/// Gets the index of the referenced item.
		/// </summary>
		[Description("Gets the index of the referenced item.")]
		public int ItemIndex { get { return itemIndex; } }
	}
	#endregion
	#region PivotGroupingValue
	/// <summary>
	/// Specifies a grouping value that will be used in a pivot table. 
	/// </summary>
	public class PivotGroupingValue {
		/// <summary>
		/// One field holds either the number itself or a date serial, and IsDateTime says which.
		/// Both accessors read and write this same field.
		/// </summary>
		double value;
		/// <summary>
		/// Initializes a new instance of the <see cref="PivotGroupingValue"/> class using the numeric value.
		/// </summary>
		/// <param name="value">A numeric value. </param>
		public PivotGroupingValue(double value) {
			NumericValue = value;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="PivotGroupingValue"/> class using a date and time value.
		/// </summary>
		/// <param name="value">A date and time value.</param>
		public PivotGroupingValue(DateTime value) {
			DateTimeValue = value;
		}
		/// <summary>
		/// Gets or sets whether to calculate the value automatically based on the source data.
		/// </summary>
		[Description("Gets or sets whether to calculate the value automatically based on the source data.")]
		public bool AutoValue { get; set; }
		/// <summary>
		/// Indicates whether the value is intended for date grouping.
		/// </summary>
		[Description("Indicates whether the value is intended for date grouping.")]
		public bool IsDateTime { get; internal set; }
		/// <summary>
		/// Gets or sets the value used for numeric grouping.
		/// </summary>
		[Description("Gets or sets the value used for numeric grouping.")]
		public double NumericValue {
			get {
				// Reading a date value as a number throws, so callers should check IsDateTime
				// first. NumericValueCore returns the raw value without this check.
				if (IsDateTime)
					throw new InvalidOperationException("Value is non-numeric.");
				return value;
			}
			set {
				// Setting a number clears the date flag, so the last setter called decides the
				// kind.
				IsDateTime = false;
				this.value = value;
			}
		}
		/// <summary>
		/// Gets or sets the value used for date grouping.
		/// </summary>
		[Description("Gets or sets the value used for date grouping.")]
		public DateTime DateTimeValue {
			get {
				if (!IsDateTime)
					throw new InvalidOperationException("Value is non-dateTime.");
				// The serial is always read back in the 1900 date system.
				return WorkbookDataContext.FromDateTimeSerial(value, DateSystem.Date1900);
			}
			set {
				IsDateTime = true;
				// This setter always converts in the 1900 system. FromDateTime is the only path
				// here that can store a 1904 serial.
				this.value = CreateModelDateTime(value, false);
			}
		}
		/// <summary>
		/// Returns the stored number as is, whether it is a plain number or a date serial.
		/// </summary>
		internal double NumericValueCore { get { return value; } }
		/// <summary>
		/// Initializes a new instance of the <see cref="PivotGroupingValue"/> class using the numeric value.
		/// </summary>
		/// <param name="value">A numeric value that is converted to the <see cref="PivotGroupingValue"/> object.</param>
		public static implicit operator PivotGroupingValue(double value) { return new PivotGroupingValue(value); }
		/// <summary>
		/// Initializes a new instance of the <see cref="PivotGroupingValue"/> class using a date and time value.
		/// </summary>
		/// <param name="value">A date and time value that is converted to the <see cref="PivotGroupingValue"/> object.</param>
		public static implicit operator PivotGroupingValue(DateTime value) { return new PivotGroupingValue(value); }
		public static PivotGroupingValue FromDateTime(DateTime value, bool use1904DateSystem) {
			// The numeric constructor clears IsDateTime, so the flag must be set after
			// construction.
			var result = new PivotGroupingValue(CreateModelDateTime(value, use1904DateSystem));
			result.IsDateTime = true;
			return result;
		}
		static double CreateModelDateTime(DateTime value, bool use1904DateSystem) {
			DateSystem actualDateSystem = (use1904DateSystem ? DateSystem.Date1904 : DateSystem.Date1900);
			double modelValue = WorkbookDataContext.ToDateTimeSerialDouble(value, actualDateSystem);
			// A DateTime with no valid serial in the chosen date system is rejected with an
			// ArgumentException.
			if (WorkbookDataContext.IsErrorDateTimeSerial(modelValue, actualDateSystem))
				throw new ArgumentException("Invalid DateTime value.");
			return modelValue;
		}
	}
	#endregion
}
