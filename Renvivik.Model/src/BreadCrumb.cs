/*
 * Describes one breadcrumb step and renders it as an HTML li server control. The full constructor
 * builds the element at once, so an empty Text or ID throws there, while the parameterless one
 * builds nothing. Item() rebuilds a fresh element from the current property values on each call,
 * so property changes made after construction appear only through Item().
 */
using Renvivik.Extensions;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace Renvivik.Model
{
    public class BreadCrumb
    {
        public string ID { get; set; }

		public string Text { get; set; }

		public int Index { get; set; }

		public bool Enabled { get; set; }

		public bool CurrentStep { get; set; }

		private bool _visible = true;
		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public string EnabledStyle { get; set; }

		public string DisabledStyle { get; set; }

		private HtmlGenericControl _li;

		public BreadCrumb() { }

		public BreadCrumb(string id, string text, int index, bool enabled, string enabledStyle, string disabledStyle, bool currentStep, bool visible = true)
		{
			ID = id;
			Text = text;
			Enabled = enabled;
			EnabledStyle = enabledStyle;
			DisabledStyle = disabledStyle;
			Visible = visible;
			CurrentStep = currentStep;
			CreateliElement();
		}

		public HtmlGenericControl Item()
		{
			return CreateliElement();
		}

		private HtmlGenericControl CreateliElement()
		{
			if (Text.IIsNullOrEmpty(true))
			{
				throw new Exception("Cannot create bread crumb element without text.");
			}
			if (ID.IIsNullOrEmpty(true))
			{
				throw new Exception("Cannot create bread crumb element without assigning an ID.");
			}

			_li = new HtmlGenericControl("li");

			_li.ID = ID;
			// Static client ID mode keeps the rendered id equal to ID, with no naming-container
			// prefix.
			_li.ClientIDMode = ClientIDMode.Static;
			_li.InnerHtml = @"<span class='text'>{0}</span>".IFormat(Text);
			_li.Visible = Visible;

			// Enabled and current yields class "active selected noclick", enabled alone "active
			// noclick", disabled "disabled noclick"; the Enabled attribute mirrors the flag as
			// text.
			if (Enabled)
			{
				if (CurrentStep)
				{
					_li.Attributes.Add("Class", "active selected noclick");
					_li.Attributes.Add("Enabled", "true");
				}
				else
				{
					_li.Attributes.Add("Class", "active noclick");
					_li.Attributes.Add("Enabled", "true");
				}
			}
			else
			{
				_li.Attributes.Add("Class", "disabled noclick");
				_li.Attributes.Add("Enabled", "false");
			}

			return _li;
		}
	}
}
