/*
 * Records a change to a picture's formula so it can be undone and redone. The base item holds the
 * old and new parsed expressions, and each direction writes one of them back through the picture's
 * core setter.
 */
using DevExpress.Office.History;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.Office;
namespace DevExpress.XtraSpreadsheet.Model {
	public class PictureFormulaHistoryItem : SpreadsheetParsedExpressionHistoryItem {
		readonly Picture picture;
		public PictureFormulaHistoryItem(Picture picture, ParsedExpression oldValue, ParsedExpression newValue) : base(picture.DocumentModel, oldValue, newValue)
		{
			this.picture = picture;
		}
		public Picture Picture {
			get { return picture; }
		}
		protected override void RedoCore() {
			// The core setter is called so that replaying the change is not recorded again.
			picture.SetPictureFormulaCore(NewExpression);
		}
		protected override void UndoCore() {
			picture.SetPictureFormulaCore(OldExpression);
		}
		public override object GetTargetObject() {
			return picture;
		}
	}
}
