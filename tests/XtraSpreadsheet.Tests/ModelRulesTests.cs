/*
 * Tests behaviour of the spreadsheet's drawing model and data binding through subclasses that
 * expose or record protected members. One test copies a shape type across property classes, and
 * one checks that undoing a resizing behaviour change passes the old value on. The last invokes
 * the receiver's private write-back method through reflection against a record whose setter always
 * throws.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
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
			/// <summary>
			/// Records the value instead of applying it, so the test sees exactly what undo passes
			/// in.
			/// </summary>
			public override void SetResizingBehaviorCore(AnchorType value) { LastResizingBehavior = value; }
		}
		class ResizingBehaviourItem : SetAnchorDataResizingBehaviourHistoryItem {
			public ResizingBehaviourItem(AnchorData anchorData, AnchorType newValue) : base(anchorData, newValue) { }
			/// <summary>
			/// Exposes the protected UndoCore.
			/// </summary>
			public void Undo() { UndoCore(); }
		}

		[Fact]
		public void ConnectorCopiesShapeTypeFromPlainShapeProperties() {
			ConnectionShapeProperties connector = new ConnectionShapeProperties((IDocumentModel)null);
			ShapeProperties plain = new ShapeProperties();
			plain.ShapeType = ShapePreset.Rectangle;
			// The connector is copied from plain ShapeProperties rather than from another
			// connector, and its shape type must still change to Rectangle.
			connector.CopyFrom(plain);
			Assert.Equal(ShapePreset.Rectangle, connector.ShapeType);
		}

		[Fact]
		public void UndoOfResizingBehaviourRestoresPreviousResizingBehaviour() {
			RecordingAnchorData anchor = new RecordingAnchorData();
			anchor.AnchorType = AnchorType.TwoCell;
			anchor.ResizingBehavior = AnchorType.OneCell;
			ResizingBehaviourItem item = new ResizingBehaviourItem(anchor, AnchorType.Absolute);
			// Undo must pass the previous resizing behaviour, OneCell, and not the new value
			// Absolute or the anchor type TwoCell.
			item.Undo();
			Assert.Equal(AnchorType.OneCell, anchor.LastResizingBehavior);
		}
	}

	// Writing an edited cell back to a bound record that is an IEditableObject.
	public class DataSourceWriteBackTests {
		public class Record : IEditableObject {
			public bool Cancelled, Ended;
			/// <summary>
			/// The getter always returns 1 and the setter always throws, so any write-back fails.
			/// </summary>
			public int Age { get { return 1; } set { throw new ArgumentOutOfRangeException("value"); } }
			public void BeginEdit() { }
			public void CancelEdit() { Cancelled = true; }
			public void EndEdit() { Ended = true; }
		}

		[Fact]
		public void FailedWriteToEditableRecordIsCancelledAndRethrown() {
			// The receiver is created without running its constructor; only the private write
			// method is used.
			object receiver = FormatterServices.GetUninitializedObject(typeof(BoundedRangeReceiver));
			MethodInfo write = typeof(BoundedRangeReceiver).GetMethod("ChangeDataSourceItemValue", BindingFlags.Instance | BindingFlags.NonPublic);
			Record record = new Record();
			// Reflection wraps the method's exception in TargetInvocationException.
			Exception thrown = Assert.Throws<TargetInvocationException>(() => write.Invoke(receiver, new object[] { record, -5, TypeDescriptor.GetProperties(record)["Age"] }));
			// GetBaseException gives back the setter's ArgumentOutOfRangeException; CancelEdit
			// must have run and EndEdit must not.
			Assert.IsType<ArgumentOutOfRangeException>(thrown.GetBaseException());
			Assert.True(record.Cancelled);
			Assert.False(record.Ended);
		}
	}
}
