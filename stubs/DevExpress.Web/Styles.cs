// Stand-in for DevExpress.Web (outside code that can't be had): appearance styles over System.Web's Style.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web {
	public class Paddings : PropertiesBase {
		public Unit Padding { get { return (Unit)GetObjectProperty("Padding", Unit.Empty); } set { SetObjectProperty("Padding", Unit.Empty, value); } }
		public Unit PaddingLeft { get { return (Unit)GetObjectProperty("PaddingLeft", Unit.Empty); } set { SetObjectProperty("PaddingLeft", Unit.Empty, value); } }
		public Unit PaddingRight { get { return (Unit)GetObjectProperty("PaddingRight", Unit.Empty); } set { SetObjectProperty("PaddingRight", Unit.Empty, value); } }
		public Unit PaddingTop { get { return (Unit)GetObjectProperty("PaddingTop", Unit.Empty); } set { SetObjectProperty("PaddingTop", Unit.Empty, value); } }
		public Unit PaddingBottom { get { return (Unit)GetObjectProperty("PaddingBottom", Unit.Empty); } set { SetObjectProperty("PaddingBottom", Unit.Empty, value); } }
		internal void AddTo(CssStyleCollection css) {
			if(!Padding.IsEmpty) css.Add("padding", Padding.ToString());
			if(!PaddingLeft.IsEmpty) css.Add("padding-left", PaddingLeft.ToString());
			if(!PaddingRight.IsEmpty) css.Add("padding-right", PaddingRight.ToString());
			if(!PaddingTop.IsEmpty) css.Add("padding-top", PaddingTop.ToString());
			if(!PaddingBottom.IsEmpty) css.Add("padding-bottom", PaddingBottom.ToString());
		}
	}
	public class BorderProxy : PropertiesBase {
		public Color BorderColor { get { return (Color)GetObjectProperty("BorderColor", Color.Empty); } set { SetObjectProperty("BorderColor", Color.Empty, value); } }
		public Unit BorderWidth { get { return (Unit)GetObjectProperty("BorderWidth", Unit.Empty); } set { SetObjectProperty("BorderWidth", Unit.Empty, value); } }
		public BorderStyle BorderStyle { get { return (BorderStyle)GetEnumProperty("BorderStyle", BorderStyle.NotSet); } set { SetEnumProperty("BorderStyle", BorderStyle.NotSet, value); } }
		internal void AddTo(CssStyleCollection css, string side) {
			string prefix = side == null ? "border" : "border-" + side;
			if(!BorderWidth.IsEmpty) css.Add(prefix + "-width", BorderWidth.ToString());
			if(BorderStyle != BorderStyle.NotSet) css.Add(prefix + "-style", BorderStyle.ToString().ToLowerInvariant());
			if(!BorderColor.IsEmpty) css.Add(prefix + "-color", ColorTranslator.ToHtml(BorderColor));
		}
	}
	public class BackgroundImage : PropertiesBase {
		public string ImageUrl { get { return GetStringProperty("ImageUrl", ""); } set { SetStringProperty("ImageUrl", "", value); } }
		public string Repeat { get { return GetStringProperty("Repeat", ""); } set { SetStringProperty("Repeat", "", value); } }
	}

	/// <summary>A Style with the extra settings DevExpress styles carry (paddings, side borders, spacing, alignment).</summary>
	public class AppearanceStyleBase : Style {
		readonly Paddings paddings = new Paddings();
		readonly BorderProxy border = new BorderProxy(), borderBottom = new BorderProxy(), borderTop = new BorderProxy(), borderLeft = new BorderProxy(), borderRight = new BorderProxy();
		readonly BackgroundImage backgroundImage = new BackgroundImage();
		public AppearanceStyleBase() { }
		public Paddings Paddings { get { return paddings; } }
		public BorderProxy Border { get { return border; } }
		public BorderProxy BorderBottom { get { return borderBottom; } }
		public BorderProxy BorderTop { get { return borderTop; } }
		public BorderProxy BorderLeft { get { return borderLeft; } }
		public BorderProxy BorderRight { get { return borderRight; } }
		public BackgroundImage BackgroundImage { get { return backgroundImage; } }
		public HorizontalAlign HorizontalAlign { get { return (HorizontalAlign)(ViewState["HorizontalAlign"] ?? HorizontalAlign.NotSet); } set { ViewState["HorizontalAlign"] = value; } }
		public VerticalAlign VerticalAlign { get { return (VerticalAlign)(ViewState["VerticalAlign"] ?? VerticalAlign.NotSet); } set { ViewState["VerticalAlign"] = value; } }
		public DevExpress.Utils.DefaultBoolean Wrap { get { return (DevExpress.Utils.DefaultBoolean)(ViewState["Wrap"] ?? DevExpress.Utils.DefaultBoolean.Default); } set { ViewState["Wrap"] = value; } }
		public Unit Spacing { get { return (Unit)(ViewState["Spacing"] ?? Unit.Empty); } set { ViewState["Spacing"] = value; } }
		public int Opacity { get { return (int)(ViewState["Opacity"] ?? -1); } set { ViewState["Opacity"] = value; } }
		public string Cursor { get { return (string)ViewState["Cursor"] ?? ""; } set { ViewState["Cursor"] = value; } }
		public string ImageSpacing { get { return (string)ViewState["ImageSpacing"] ?? ""; } set { ViewState["ImageSpacing"] = value; } }
		public virtual void Assign(Style source) { if(source != null) CopyFrom(source); }
		public virtual void Reset() { base.Reset(); }
		public bool IsEmptyStyle { get { return IsEmpty; } }
		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver) {
			base.FillStyleAttributes(attributes, urlResolver);
			paddings.AddTo(attributes);
			border.AddTo(attributes, null);
			borderBottom.AddTo(attributes, "bottom");
			borderTop.AddTo(attributes, "top");
			borderLeft.AddTo(attributes, "left");
			borderRight.AddTo(attributes, "right");
			if(HorizontalAlign != HorizontalAlign.NotSet) attributes.Add(HtmlTextWriterStyle.TextAlign, HorizontalAlign.ToString().ToLowerInvariant());
			if(VerticalAlign != VerticalAlign.NotSet) attributes.Add(HtmlTextWriterStyle.VerticalAlign, VerticalAlign.ToString().ToLowerInvariant());
			if(Wrap == DevExpress.Utils.DefaultBoolean.False) attributes.Add(HtmlTextWriterStyle.WhiteSpace, "nowrap");
			if(Opacity >= 0) attributes.Add("opacity", (Opacity / 100.0).ToString(System.Globalization.CultureInfo.InvariantCulture));
			if(!string.IsNullOrEmpty(Cursor)) attributes.Add(HtmlTextWriterStyle.Cursor, Cursor);
			if(!string.IsNullOrEmpty(backgroundImage.ImageUrl)) attributes.Add(HtmlTextWriterStyle.BackgroundImage, "url(" + backgroundImage.ImageUrl + ")");
		}
		public void AssignToControl(WebControl control) { if(control != null) control.MergeStyle(this); }
		public void AssignToControl(WebControl control, bool designMode) { AssignToControl(control); }
		public new bool IsEmpty { get { return base.IsEmpty; } }
	}
	public class AppearanceItemStyle : AppearanceStyleBase {
		AppearanceSelectedStyle hover, pressed, selected;
		public AppearanceSelectedStyle HoverStyle { get { return hover ?? (hover = new AppearanceSelectedStyle()); } }
		public AppearanceSelectedStyle PressedStyle { get { return pressed ?? (pressed = new AppearanceSelectedStyle()); } }
		public AppearanceSelectedStyle SelectedStyle { get { return selected ?? (selected = new AppearanceSelectedStyle()); } }
	}
	public class AppearanceSelectedStyle : AppearanceStyleBase { }
	public class AppearanceStyle : AppearanceItemStyle { }
	public class DisabledStyle : AppearanceStyleBase { }
	public class EditorStyle : AppearanceStyle { }
	public class EditorDecorationStyle : AppearanceStyle { }
	public class ButtonEditButtonStyle : AppearanceStyle { }
	public class ButtonControlStyle : AppearanceStyle { }
	public class LoadingDivStyle : AppearanceStyle { }
	public class LoadingPanelStyle : AppearanceStyle { }
	public class NavBarGroupHeaderStyle : AppearanceStyle { }
	public class PagerTextStyle : AppearanceStyle { }
	public class GridViewPagerStyles : PropertiesBase {
		readonly PagerTextStyle summary = new PagerTextStyle();
		public PagerTextStyle Summary { get { return summary; } }
	}
	public class TabStyle : AppearanceStyle { }

	/// <summary>A named group of styles belonging to one control.</summary>
	public class StylesBase : PropertiesBase {
		public StylesBase() { }
		public StylesBase(object owner) { OwnerObject = owner; }
		protected object OwnerObject { get; private set; }
		public virtual void CopyFrom(StylesBase source) { Assign(source); }
	}
	public class ButtonControlStyles : StylesBase {
		readonly ButtonControlStyle style = new ButtonControlStyle(), focused = new ButtonControlStyle(), disabled = new ButtonControlStyle();
		public ButtonControlStyles(object owner) : base(owner) { }
		public ButtonControlStyle Style { get { return style; } }
		public ButtonControlStyle FocusRectStyle { get { return focused; } }
		public ButtonControlStyle DisabledStyle { get { return disabled; } }
		protected override IStateManager[] GetStateManagedObjects() { return new IStateManager[] { style, focused, disabled }; }
	}
	public class EditorStyles : StylesBase { public EditorStyles(object owner) : base(owner) { } }
	public class EditorImages : PropertiesBase { public EditorImages(object owner) { } }
	public class MenuStyles : StylesBase { public MenuStyles(object owner) : base(owner) { } }
}
