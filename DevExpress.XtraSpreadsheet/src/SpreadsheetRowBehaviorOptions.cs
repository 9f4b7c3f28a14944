/*
 * Holds six row-editing permissions: insert, delete, resize, auto-fit, hide and unhide. Each is a
 * virtual DocumentCapability property paired with a hidden bool companion computed by the base
 * IsAllowed. A setter changes its field and calls OnChanged with the old and new values only when
 * they differ. ResetCore and Assign route every value through the setters and so notify listeners,
 * whereas CopyFrom overwrites the fields silently.
 */
#region Using Directives

using System.ComponentModel;

using System.Runtime.InteropServices;

using DevExpress.Utils.Controls;
using DevExpress.Utils;


#endregion

namespace DevExpress.XtraSpreadsheet {
	#region SpreadsheetRowBehaviorOptions

	[ComVisible(true)]
	public class SpreadsheetRowBehaviorOptions : SpreadsheetNotificationOptions {
		#region Fields

		/// <summary>
		/// These fields start at the enum's default value until ResetCore, Assign or CopyFrom sets
		/// them; only CopyFrom writes them without a change notification.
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
		/// Gets or sets the document’s capability to insert new rows.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to insert new rows."),
		DefaultValue(DocumentCapability.Default),
		NotifyParentProperty(true)
		]
		public virtual DocumentCapability Insert {
			get { return insert; }
			set {
				// Equality is checked through the virtual getter; setting the same value twice in
				// a row raises OnChanged only once.
				if (Insert == value)
					return;
				// Read before the assignment so the notification carries the value being replaced,
				// not the new one.
				DocumentCapability oldValue = Insert;
				this.insert = value;
				OnChanged("Insert", oldValue, value);
			}
		}
		/// <summary>
		/// Not shown in the property grid and not serialized by the designer, since it is derived
		/// from Insert and has no setter; IsAllowed in the base class makes the decision.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InsertAllowed { get { return IsAllowed(Insert); } }

		/// <summary>
		/// Gets or sets the document’s capability to delete rows.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to delete rows."),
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
		/// Gets or sets the document’s capability to change row heights.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to change row heights."),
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
		/// Gets or sets the document’s capability to adjust row height to accommodate cell content.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to adjust row height to accommodate cell content."),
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
		/// Gets or sets the document’s capability to hide rows.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to hide rows."),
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
		/// Gets or sets the document’s capability to unhide rows.
		/// </summary>
		[
		Description("Gets or sets the document’s capability to unhide rows."),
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
			// Going through the setters means a reset on options that are already all Default
			// raises no notifications at all.
			Insert = DocumentCapability.Default;
			Delete = DocumentCapability.Default;
			Resize = DocumentCapability.Default;
			AutoFit = DocumentCapability.Default;
			Hide = DocumentCapability.Default;
			Unhide = DocumentCapability.Default;
		}

		protected internal void CopyFrom(SpreadsheetRowBehaviorOptions value) {
			// Direct field writes bypass OnChanged, so this suits copying state without notifying
			// listeners; a null value throws on the first getter call.
			insert = value.Insert;
			delete = value.Delete;
			resize = value.Resize;
			autoFit = value.AutoFit;
			hide = value.Hide;
			unhide = value.Unhide;
		}

		public override void Assign(BaseOptions options) {
			// Base-level settings are always assigned first; when options is not a
			// SpreadsheetRowBehaviorOptions, the row-specific values are left unchanged.
			base.Assign(options);
			SpreadsheetRowBehaviorOptions value = options as SpreadsheetRowBehaviorOptions;
			if (value == null)
				return;
			// Each setter compares with the current value, so only properties that differ from the
			// source raise OnChanged.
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
