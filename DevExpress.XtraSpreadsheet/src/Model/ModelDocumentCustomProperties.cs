/*
 * A name-keyed collection of the workbook's custom properties, looked up with the dictionary's
 * default case-sensitive string comparison. Reading a missing name yields null. Assigning null
 * removes the entry, and any other assignment stores it and refreshes a linked value from the
 * workbook. AddCore and SetLinkTarget change entries without re-evaluating links.
 */
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.Spreadsheet;
namespace DevExpress.XtraSpreadsheet.Model {
	public class ModelDocumentCustomProperties : SpreadsheetNotificationOptions {
		DocumentModel workbook;
		readonly Dictionary<string, DocumentCustomProperty> properties = new Dictionary<string, DocumentCustomProperty>();
		public ModelDocumentCustomProperties(DocumentModel workbook) {
			this.workbook = workbook;
		}
		public DocumentCustomProperty this[string name] {
			get {
				DocumentCustomProperty value;
				if (properties.TryGetValue(name, out value))
					return value;
				else
					return null;
			}
			set {
				if (value == null) {
					properties.Remove(name);
					return;
				}
				properties[name] = value;
				// The caller's instance itself is stored, and its linked value is re-evaluated
				// against the workbook right away.
				value.UpdateLink(workbook);
			}
		}
		public IEnumerable<string> Names { get { return properties.Keys; } }
		public int Count { get { return properties.Count; } }
		protected internal void AddCore(string name, CellValue value, string linkTarget) {
			// Stores the value as given, without evaluating the link.
			properties[name] = new DocumentCustomProperty(value, linkTarget);
		}
		public void Clear() {
			properties.Clear();
		}
		protected internal override void ResetCore() {
			Clear();
		}
		protected internal void CopyFrom(ModelDocumentCustomProperties value) {
			Clear();
			// Each property is cloned so the two collections share no instances.
			foreach (string key in value.properties.Keys)
				properties[key] = value.properties[key].Clone();
		}
		protected internal void SetLinkTarget(string name, string linkTarget) {
			DocumentCustomProperty property = this[name];
			// Only the target changes; the stored value is not re-evaluated, unlike LinkToContent.
			if (property != null)
				property.LinkTarget = linkTarget;
		}
		public void LinkToContent(string name, string linkTarget) {
			DocumentCustomProperty property = this[name];
			// A missing name gets a new empty property that is filled by UpdateLink when the
			// target resolves.
			if (property == null) {
				property = new DocumentCustomProperty();
				properties[name] = property;
			}
			property.LinkTarget = linkTarget;
			property.UpdateLink(workbook);
		}
	}
}
