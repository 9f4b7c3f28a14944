/*
 * Holds four settings for resolving overlapping axis labels: flags permitting hiding, rotating and
 * staggering, and a minimum indent between adjacent labels. Each setter returns early on an
 * unchanged value; otherwise it keeps the old value, assigns the new one and passes the property
 * name, old and new values to OnChanged. ResetCore goes through the setters, so a reset notifies
 * listeners for each property it changes. CopyFrom writes the fields directly, so copying raises
 * no notifications.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Drawing.Design;
using DevExpress.Export.Xl;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet {
	#region SpreadsheetAxisLabelOverlappingOptions
	[ComVisible(true)]
	public class SpreadsheetAxisLabelOverlappingOptions : SpreadsheetNotificationOptions {
		bool allowHide;
		bool allowRotate;
		bool allowStagger;
		/// <summary>
		/// No range check is applied, so zero or negative indents are stored as given.
		/// </summary>
		int minIndent;
        [Description("Gets or sets a value indicating whether to hide axis labels when resolving overlapping labels.")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool AllowHide {
			get { return allowHide; }
			set {
				// Assigning the current value again raises no change notification.
				if(allowHide == value) return;
                bool oldValue = allowHide;
				allowHide = value;
				OnChanged("AllowHide", oldValue, value);
			}
		}
        [Description("Gets or sets a value indicating whether to rotate axis labels when resolving overlapping labels.")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool AllowRotate { 
			get { return allowRotate; }
			set {
                if(allowRotate == value) return;
                bool oldValue = allowRotate;
                allowRotate = value;
                OnChanged("AllowRotate", oldValue, value);
            }
		}
        [Description("Gets or sets a value indicating whether to stagger axis labels when resolving overlapping labels.")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool AllowStagger { 
			get { return allowStagger; }
			set {
                if(allowStagger == value) return;
                bool oldValue = allowStagger;
				allowStagger = value;
				OnChanged("AllowStagger", oldValue, value);
            }
		}
        [Description("Gets or sets the minimum indent between adjacent axis labels when an overlap resolution algorithm is applied to them.")]
		[DefaultValue(5)]
		[NotifyParentProperty(true)]
		public int MinIndent { 
			get { return minIndent; }
			set {
				if(minIndent == value) return;
                int oldValue = minIndent;
                minIndent = value;
                OnChanged("MinIndent", oldValue, value);
            }
		}
		/// <summary>
		/// These values match each property's DefaultValue attribute. A property that already holds
		/// its default raises nothing.
		/// </summary>
		protected internal override void ResetCore() {
			AllowHide = true;
			AllowRotate = true;
			AllowStagger = true;
			MinIndent = 5;
		}
		/// <summary>
		/// A null argument throws on the first property read, before any field changes.
		/// </summary>
		protected internal void CopyFrom(SpreadsheetAxisLabelOverlappingOptions value) {
			allowHide = value.AllowHide;
			allowRotate = value.AllowRotate;
			allowStagger = value.AllowStagger;
			minIndent = value.MinIndent;
		}
	}
	#endregion
}
