/*
 * Holds an export action together with an array of string key/value namespace pairs and exposes
 * both through read-only properties. The struct has no logic of its own, and the array is stored
 * as it was passed.
 */
using System;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Export.OpenXml {
	public struct ChoiceExportHelper {
		readonly System.Action exportAction;
		readonly KeyValuePair<string, string>[] namespaces;
		public ChoiceExportHelper(Action exportAction, KeyValuePair<string, string>[] namespaces) {
			this.exportAction = exportAction;
			this.namespaces = namespaces;
		}
		public Action ExportAction { get { return exportAction; } }
		public KeyValuePair<string, string>[] Namespaces { get { return namespaces; } }
	}
}
