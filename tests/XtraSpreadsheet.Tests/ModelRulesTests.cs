using DevExpress.Office;
using DevExpress.Office.Drawing;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using Xunit;

namespace XtraSpreadsheet.Tests {
	// Rules of DevExpress.XtraSpreadsheet's drawing model: shape properties and their history items.
	public class ModelRulesTests {
		// An anchor that records what the history item sets as its resizing behaviour.
		class RecordingAnchorData : AnchorData {
			public AnchorType? LastResizingBehavior;
			public override void SetResizingBehaviorCore(AnchorType value) { LastResizingBehavior = value; }
		}
		class ResizingBehaviourItem : SetAnchorDataResizingBehaviourHistoryItem {
			public ResizingBehaviourItem(AnchorData anchorData, AnchorType newValue) : base(anchorData, newValue) { }
			public void Undo() { UndoCore(); }
		}

		[Fact]
		public void ConnectorCopiesShapeTypeFromPlainShapeProperties() {
			ConnectionShapeProperties connector = new ConnectionShapeProperties((IDocumentModel)null);
			ShapeProperties plain = new ShapeProperties();
			plain.ShapeType = ShapePreset.Rectangle;
			connector.CopyFrom(plain);
			Assert.Equal(ShapePreset.Rectangle, connector.ShapeType);
		}

		[Fact]
		public void UndoOfResizingBehaviourRestoresPreviousResizingBehaviour() {
			RecordingAnchorData anchor = new RecordingAnchorData();
			anchor.AnchorType = AnchorType.TwoCell;
			anchor.ResizingBehavior = AnchorType.OneCell;
			ResizingBehaviourItem item = new ResizingBehaviourItem(anchor, AnchorType.Absolute);
			item.Undo();
			Assert.Equal(AnchorType.OneCell, anchor.LastResizingBehavior);
		}
	}
}
