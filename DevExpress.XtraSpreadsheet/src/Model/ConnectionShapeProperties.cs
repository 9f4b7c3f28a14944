/*
 * Stores a connector shape's preset type and its adjustment guides, on top of the shared shape
 * properties. Setting ShapeType from outside records and executes a history item. SetShapeTypeCore
 * and SetupConnectionShapeAdjustList write the state directly, then raise the property-change
 * notification and invalidate the parent.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model.History;
using System.Collections.Generic;

namespace DevExpress.XtraSpreadsheet.Model {
	public class ConnectionShapeProperties : ShapeProperties {
		ShapePreset shapeType;
		public ConnectionShapeProperties(IDocumentModel documentModel)
			: base(documentModel) {
		}
		public ConnectionShapeProperties(IDocumentModel documentModel, Transform2D transform2D)
			: base(documentModel, transform2D) {
		}
		public override ShapePreset ShapeType {
			get { return shapeType; }
			set {
				// Assigning the current value returns early, so no history entry is recorded for a
				// change that does nothing.
				if (shapeType == value)
					return;
				ConnectionShapeTypeHistoryItem historyItem = new ConnectionShapeTypeHistoryItem(this, value);
				DocumentModel.History.Add(historyItem);
				historyItem.Execute();
			}
		}
		protected internal void SetShapeTypeCore(ShapePreset value) {
			this.shapeType = value;
			Notifier.OnPropertyChanged(ShapeProperties.ShapeTypePropertyKey);
			InvalidateParent();
		}
		/// <summary>
		/// Replaces every guide with one per value, named from 1. For example, [50000, 25000] gives
		/// "adj1" = "val 50000" and "adj2" = "val 25000". An empty list leaves no guides.
		/// </summary>
		protected internal void SetupConnectionShapeAdjustList(List<int> adjustValues) {
			PresetAdjustList.ClearCore();
			for (int i = 0; i < adjustValues.Count; i++) {
				int value = adjustValues[i];
				PresetAdjustList.AddCore(new ModelShapeGuide("adj" + (i + 1).ToString(), "val " + value.ToString()));
			}
			Notifier.OnPropertyChanged(ShapeProperties.PresetAdjustListPropertyKey);
			InvalidateParent();
		}
		public override void CopyFrom(ShapeProperties value) {
			base.CopyFrom(value);
			// The field is assigned directly, so copying adds no history item and raises no
			// notification.
			this.shapeType = value.ShapeType; 
		}
	}
}
