namespace DevExpress.XtraSpreadsheet.Forms {
	#region NumberFormatByCultureFactory
	using System.Collections.Generic;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
	using DevExpress.XtraSpreadsheet.Services.Implementation;
	using DevExpress.Utils.Serializing;
	using DevExpress.Office;

	public partial class NumberFormatByCultureFactory : Dictionary<string, NumberFormatsByCulture> {
	}
	#endregion
}
