namespace DevExpress.Spreadsheet {
	#region DataImportOptions
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Linq;
	using DevExpress.XtraSpreadsheet.Model;

	/// <summary>
	/// Contains options that are used for data import.
	/// </summary>
	public class DataImportOptions {
		/// <summary>
		/// Creates a new instance of the <see cref="DataImportOptions"/> class.
		/// </summary>
		public DataImportOptions() {
			// By default data is inserted as values, uses the document's reference style and has
			// no converter. FormulaCulture is not assigned and stays null.
			this.ImportFormulas = false;
			this.ReferenceStyle = ReferenceStyle.UseDocumentSettings;
			this.Converter = null;
		}

		#region Properties
		/// <summary>
		/// Gets or sets whether imported data are inserted as formulas instead of values.
		/// </summary>
		[Description("Gets or sets whether imported data are inserted as formulas instead of values.")]
		public bool ImportFormulas { get; set; }

		/// <summary>
		/// Gets or sets whether the reference style is used in data imported as formulas.
		/// </summary>
		[Description("Gets or sets whether the reference style is used in data imported as formulas.")]
		public ReferenceStyle ReferenceStyle { get; set; }

		/// <summary>
		/// Gets or sets a converter for imported data.
		/// </summary>
		[Description("Gets or sets a converter for imported data.")]
		public IDataValueConverter Converter { get; set; }
		/// <summary>
		/// Gets or sets locale settings for correct interpretation of data formats in the data source.
		/// </summary>
		[Description("Gets or sets locale settings for correct interpretation of data formats in the data source.")]
		public CultureInfo FormulaCulture { get; set; }
		#endregion
	}
	#endregion

	#region DataSourceImportOptions
	/// <summary>
	/// Contains options that are used to impoort data from a data source.
	/// </summary>
	public class DataSourceImportOptions : DataImportOptions {
		/// <summary>
		/// Creates a new instance of the <see cref="DataSourceImportOptions"/> class.
		/// </summary>
		public DataSourceImportOptions() {
			// The base constructor runs first and sets the shared import defaults. Only the
			// property list is set here, and it starts as null.
			this.PropertyNames = null;
		}
		/// <summary>
		/// Gets or sets names of the properties to import from the data source.
		/// </summary>
		[Description("Gets or sets names of the properties to import from the data source.")]
		public string[] PropertyNames { get; set; }
	}
	#endregion
}
