// Stand-in for DevExpress.Web (outside code that can't be had): editor settings objects (EditPropertiesBase
// and the per-editor kinds) used by grid and tree list columns.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web {
	public class EditPropertiesBase : PropertiesBase {
		EditClientSideEvents clientSideEvents;
		public EditPropertiesBase() { }
		public EditPropertiesBase(IPropertiesOwner owner) : base(owner) { }
		public string DisplayFormatString { get { return GetStringProperty("DisplayFormatString", ""); } set { SetStringProperty("DisplayFormatString", "", value); } }
		public string NullDisplayText { get { return GetStringProperty("NullDisplayText", ""); } set { SetStringProperty("NullDisplayText", "", value); } }
		public bool EncodeHtml { get { return GetBoolProperty("EncodeHtml", true); } set { SetBoolProperty("EncodeHtml", true, value); } }
		public EditClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = CreateClientSideEvents()); } }
		protected virtual EditClientSideEvents CreateClientSideEvents() { return new EditClientSideEvents(); }
		public ValidationSettings ValidationSettings { get { return validationSettings ?? (validationSettings = new ValidationSettings()); } }
		ValidationSettings validationSettings;
		public Unit Width { get; set; }
		public Unit Height { get; set; }
		public AppearanceStyle Style { get { return style ?? (style = new AppearanceStyle()); } }
		AppearanceStyle style;
		public virtual string GetDisplayText(object value) {
			if(value == null || value == DBNull.Value) return NullDisplayText;
			if(!string.IsNullOrEmpty(DisplayFormatString)) {
				if(DisplayFormatString.Contains("{")) return string.Format(DisplayFormatString, value);
				var f = value as IFormattable;
				if(f != null) return f.ToString(DisplayFormatString, null);
			}
			return value.ToString();
		}
	}
	public class TextEditProperties : EditPropertiesBase {
		public TextEditProperties() { }
		public TextEditProperties(IPropertiesOwner owner) : base(owner) { }
		public int MaxLength { get; set; }
		public MaskSettings MaskSettings { get { return mask ?? (mask = new MaskSettings()); } }
		MaskSettings mask;
	}
	public class TextBoxProperties : TextEditProperties {
		public TextBoxProperties() { }
		public TextBoxProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class MemoProperties : TextEditProperties {
		public MemoProperties() { }
		public MemoProperties(IPropertiesOwner owner) : base(owner) { }
		public int Rows { get; set; }
	}
	public class ButtonEditProperties : TextBoxProperties {
		public ButtonEditProperties() { }
		public ButtonEditProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class DropDownEditProperties : ButtonEditProperties {
		public DropDownEditProperties() { }
		public DropDownEditProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class SpinEditProperties : ButtonEditProperties {
		public SpinEditProperties() { }
		public SpinEditProperties(IPropertiesOwner owner) : base(owner) { }
		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		public SpinEditNumberType NumberType { get; set; }
	}
	public class DateEditProperties : DropDownEditProperties {
		public DateEditProperties() { }
		public DateEditProperties(IPropertiesOwner owner) : base(owner) { }
		public string EditFormatString { get; set; }
		public EditFormat EditFormat { get; set; }
	}
	public class CheckBoxProperties : EditPropertiesBase {
		public CheckBoxProperties() { }
		public CheckBoxProperties(IPropertiesOwner owner) : base(owner) { }
		public bool UseDisplayImages { get; set; }
		public object ValueChecked { get; set; }
		public object ValueUnchecked { get; set; }
		public Type ValueType { get; set; }
	}
	public class HyperLinkProperties : EditPropertiesBase {
		public HyperLinkProperties() { }
		public HyperLinkProperties(IPropertiesOwner owner) : base(owner) { }
		public string NavigateUrlFormatString { get; set; }
		public string TextField { get; set; }
		public string Target { get; set; }
	}
	public class ImageEditPropertiesBase : EditPropertiesBase {
		public ImageEditPropertiesBase() { }
		public ImageEditPropertiesBase(IPropertiesOwner owner) : base(owner) { }
	}
	public class ImageEditProperties : ImageEditPropertiesBase {
		public ImageEditProperties() { }
		public ImageEditProperties(IPropertiesOwner owner) : base(owner) { }
		public string ImageUrlFormatString { get; set; }
	}
	public class BinaryImageEditProperties : ImageEditPropertiesBase {
		public BinaryImageEditProperties() { }
		public BinaryImageEditProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class ProgressBarProperties : EditPropertiesBase {
		public ProgressBarProperties() { }
		public ProgressBarProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class ColorEditProperties : DropDownEditProperties {
		public ColorEditProperties() { }
		public ColorEditProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class TokenBoxProperties : ComboBoxProperties {
		public TokenBoxProperties() { }
		public TokenBoxProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public class ListBoxProperties : EditPropertiesBase {
		public ListBoxProperties() { }
		public ListBoxProperties(IPropertiesOwner owner) : base(owner) { }
	}
	public static class EditRegistrationInfo {
		public static EditPropertiesBase CreatePropertiesByDataType(Type type) {
			type = type == null ? typeof(string) : Nullable.GetUnderlyingType(type) ?? type;
			if(type == typeof(DateTime)) return new DateEditProperties();
			if(type == typeof(bool)) return new CheckBoxProperties();
			return new TextBoxProperties();
		}
	}
}
