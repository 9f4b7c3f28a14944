/*
 * Pairs a properties string with an optional byte payload that can be supplied at construction or
 * assigned later.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public class CustomData {
		public CustomData(string propertiesContent)
			: this(propertiesContent, null) {
		}
		public CustomData(string propertiesContent, Byte[] data) {
			PropertiesContent = propertiesContent;
			// A null argument leaves Data at its default of null.
			if (data != null)
				this.Data = data;
		}
		public string PropertiesContent { get; private set; }
		public Byte[] Data { get; set; }
	}
}
