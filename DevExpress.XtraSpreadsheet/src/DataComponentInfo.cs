/*
 * Keeps a data component as XML so the document model can store it, compare it and rebuild it
 * later. The document model turns the component into XML and back, so it must be passed to the
 * factory, load and update methods. A small extension also turns custom SQL query validation
 * arguments into the spreadsheet's own event arguments.
 */
using System;
using System.Xml.Linq;
using DevExpress.DataAccess;
using DevExpress.DataAccess.EntityFramework;
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet {
	public class DataComponentInfo : IEquatable<DataComponentInfo> {
		public XElement XmlContent { get; set; }
		/// <summary>
		/// The clone shares the same XElement object as the source, so later edits to that element
		/// show in both.
		/// </summary>
		public DataComponentInfo Clone() {
			DataComponentInfo info = new DataComponentInfo();
			info.CopyFrom(this);
			return info;
		}
		private void CopyFrom(DataComponentInfo other) {
			XmlContent = other.XmlContent;
		}
		public static DataComponentInfo CreateFromIDataComponent(IDataComponent dataComponent, DocumentModel model) {
			Guard.ArgumentNotNull(dataComponent, "dataComponent");
			DataComponentInfo dataComponentInfo = new DataComponentInfo();
			dataComponentInfo.XmlContent = model.SaveDataComponentToXml(dataComponent);
			return dataComponentInfo;
		}
		/// <summary>
		/// Equality compares the serialized XML text, so two separately built elements with the
		/// same markup count as equal.
		/// </summary>
		public bool Equals(DataComponentInfo other) {
			return object.Equals(other.XmlContent.ToString(), XmlContent.ToString());
		}
		public IDataComponent TryToLoadDataComponentFromXml(DocumentModel documentModel) {
			// Any exception thrown while loading is caught and null is returned, so callers must
			// check for null.
			try {
				return documentModel.LoadDataComponentFromXml(XmlContent);
			}
			catch {
			}
			return null;
		}
		public void UpdateDataComponentXml(DocumentModel documentModel, IDataComponent dataComponent) {
			XmlContent = documentModel.SaveDataComponentToXml(dataComponent);
		}
	}
	static class SpreadsheetValidateCustomSqlQueryEventArgsUtils {
		public static SpreadsheetValidateCustomSqlQueryEventArgs ToSpreadsheetValidateCustomSqlQueryEventArgs(this ValidateCustomSqlQueryEventArgs value) {
			// Only the SQL text, the validity flag and the exception message are carried over.
			var result = new SpreadsheetValidateCustomSqlQueryEventArgs(value.CustomSqlQuery.Sql, value.Valid);
			result.ExceptionMessage = value.ExceptionMessage;
			return result;
		}
	}
}
