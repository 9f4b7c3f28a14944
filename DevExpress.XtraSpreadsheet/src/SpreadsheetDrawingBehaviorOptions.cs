#region Using Directives

using System.ComponentModel;

using System.Runtime.InteropServices;

using DevExpress.Utils.Controls;
using DevExpress.Utils;


#endregion

namespace DevExpress.XtraSpreadsheet {
	#region SpreadsheetDrawingBehaviorOptions

	/// <summary>
	/// Permissions for moving, resizing, reordering and rotating drawing objects such as pictures
	/// and charts. Each pairs a capability with a read-only *Allowed flag.
	/// </summary>
	[ComVisible(true)]
	public class SpreadsheetDrawingBehaviorOptions : SpreadsheetNotificationOptions {
		#region Fields

		DocumentCapability allowMove;
		DocumentCapability allowResize;
		DocumentCapability allowChangeZOrder;
		DocumentCapability allowRotate;

		#endregion


		#region Properties

		/// <summary>
		/// Gets or sets the document’s capability to change the position of the drawings objects (such as pictures or charts).
		/// </summary>
		[
		Description("Gets or sets the document’s capability to change the position of the drawings objects (such as pictures or charts)."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public DocumentCapability Move {
			get { return allowMove; }
			set {
				// Equal values return early, so OnChanged fires only on a real change. The old
				// value is read before the field is overwritten.
				if (Move == value)
					return;
				DocumentCapability oldValue = Move;
				this.allowMove = value;
				OnChanged("Move", oldValue, value);
			}
		}
		/// <summary>
		/// Hidden from the property grid and not serialized; it follows Move through IsAllowed.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool MoveAllowed { get { return IsAllowed(Move); } }

		/// <summary>
		/// Gets or sets the document’s capability to alter the size of the drawing objects (such as pictures or charts).
		/// </summary>
		[
		Description("Gets or sets the document’s capability to alter the size of the drawing objects (such as pictures or charts)."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public DocumentCapability Resize {
			get { return allowResize; }
			set {
				if (Resize == value)
					return;
				DocumentCapability oldValue = Resize;
				this.allowResize = value;
				OnChanged("Resize", oldValue, value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ResizeAllowed { get { return IsAllowed(Resize); } }

		/// <summary>
		/// Gets or sets the document’s capability to change the order of the drawing objects (such as pictures or charts).
		/// </summary>
		[
		Description("Gets or sets the document’s capability to change the order of the drawing objects (such as pictures or charts)."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public DocumentCapability ChangeZOrder {
			get { return allowChangeZOrder; }
			set {
				if (ChangeZOrder == value)
					return;
				DocumentCapability oldValue = ChangeZOrder;
				this.allowChangeZOrder = value;
				OnChanged("ChangeZOrder", oldValue, value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ChangeZOrderAllowed { get { return IsAllowed(ChangeZOrder); } }

		/// <summary>
		/// Gets or sets the document’s capability to rotate the drawing objects (such as pictures or charts).
		/// </summary>
		[
		Description("Gets or sets the document’s capability to rotate the drawing objects (such as pictures or charts)."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public DocumentCapability Rotate {
			get { return allowRotate; }
			set {
				if (Rotate == value)
					return;
				DocumentCapability oldValue = Rotate;
				this.allowRotate = value;
				OnChanged("Rotate", oldValue, value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool RotateAllowed { get { return IsAllowed(Rotate); } }

		#endregion

		/// <summary>
		/// Uses the setters, so every option that differs from Default raises a change
		/// notification.
		/// </summary>
		protected internal override void ResetCore() {
			Move = DocumentCapability.Default;
			Resize = DocumentCapability.Default;
			ChangeZOrder = DocumentCapability.Default;
			Rotate = DocumentCapability.Default;
		}

		/// <summary>
		/// Assigns fields directly, so unlike Assign it raises no notifications. A null value
		/// throws.
		/// </summary>
		protected internal void CopyFrom(SpreadsheetDrawingBehaviorOptions value) {
			allowMove = value.Move;
			allowResize = value.Resize;
			allowChangeZOrder = value.ChangeZOrder;
			allowRotate = value.Rotate;
		}

		/// <summary>
		/// The base part is copied first. An options object of another type stops there and leaves
		/// the four capabilities untouched.
		/// </summary>
		public override void Assign(BaseOptions options) {
			base.Assign(options);
			SpreadsheetDrawingBehaviorOptions value = options as SpreadsheetDrawingBehaviorOptions;
			if (value == null)
				return;
			Move = value.Move;
			Resize = value.Resize;
			ChangeZOrder = value.ChangeZOrder;
			Rotate = value.Rotate;
		}
	}

	#endregion
}
