/*
 * Holds six column-editing permissions: insert, delete, resize, auto-fit, hide and unhide. Each is
 * a virtual DocumentCapability property paired with a read-only bool whose answer comes from the
 * base class's IsAllowed. Each setter stores the new value and calls OnChanged only when the value
 * really differs, so listeners get one notification per actual change. ResetCore and Assign go
 * through these setters and therefore notify, while CopyFrom writes the fields directly and raises
 * nothing.
 */
#region Using Directives

using System.ComponentModel;

using System.Runtime.InteropServices;

using DevExpress.Utils.Controls;
using DevExpress.Utils;


#endregion

namespace DevExpress.XtraSpreadsheet {
	#region SpreadsheetColumnBehaviorOptions

	[ComVisible(true)]
	public class SpreadsheetColumnBehaviorOptions : SpreadsheetNotificationOptions {
		#region Fields

		/// <summary>
		/// Backing fields are written by the property setters and by CopyFrom; CopyFrom is the only
		/// path that changes them without calling OnChanged.
		/// </summary>
		DocumentCapability insert;
		DocumentCapability delete;
		DocumentCapability resize;
		DocumentCapability autoFit;
		DocumentCapability hide;
		DocumentCapability unhide;

		#endregion


		#region Properties

		/// <summary>
		/// Gets or sets the document’s capability to insert new columns.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to insert new columns."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public virtual DocumentCapability Insert {
			get { return insert; }
			set {
				// The comparison reads through the virtual getter, so an override of Insert
				// decides whether a set counts as a change; assigning the current value again
				// returns with no notification.
				if (Insert == value)
					return;
				// The old value is captured before the field is overwritten so that OnChanged can
				// receive both the previous and the new capability.
				DocumentCapability oldValue = Insert;
				this.insert = value;
				OnChanged("Insert", oldValue, value);
			}
		}
		/// <summary>
		/// Derived and read-only, so it is hidden from the property grid and from designer
		/// serialization; the yes/no answer comes entirely from IsAllowed in the base class.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InsertAllowed { get { return IsAllowed(Insert); } }

		/// <summary>
		/// Gets or sets the document’s capability to delete columns.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to delete columns."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public virtual DocumentCapability Delete {
			get { return delete; }
			set {
				if (Delete == value)
					return;
				DocumentCapability oldValue = Delete;
				this.delete = value;
				OnChanged("Delete", oldValue, value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DeleteAllowed { get { return IsAllowed(Delete); } }

		/// <summary>
		/// Gets or sets the document’s capability to change column widths.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to change column widths."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public virtual DocumentCapability Resize {
			get { return resize; }
			set {
				if (Resize == value)
					return;
				DocumentCapability oldValue = Resize;
				this.resize = value;
				OnChanged("Resize", oldValue, value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ResizeAllowed { get { return IsAllowed(Resize); } }

		/// <summary>
		/// Gets or sets the document’s capability to adjust the column width to accommodate cell content.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to adjust the column width to accommodate cell content."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public virtual DocumentCapability AutoFit {
			get { return autoFit; }
			set {
				if (AutoFit == value)
					return;
				DocumentCapability oldValue = AutoFit;
				this.autoFit = value;
				OnChanged("AutoFit", oldValue, value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoFitAllowed { get { return IsAllowed(AutoFit); } }

		/// <summary>
		/// Gets or sets the document’s capability to hide columns.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to hide columns."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public virtual DocumentCapability Hide {
			get { return hide; }
			set {
				if (Hide == value)
					return;
				DocumentCapability oldValue = Hide;
				this.hide = value;
				OnChanged("Hide", oldValue, value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HideAllowed { get { return IsAllowed(Hide); } }

		/// <summary>
		/// Gets or sets the document’s capability to unhide columns.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to unhide columns."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public virtual DocumentCapability Unhide {
			get { return unhide; }
			set {
				if (Unhide == value)
					return;
				DocumentCapability oldValue = Unhide;
				this.unhide = value;
				OnChanged("Unhide", oldValue, value);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UnhideAllowed { get { return IsAllowed(Unhide); } }

		#endregion

		protected internal override void ResetCore() {
			// Each reset goes through a setter, so only properties not already at Default raise
			// OnChanged, one call per property that actually changes.
			Insert = DocumentCapability.Default;
			Delete = DocumentCapability.Default;
			Resize = DocumentCapability.Default;
			AutoFit = DocumentCapability.Default;
			Hide = DocumentCapability.Default;
			Unhide = DocumentCapability.Default;
		}

		protected internal void CopyFrom(SpreadsheetColumnBehaviorOptions value) {
			// Assigns fields directly, skipping both the equality check and OnChanged, so copied
			// values produce no change notification; value must not be null, since its getters are
			// read unguarded.
			insert = value.Insert;
			delete = value.Delete;
			resize = value.Resize;
			autoFit = value.AutoFit;
			hide = value.Hide;
			unhide = value.Unhide;
		}

		public override void Assign(BaseOptions options) {
			// The base part is assigned first; if options is another BaseOptions type, only that
			// base part is copied and the method returns.
			base.Assign(options);
			SpreadsheetColumnBehaviorOptions value = options as SpreadsheetColumnBehaviorOptions;
			if (value == null)
				return;
			// Copying through the setters raises OnChanged for each property whose value differs
			// from the source, unlike CopyFrom.
			Insert = value.Insert;
			Delete = value.Delete;
			Resize = value.Resize;
			AutoFit = value.AutoFit;
			Hide = value.Hide;
			Unhide = value.Unhide;
		}
	}

	#endregion
}
