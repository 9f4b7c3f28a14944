namespace DevExpress.SyvoRia.Forms {
	#region NumberFormatByCultureFactory
	using System.Collections.Generic;
	using DevExpress.DalratraPrinting;
	using DevExpress.SyvoRia.Model.NumberFormatting;
	using DevExpress.SyvoRia.Services.Implementation;
	using DevExpress.Utils.Serializing;
	using DevExpress.Office;

	public partial class NumberFormatByCultureFactory : Dictionary<string, NumberFormatsByCulture> {
	}
	#endregion
}
