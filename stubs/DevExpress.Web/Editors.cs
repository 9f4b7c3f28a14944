// Stand-in for DevExpress.Web (outside code that can't be had): the ASPx editors, rendering plain HTML
// inputs and reading their values back on postback (IPostBackDataHandler).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Utils;

namespace DevExpress.Web {
	public enum AnimationType { Auto, Fade, Slide, None }
	public enum IncrementalFilteringMode { StartsWith, Contains, None }
	public enum ErrorDisplayMode { ImageWithText, ImageWithTooltip, Text, None }
	public enum ImagePosition { Left, Right, Top, Bottom }
	public enum ButtonRenderMode { Button, Link, Outline, Secondary, Danger }
	public enum SpinEditNumberType { Float, Integer }
	public enum ListEditSelectionMode { Single, Multiple, CheckColumn }
	public enum DropDownStyle { DropDownList, DropDown }
	public enum EditorInplaceMode { StandAlone, Inplace, EditForm }
	public enum RepeatDirection { Horizontal, Vertical }

	public class SpriteProperties : PropertiesBase {
		public string CssClass { get { return GetStringProperty("CssClass", ""); } set { SetStringProperty("CssClass", "", value); } }
	}
	public class ImagePropertiesBase : PropertiesBase {
		readonly SpriteProperties sprite = new SpriteProperties();
		public ImagePropertiesBase() { }
		public ImagePropertiesBase(IPropertiesOwner owner) : base(owner) { }
		public ImagePropertiesBase(string url) { Url = url; }
		public string Url { get { return GetStringProperty("Url", ""); } set { SetStringProperty("Url", "", value); } }
		public string UrlDisabled { get { return GetStringProperty("UrlDisabled", ""); } set { SetStringProperty("UrlDisabled", "", value); } }
		public string UrlHottracked { get { return GetStringProperty("UrlHottracked", ""); } set { SetStringProperty("UrlHottracked", "", value); } }
		public string UrlPressed { get { return GetStringProperty("UrlPressed", ""); } set { SetStringProperty("UrlPressed", "", value); } }
		public string UrlSelected { get { return GetStringProperty("UrlSelected", ""); } set { SetStringProperty("UrlSelected", "", value); } }
		public string AlternateText { get { return GetStringProperty("AlternateText", ""); } set { SetStringProperty("AlternateText", "", value); } }
		public string ToolTip { get { return GetStringProperty("ToolTip", ""); } set { SetStringProperty("ToolTip", "", value); } }
		public Unit Width { get { return (Unit)GetObjectProperty("Width", Unit.Empty); } set { SetObjectProperty("Width", Unit.Empty, value); } }
		public Unit Height { get { return (Unit)GetObjectProperty("Height", Unit.Empty); } set { SetObjectProperty("Height", Unit.Empty, value); } }
		public SpriteProperties SpriteProperties { get { return sprite; } }
		public bool IsEmpty { get { return string.IsNullOrEmpty(Url) && string.IsNullOrEmpty(sprite.CssClass); } }
		protected override IStateManager[] GetStateManagedObjects() { return new IStateManager[] { sprite }; }
		public void AssignToControl(WebControl control, bool designMode) {
			var image = control as System.Web.UI.WebControls.Image;
			if(image != null) { image.ImageUrl = Url; image.AlternateText = AlternateText; }
			if(!string.IsNullOrEmpty(ToolTip)) control.ToolTip = ToolTip;
			if(!string.IsNullOrEmpty(sprite.CssClass)) control.CssClass = (control.CssClass + " " + sprite.CssClass).Trim();
			if(!Width.IsEmpty) control.Width = Width;
			if(!Height.IsEmpty) control.Height = Height;
		}
	}
	public class ImageProperties : ImagePropertiesBase {
		public ImageProperties() { }
		public ImageProperties(IPropertiesOwner owner) : base(owner) { }
		public ImageProperties(string url) : base(url) { }
	}
	public class InternalCheckBoxImageProperties : ImageProperties { }
	public class MaskSettings : PropertiesBase {
		/// <summary>
		/// No mask is applied in this stub, so posted text is stored as typed, whereas the
		/// library's editors enforce the mask on input and on validation.
		/// </summary>
		public string Mask { get { return GetStringProperty("Mask", ""); } set { SetStringProperty("Mask", "", value); } }
		public bool IncludeLiterals { get; set; }
		public string PromptChar { get; set; }
	}
	public class ValidationSettings : PropertiesBase {
		/// <summary>
		/// These settings are stored, but nothing here renders the error text or image, unlike the
		/// library, which shows the error beside an invalid editor.
		/// </summary>
		public ErrorDisplayMode ErrorDisplayMode { get { return (ErrorDisplayMode)GetEnumProperty("ErrorDisplayMode", ErrorDisplayMode.ImageWithText); } set { SetEnumProperty("ErrorDisplayMode", ErrorDisplayMode.ImageWithText, value); } }
		public string ValidationGroup { get { return GetStringProperty("ValidationGroup", ""); } set { SetStringProperty("ValidationGroup", "", value); } }
		public string ErrorText { get { return GetStringProperty("ErrorText", ""); } set { SetStringProperty("ErrorText", "", value); } }
		public bool CausesValidation { get; set; }
		public RequiredFieldSettings RequiredField { get { return requiredField ?? (requiredField = new RequiredFieldSettings()); } }
		RequiredFieldSettings requiredField;
	}
	public class RequiredFieldSettings : PropertiesBase {
		public bool IsRequired { get; set; }
		public string ErrorText { get; set; }
	}
	public class EditButton : CollectionItem {
		readonly ImageProperties image = new ImageProperties();
		public ImageProperties Image { get { return image; } }
		public Unit Width { get { return (Unit)GetObjectProperty("Width", Unit.Empty); } set { SetObjectProperty("Width", Unit.Empty, value); } }
		public string Text { get { return GetStringProperty("Text", ""); } set { SetStringProperty("Text", "", value); } }
		public bool Visible { get { return GetBoolProperty("Visible", true); } set { SetBoolProperty("Visible", true, value); } }
	}
	public class DropDownButton : EditButton { }

	/// <summary>The editor base: a value, read-only/validation settings, and the postback of its value.</summary>
	public abstract class ASPxEditBase : ASPxWebControl, IPostBackDataHandler {
		protected ASPxEditBase() { }
		protected ASPxEditBase(HtmlTextWriterTag tag) : base(tag) { }
		public virtual object Value { get { return ViewState["Value"]; } set { ViewState["Value"] = value; } }
		public bool ReadOnly { get { return (bool)(ViewState["ReadOnly"] ?? false); } set { ViewState["ReadOnly"] = value; } }
		public bool AutoPostBack { get { return (bool)(ViewState["AutoPostBack"] ?? false); } set { ViewState["AutoPostBack"] = value; } }
		public bool IsValid { get; set; } = true;
		public string ErrorText { get; set; }
		public string ValidationGroup { get; set; }
		public event EventHandler ValueChanged;
		public event EventHandler<ValidationEventArgs> Validation;
		protected virtual void OnValueChanged(EventArgs e) { if(ValueChanged != null) ValueChanged(this, e); }
		/// <summary>Raises Validation with the current value; IsValid/ErrorText take the handler's verdict.</summary>
		public virtual bool Validate() {
			// Only the Validation handler decides the result here. Unlike the library's editors,
			// the RequiredField and other ValidationSettings rules are never checked, so an empty
			// required value stays valid.
			var e = new ValidationEventArgs(Value, ErrorText);
			if(Validation != null) Validation(this, e);
			IsValid = e.IsValid; ErrorText = e.ErrorText;
			return IsValid;
		}
		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);
			if(Page != null && Enabled && !ReadOnly) Page.RegisterRequiresPostBack(this);
		}
		protected string PostBackScript() {
			return AutoPostBack && Page != null ? Page.ClientScript.GetPostBackEventReference(this, "") : null;
		}
		/// <summary>An editor disabled on the client (its inputs post nothing) posts a marker, until the client enables it.</summary>
		public override void RenderControl(HtmlTextWriter writer) {
			base.RenderControl(writer);
			if(!ClientEnabled && Visible) writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_DXDisabled\" name=\"" + UniqueID + "$DXDisabled\" value=\"1\"/>");
		}
		/// <summary>Turns the posted text into the editor's value; returns whether it changed.</summary>
		protected abstract bool LoadPostValue(string postedValue, NameValueCollection postCollection);
		protected virtual void RaisePostDataChanged() { OnValueChanged(EventArgs.Empty); }
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
			// disabled on the client (its marker posted) and nothing posted: a disabled input posts nothing, the value stays
			if(!Enabled || ReadOnly || postCollection[UniqueID + "$DXDisabled"] != null && postCollection[postDataKey] == null) return false;
			return LoadPostValue(postCollection[postDataKey], postCollection);
		}
		void IPostBackDataHandler.RaisePostDataChangedEvent() { RaisePostDataChanged(); }
		protected static string Format(object value, string format) {
			if(value == null || value == DBNull.Value) return "";
			if(!string.IsNullOrEmpty(format)) {
				var f = value as IFormattable;
				if(format.Contains("{")) return string.Format(format, value);
				if(f != null) return f.ToString(format, CultureInfo.CurrentCulture);
			}
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}
	}
	public abstract class ASPxEdit : ASPxEditBase {
		readonly ValidationSettings validationSettings = new ValidationSettings();
		EditClientSideEvents clientSideEvents;
		protected ASPxEdit() { }
		protected ASPxEdit(HtmlTextWriterTag tag) : base(tag) { }
		public ValidationSettings ValidationSettings { get { return validationSettings; } }
		public EditorStyle FocusedStyle { get { return focusedStyle ?? (focusedStyle = new EditorStyle()); } }
		EditorStyle focusedStyle;
		public EditClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = CreateClientSideEvents()); } }
		protected virtual EditClientSideEvents CreateClientSideEvents() { return new EditClientSideEvents(); }
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		/// <summary>
		/// NullText and Caption are stored but never rendered here; the library shows NullText as a
		/// prompt in an empty editor and Caption as a label.
		/// </summary>
		public string NullText { get; set; }
		public string Caption { get; set; }
	}

	/// <summary>Text editors: the value is the text.</summary>
	public abstract class ASPxTextEdit : ASPxEdit {
		readonly MaskSettings maskSettings = new MaskSettings();
		protected ASPxTextEdit() { }
		protected ASPxTextEdit(HtmlTextWriterTag tag) : base(tag) { }
		public virtual string Text { get { return Convert.ToString(Value, CultureInfo.CurrentCulture) ?? ""; } set { Value = value; } }
		public int MaxLength { get { return (int)(ViewState["MaxLength"] ?? 0); } set { ViewState["MaxLength"] = value; } }
		public MaskSettings MaskSettings { get { return maskSettings; } }
		/// <summary>
		/// Not used when rendering: the input always shows Text, while the library formats the
		/// displayed value with this string.
		/// </summary>
		public string DisplayFormatString { get; set; }
		public HorizontalAlign HorizontalAlign { get; set; }
		public event EventHandler TextChanged;
		protected virtual void OnTextChanged(EventArgs e) { if(TextChanged != null) TextChanged(this, e); }
		protected override void RaisePostDataChanged() { base.RaisePostDataChanged(); OnTextChanged(EventArgs.Empty); }
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			if(postedValue == null) return false;
			string old = Text;
			Text = postedValue;
			return old != Text;
		}
	}
	public class ASPxTextBoxBase : ASPxTextEdit {
		public ASPxTextBoxBase() : base(HtmlTextWriterTag.Input) { }
		public AutoCompleteType AutoCompleteType { get; set; }
		public bool Password { get; set; }
		protected override EditClientSideEvents CreateClientSideEvents() { return new TextBoxClientSideEvents(); }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, Password ? "password" : "text");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			if(MaxLength > 0) writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, MaxLength.ToString());
			if(ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			if(AutoCompleteType == AutoCompleteType.Disabled) writer.AddAttribute("autocomplete", "off");
			string pb = PostBackScript();
			if(pb != null) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, pb);
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) { }
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxTextBox : ASPxTextBoxBase {
	}
	public class ASPxButtonEdit : ASPxTextBox {
		/// <summary>
		/// The buttons are stored, but only the text input is rendered, unlike the library, which
		/// draws each visible button beside the input.
		/// </summary>
		public EditButtonCollection Buttons { get { return buttons ?? (buttons = new EditButtonCollection()); } }
		EditButtonCollection buttons;
	}
	public class EditButtonCollection : Collection<EditButton> { }
	public class ASPxMemo : ASPxTextEdit {
		public ASPxMemo() : base(HtmlTextWriterTag.Textarea) { }
		public int Rows { get { return (int)(ViewState["Rows"] ?? 0); } set { ViewState["Rows"] = value; } }
		public int Columns { get { return (int)(ViewState["Columns"] ?? 0); } set { ViewState["Columns"] = value; } }
		protected override EditClientSideEvents CreateClientSideEvents() { return new MemoClientSideEvents(); }
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			if(Rows > 0) writer.AddAttribute(HtmlTextWriterAttribute.Rows, Rows.ToString());
			if(Columns > 0) writer.AddAttribute(HtmlTextWriterAttribute.Cols, Columns.ToString());
			if(ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) { writer.Write(HttpUtility.HtmlEncode(Text)); }
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}

	/// <summary>Drop-down editors share the button look settings.</summary>
	public abstract class ASPxDropDownEditBase : ASPxTextEdit {
		readonly ButtonEditButtonStyle buttonStyle = new ButtonEditButtonStyle();
		readonly DropDownButton dropDownButton = new DropDownButton();
		protected ASPxDropDownEditBase() : base(HtmlTextWriterTag.Input) { }
		protected ASPxDropDownEditBase(HtmlTextWriterTag tag) : base(tag) { }
		public AnimationType AnimationType { get; set; }
		public ButtonEditButtonStyle ButtonStyle { get { return buttonStyle; } }
		public DropDownButton DropDownButton { get { return dropDownButton; } }
		public Unit Spacing { get; set; }
		public bool AllowUserInput { get; set; } = true;
		public bool ShowShadow { get; set; }
		public DropDownStyle DropDownStyle { get; set; }
		public EditButtonCollection Buttons { get { return buttons ?? (buttons = new EditButtonCollection()); } }
		EditButtonCollection buttons;
		protected void RenderTextInput(HtmlTextWriter writer, string type, string value) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, type);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, value);
			if(ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "readonly");
			string pb = PostBackScript();
			if(pb != null) writer.AddAttribute(HtmlTextWriterAttribute.Onchange, pb);
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			RenderTextInput(writer, "text", Text);
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) { }
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxDropDownEdit : ASPxDropDownEditBase {
		/// <summary>
		/// The template is never instantiated or rendered here; in the library it fills the
		/// drop-down window.
		/// </summary>
		public ITemplate DropDownWindowTemplate { get; set; }
		public string KeyValue { get; set; }
	}

	public class CalendarProperties : PropertiesBase {
		readonly AppearanceStyle style = new AppearanceStyle();
		public AppearanceStyle Style { get { return style; } }
		public bool ShowClearButton { get; set; } = true;
		public bool ShowTodayButton { get; set; } = true;
		public FirstDayOfWeek FirstDayOfWeek { get; set; }
	}
	public class TimeEditProperties : EditPropertiesBase {
		public TimeEditProperties() { }
		public TimeEditProperties(IPropertiesOwner owner) : base(owner) { }
		public string EditFormatString { get { return GetStringProperty("EditFormatString", ""); } set { SetStringProperty("EditFormatString", "", value); } }
		public EditFormat EditFormat { get; set; }
	}
	public enum EditFormat { Date, DateTime, Time, Custom }
	public class TimeSectionProperties : PropertiesBase {
		readonly TimeEditProperties timeEdit = new TimeEditProperties();
		public bool Visible { get { return GetBoolProperty("Visible", false); } set { SetBoolProperty("Visible", false, value); } }
		public TimeEditProperties TimeEditProperties { get { return timeEdit; } }
	}
	/// <summary>Date editor: a text input in the edit format; the value is a DateTime (or null).</summary>
	public class ASPxDateEdit : ASPxDropDownEditBase {
		readonly CalendarProperties calendar = new CalendarProperties();
		readonly TimeSectionProperties timeSection = new TimeSectionProperties();
		/// <summary>
		/// No calendar or time section is rendered by this stub, so these settings have no effect
		/// and the date is typed into the plain text input. The library shows them in a drop-down.
		/// </summary>
		public CalendarProperties CalendarProperties { get { return calendar; } }
		public TimeSectionProperties TimeSectionProperties { get { return timeSection; } }
		public string EditFormatString { get { return (string)ViewState["EditFormatString"] ?? ""; } set { ViewState["EditFormatString"] = value; } }
		public EditFormat EditFormat { get; set; }
		/// <summary>
		/// Not enforced here: LoadPostValue keeps any parsed date, while the library keeps the date
		/// between MinDate and MaxDate.
		/// </summary>
		public DateTime MinDate { get; set; }
		public DateTime MaxDate { get; set; }
		public bool UseMaskBehavior { get; set; }
		protected override EditClientSideEvents CreateClientSideEvents() { return new DateEditClientSideEvents(); }
		public DateTime Date {
			get { return Value is DateTime ? (DateTime)Value : DateTime.MinValue; }
			set { Value = value == DateTime.MinValue ? (object)null : value; }
		}
		/// <summary>A DateTime, or null (no date: as Date, DateTime.MinValue is none).</summary>
		public override object Value { get { return ViewState["Value"]; } set { ViewState["Value"] = value is DateTime ? (DateTime)value == DateTime.MinValue ? null : value : value == null || value == DBNull.Value ? null : Convert.ToDateTime(value, CultureInfo.CurrentCulture); } }
		string EffectiveFormat { get { return !string.IsNullOrEmpty(EditFormatString) ? EditFormatString : EditFormat == EditFormat.DateTime ? "g" : "d"; } }
		public override string Text {
			get { return Value is DateTime ? ((DateTime)Value).ToString(EffectiveFormat, CultureInfo.CurrentCulture) : ""; }
			set { DateTime d; Value = DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? (object)d : null; }
		}
		public event EventHandler DateChanged;
		protected override void RaisePostDataChanged() { base.RaisePostDataChanged(); if(DateChanged != null) DateChanged(this, EventArgs.Empty); }
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			if(postedValue == null) return false;
			object old = Value;
			DateTime d;
			if(string.IsNullOrEmpty(postedValue)) Value = null;
			else if(DateTime.TryParseExact(postedValue, EffectiveFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) || DateTime.TryParse(postedValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) Value = d;
			return !Equals(old, Value);
		}
	}
	/// <summary>Time editor: the value is a DateTime whose time part is edited.</summary>
	public class ASPxTimeEdit : ASPxDropDownEditBase {
		public string EditFormatString { get { return (string)ViewState["EditFormatString"] ?? "t"; } set { ViewState["EditFormatString"] = value; } }
		public EditFormat EditFormat { get; set; }
		public DateTime DateTime {
			get { return Value is DateTime ? (DateTime)Value : DateTime.MinValue; }
			set { Value = value; }
		}
		public override string Text {
			get { return Value is DateTime ? ((DateTime)Value).ToString(EditFormatString, CultureInfo.CurrentCulture) : ""; }
			set { DateTime d; Value = DateTime.TryParse(value, CultureInfo.CurrentCulture, DateTimeStyles.None, out d) ? (object)d : null; }
		}
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			if(postedValue == null) return false;
			object old = Value;
			DateTime d;
			if(string.IsNullOrEmpty(postedValue)) Value = null;
			else if(DateTime.TryParse(postedValue, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) Value = d;
			return !Equals(old, Value);
		}
	}
	/// <summary>Number editor: the value is a decimal (or null).</summary>
	public class ASPxSpinEdit : ASPxDropDownEditBase {
		public decimal MinValue { get; set; }
		public decimal MaxValue { get; set; }
		/// <summary>
		/// No spin buttons are rendered, so Increment is never used here, unlike the library, whose
		/// buttons step the value by it. A posted number is affected only by the MinValue/MaxValue
		/// clamp and NumberType, in LoadPostValue.
		/// </summary>
		public decimal Increment { get; set; } = 1;
		public SpinEditNumberType NumberType { get; set; }
		public string DisplayFormatStringSpin { get; set; }
		protected override EditClientSideEvents CreateClientSideEvents() { return new SpinEditClientSideEvents(); }
		public override object Value {
			get { return ViewState["Value"]; }
			set { ViewState["Value"] = value == null || value == DBNull.Value || (value is string && (string)value == "") ? null : (object)Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
		}
		public decimal Number { get { return Value == null ? 0m : (decimal)Value; } set { Value = value; } }
		public override string Text { get { return Value == null ? "" : ((decimal)Value).ToString(CultureInfo.CurrentCulture); } set { Value = value; } }
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			if(postedValue == null) return false;
			object old = Value;
			decimal d;
			if(string.IsNullOrEmpty(postedValue)) Value = null;
			else if(decimal.TryParse(postedValue, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) {
				if(MaxValue > MinValue) d = Math.Max(MinValue, Math.Min(MaxValue, d));
				if(NumberType == SpinEditNumberType.Integer) d = Math.Round(d);
				Value = d;
			}
			return !Equals(old, Value);
		}
	}

	public class ASPxButton : ASPxWebControl, IPostBackEventHandler, IButtonControl {
		readonly ImageProperties image = new ImageProperties();
		readonly ButtonControlStyles styles;
		ButtonClientSideEvents clientSideEvents;
		public ASPxButton() : base(HtmlTextWriterTag.Input) { styles = new ButtonControlStyles(this); }
		public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
		public bool AutoPostBack { get { return (bool)(ViewState["AutoPostBack"] ?? true); } set { ViewState["AutoPostBack"] = value; } }
		public bool UseSubmitBehavior { get { return (bool)(ViewState["UseSubmitBehavior"] ?? true); } set { ViewState["UseSubmitBehavior"] = value; } }
		public bool CausesValidation { get { return (bool)(ViewState["CausesValidation"] ?? true); } set { ViewState["CausesValidation"] = value; } }
		public string CommandName { get { return (string)ViewState["CommandName"] ?? ""; } set { ViewState["CommandName"] = value; } }
		public string CommandArgument { get { return (string)ViewState["CommandArgument"] ?? ""; } set { ViewState["CommandArgument"] = value; } }
		public string ValidationGroup { get { return (string)ViewState["ValidationGroup"] ?? ""; } set { ViewState["ValidationGroup"] = value; } }
		public string PostBackUrl { get { return (string)ViewState["PostBackUrl"] ?? ""; } set { ViewState["PostBackUrl"] = value; } }
		/// <summary>
		/// Stored only: this stub never renders or posts Checked or GroupName, whereas in the
		/// library a button with a GroupName toggles its checked state.
		/// </summary>
		public bool Checked { get; set; }
		public string GroupName { get; set; }
		/// <summary>
		/// The image and ImagePosition are not rendered here; the button is a plain input showing
		/// Text, unlike the library, which draws the image with the text.
		/// </summary>
		public ImageProperties Image { get { return image; } }
		public ImagePosition ImagePosition { get; set; }
		public string ImageUrl { get { return image.Url; } set { image.Url = value; } }
		public ButtonRenderMode RenderMode { get; set; }
		public AppearanceStyle HoverStyle { get { return hover ?? (hover = new AppearanceStyle()); } }
		AppearanceStyle hover;
		public AppearanceStyle PressedStyle { get { return pressed ?? (pressed = new AppearanceStyle()); } }
		AppearanceStyle pressed;
		public ButtonControlStyles Styles { get { return styles; } }
		public ButtonClientSideEvents ClientSideEvents { get { return clientSideEvents ?? (clientSideEvents = new ButtonClientSideEvents()); } }
		protected override ClientSideEvents GetClientSideEvents() { return clientSideEvents; }
		public event EventHandler Click;
		public event CommandEventHandler Command;
		protected virtual void OnClick(EventArgs e) { if(Click != null) Click(this, e); }
		protected virtual void OnCommand(CommandEventArgs e) { if(Command != null) Command(this, e); RaiseBubbleEvent(this, e); }
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			if(CausesValidation && Page != null) Page.Validate(ValidationGroup);
			OnClick(EventArgs.Empty);
			OnCommand(new CommandEventArgs(CommandName, CommandArgument));
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, AutoPostBack && UseSubmitBehavior ? "submit" : "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			if(AutoPostBack && !UseSubmitBehavior && Page != null) writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Page.ClientScript.GetPostBackEventReference(this, ""));
			if(!string.IsNullOrEmpty(PostBackUrl)) writer.AddAttribute("formaction", ResolveClientUrl(PostBackUrl));
			base.AddAttributesToRender(writer);
		}
		protected override void RenderContents(HtmlTextWriter writer) { }
		/// <summary>The input, then any child controls (e.g. a confirmation popup) after it.</summary>
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderChildren(writer); RenderClientObject(writer); }
	}

	/// <summary>Check box: an input type=checkbox; Value follows Checked.</summary>
	public class ASPxCheckBox : ASPxEdit {
		readonly AppearanceStyle checkBoxStyle = new AppearanceStyle();
		readonly InternalCheckBoxImageProperties checkedImage = new InternalCheckBoxImageProperties(), uncheckedImage = new InternalCheckBoxImageProperties();
		public ASPxCheckBox() : base(HtmlTextWriterTag.Span) { }
		public bool Checked { get { return (bool)(ViewState["Checked"] ?? false); } set { ViewState["Checked"] = value; } }
		// a value other than the checked value (true) leaves the box unchecked, e.g. a key the menu editors keep in it
		public override object Value { get { return Checked; } set { bool b; Checked = value is bool ? (bool)value : value != null && value != DBNull.Value && (value is string ? bool.TryParse((string)value, out b) && b : Convert.ToBoolean(value, CultureInfo.InvariantCulture)); } }
		public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
		/// <summary>
		/// Only two states exist here: setting Indeterminate leaves the box unchecked and
		/// AllowGrayed is never read, unlike the library, where AllowGrayed enables a third, grayed
		/// state.
		/// </summary>
		public CheckState CheckState { get { return Checked ? CheckState.Checked : CheckState.Unchecked; } set { Checked = value == CheckState.Checked; } }
		public bool AllowGrayed { get; set; }
		public AppearanceStyle CheckBoxStyle { get { return checkBoxStyle; } }
		public InternalCheckBoxImageProperties CheckedImage { get { return checkedImage; } }
		public InternalCheckBoxImageProperties UncheckedImage { get { return uncheckedImage; } }
		protected override EditClientSideEvents CreateClientSideEvents() { return new CheckBoxClientSideEvents(); }
		public event EventHandler CheckedChanged;
		protected virtual string InputType { get { return "checkbox"; } }
		protected virtual string InputName { get { return UniqueID; } }
		protected virtual string InputValue { get { return "on"; } }
		protected override void RaisePostDataChanged() { base.RaisePostDataChanged(); if(CheckedChanged != null) CheckedChanged(this, EventArgs.Empty); }
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			bool now = postedValue != null && (InputType == "checkbox" || postedValue == InputValue);
			bool old = Checked;
			Checked = now;
			return old != now;
		}
		protected override void RenderContents(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, InputType);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_I");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, InputName);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, InputValue);
			if(Checked) writer.AddAttribute(HtmlTextWriterAttribute.Checked, "checked");
			if(!Enabled || !ClientEnabled || ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
			string pb = PostBackScript();
			if(pb != null) writer.AddAttribute(HtmlTextWriterAttribute.Onclick, pb);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			if(!string.IsNullOrEmpty(Text)) {
				writer.AddAttribute(HtmlTextWriterAttribute.For, ClientID + "_I");
				writer.RenderBeginTag(HtmlTextWriterTag.Label);
				writer.Write(EncodeHtml ? HttpUtility.HtmlEncode(Text) : Text);
				writer.RenderEndTag();
			}
		}
		protected override void Render(HtmlTextWriter writer) { base.Render(writer); RenderClientObject(writer); }
	}
	public class ASPxRadioButton : ASPxCheckBox {
		public string GroupName { get { return (string)ViewState["GroupName"] ?? ""; } set { ViewState["GroupName"] = value; } }
		protected override string InputType { get { return "radio"; } }
		protected override string InputName {
			get {
				if(string.IsNullOrEmpty(GroupName)) return UniqueID;
				string prefix = NamingContainer != null && NamingContainer.UniqueID != null && !(NamingContainer is Page) ? NamingContainer.UniqueID + IdSeparator : "";
				return prefix + GroupName;
			}
		}
		protected override string InputValue { get { return ID ?? UniqueID; } }
		protected override void OnPreRender(EventArgs e) { base.OnPreRender(e); }
		protected override bool LoadPostValue(string postedValue, NameValueCollection postCollection) {
			return base.LoadPostValue(postCollection[InputName], postCollection);
		}
	}
	public enum CheckState { Checked, Unchecked, Indeterminate }
	public class ValidationEventArgs : EventArgs {
		public ValidationEventArgs(object value, string errorText) { Value = value; ErrorText = errorText; IsValid = true; }
		public object Value { get; set; }
		public string ErrorText { get; set; }
		public bool IsValid { get; set; }
	}
}
