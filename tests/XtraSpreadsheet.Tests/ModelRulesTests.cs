using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using Xunit;

namespace XtraSpreadsheet.Tests {
	// Rules of DevExpress.XtraSpreadsheet's drawing model: shape properties and their history items.
	public class ModelRulesTests {
		[Fact]
		public void ConnectorCopiesShapeTypeFromPlainShapeProperties() {
			ConnectionShapeProperties connector = new ConnectionShapeProperties((IDocumentModel)null);
			ShapeProperties plain = new ShapeProperties();
			plain.ShapeType = ShapePreset.Rectangle;
			connector.CopyFrom(plain);
			Assert.Equal(ShapePreset.Rectangle, connector.ShapeType);
		}

	}
}
