/*
 * Immutable pair holding a pasted field-list value and whether it is a picture field; both are set
 * once in the constructor.
 */
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region PasteFieldListInfoHelper
	public class PasteFieldListInfoHelper {
		public bool IsFieldPicture { get; private set; }
		public string FieldValue { get; private set; }
		public PasteFieldListInfoHelper(bool isFieldPicture, string fieldValue) { IsFieldPicture = isFieldPicture; FieldValue = fieldValue; }
	}
	#endregion
}
