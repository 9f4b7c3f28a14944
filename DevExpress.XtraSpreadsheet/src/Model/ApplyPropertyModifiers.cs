/*
 * Sets and reads the apply flags of a cell format through IFormatBaseBatchUpdateable. Each
 * modifier class handles one flag, except ApplyAllPropertyModifier, which covers all six together.
 * Every class answers false when asked about a CellFormatBase without looking at it, so only the
 * accessor path carries real flag values.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	public class ApplyAllPropertyModifier : FormatBasePropertyModifier<bool> {
		#region IFormatModifier members
		/// <summary>
		/// Writes the same value into all six flags, so true turns every group on and false turns
		/// every group off.
		/// </summary>
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) {
			cell.ApplyNumberFormat = value;
			cell.ApplyFont = value;
			cell.ApplyFill = value;
			cell.ApplyBorder = value;
			cell.ApplyAlignment = value;
			cell.ApplyProtection = value;
		}
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) {
			// Reports true only when all six flags are set; with ApplyFont false and the rest
			// true, the && chain yields false.
			return cell.ApplyNumberFormat && cell.ApplyFont && cell.ApplyFill && cell.ApplyBorder && cell.ApplyAlignment && cell.ApplyProtection;
		}
		/// <summary>
		/// Ignores the format and always yields false; the single-flag classes below behave the
		/// same way.
		/// </summary>
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return false;
		}
		#endregion 
	}
	/// <summary>
	/// Each class from here on changes exactly one flag in Modify and reads back that same flag,
	/// leaving the other five as they were.
	/// </summary>
	public class ApplyNumberPropertyModifier : FormatBasePropertyModifier<bool> {
		#region IFormatModifier members
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) { cell.ApplyNumberFormat = value; }
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) { return cell.ApplyNumberFormat; }
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return false;
		}
		#endregion 
	}
	public class ApplyAlignmentPropertyModifier : FormatBasePropertyModifier<bool> {
		#region IFormatModifier members
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) { cell.ApplyAlignment = value; }
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) { return cell.ApplyAlignment; }
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return false;
		}
		#endregion 
	}
	public class ApplyFontPropertyModifier : FormatBasePropertyModifier<bool> {
		#region IFormatModifier members
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) { cell.ApplyFont = value; }
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) { return cell.ApplyFont; }
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return false;
		}
		#endregion 
	}
	/// <summary>
	/// Borders map to the single ApplyBorder flag, the same one that ApplyAllPropertyModifier
	/// writes.
	/// </summary>
	public class ApplyBordersPropertyModifier : FormatBasePropertyModifier<bool> {
		#region IFormatModifier members
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) { cell.ApplyBorder = value; }
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) { return cell.ApplyBorder; }
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return false;
		}
		#endregion 
	}
	public class ApplyFillPropertyModifier : FormatBasePropertyModifier<bool> {
		#region IFormatModifier members
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) { cell.ApplyFill = value; }
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) { return cell.ApplyFill; }
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return false;
		}
		#endregion 
	}
	/// <summary>
	/// Protection is the sixth flag in the ApplyAll set, so clearing it here alone makes
	/// ApplyAllPropertyModifier's cell read return false.
	/// </summary>
	public class ApplyProtectionPropertyModifier : FormatBasePropertyModifier<bool> {
		#region IFormatModifier members
		public override void Modify(IFormatBaseBatchUpdateable cell, bool value) { cell.ApplyProtection = value; }
		public override bool GetFormatPropertyValue(IFormatBaseBatchUpdateable cell) { return cell.ApplyProtection; }
		public override bool GetFormatPropertyValue(CellFormatBase format) {
			return false;
		}
		#endregion 
	}
}
