/*
 * Sends the txBody and xfrm children of a text shape element to the shape's text properties and 2D
 * transform. The simple text box variant also ends the update on its drawing object when the
 * element closes. The handlers find their destination by peeking the importer's stack, so they
 * work only while that destination is on top.
 */
using System.Xml;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Internal;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
	#region TextShapeDestination
	/// <summary>
	/// Reads text body and transform into a text shape; elements other than txBody and xfrm are not
	/// handled.
	/// </summary>
	public class TextShapeDestination : ElementDestination<SpreadsheetMLBaseImporter> {
		/// <summary>
		/// One static table serves every instance; per-instance state is reached through GetThis.
		/// </summary>
		static readonly ElementHandlerTable<SpreadsheetMLBaseImporter> handlerTable = CreateElementHandlerTable();
		static ElementHandlerTable<SpreadsheetMLBaseImporter> CreateElementHandlerTable() {
			ElementHandlerTable<SpreadsheetMLBaseImporter> result = new ElementHandlerTable<SpreadsheetMLBaseImporter>();
			result.Add("txBody", OnShapeTextBody);
			result.Add("xfrm", OnXfrm);
			return result;
		}
		readonly IDrawingMLTextShape textShape;
		public TextShapeDestination(SpreadsheetMLBaseImporter importer, IDrawingMLTextShape textShape)
			: base(importer) {
			this.textShape = textShape;
		}
		protected override ElementHandlerTable<SpreadsheetMLBaseImporter> ElementHandlerTable { get { return handlerTable; } }
		/// <summary>
		/// The cast also succeeds for SimpleTextShapeDestination, since it derives from this class.
		/// </summary>
		static TextShapeDestination GetThis(SpreadsheetMLBaseImporter importer) {
			return (TextShapeDestination)importer.PeekDestination();
		}
		static Destination OnShapeTextBody(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new TextPropertiesDestination(importer, GetThis(importer).textShape.TextProperties);
		}
		static Destination OnXfrm(SpreadsheetMLBaseImporter importer, XmlReader reader) {
			return new XfrmDestination(importer, GetThis(importer).textShape.Transform2D);
		}
	}
	#endregion
	#region SimpleTextShapeDestination
	/// <summary>
	/// Inherits the handler table, so txBody and xfrm are read exactly as in the base class.
	/// </summary>
	public class SimpleTextShapeDestination : TextShapeDestination {
		readonly SimpleTextBox simpleTextBox;
		public SimpleTextShapeDestination(SpreadsheetMLBaseImporter importer, SimpleTextBox simpleTextBox)
			: base(importer, simpleTextBox) {
			this.simpleTextBox = simpleTextBox;
		}
		/// <summary>
		/// Closes the update on the text box's drawing object once its txSp element has been read.
		/// </summary>
		public override void ProcessElementClose(XmlReader reader) {
			simpleTextBox.DrawingObject.EndUpdate();
		}
	}
	#endregion
}
