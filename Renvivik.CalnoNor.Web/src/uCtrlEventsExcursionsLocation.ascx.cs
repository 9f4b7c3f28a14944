using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QUATAVIO.WebControls;
using Renvivik.Utilities;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;

namespace Renvivik.CalnoNor.Web
{
	/// <summary>
	/// Summary description for uCtrlEventsExcursionsLocation.
	/// </summary>
	public class UCtrlEventsExcursionsLocation : System.Web.UI.UserControl
	{
		protected HtmlGenericControl locationDiv;
		protected HtmlGenericControl locationDescriptionDiv;
		protected QUATAVIOLabel locationDescriptionLabel;
		protected HtmlGenericControl locationAddressDiv;
		protected QUATAVIOLabel locationAddressLabel;
		protected HtmlGenericControl htmlDiv;
		protected HtmlGenericControl locationHtmlDiv;

		/// <summary>
		/// Handles the Load event of the Page control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		protected void Page_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Setups the specified events seq.
		/// </summary>
		/// <param name="eventsSeq">The events seq.</param>
		public void Setup(int eventsSeq)
		{
			// Only the first returned row is used. With no rows, the labels keep their markup
			// values and the visibility checks below use those.
			DataTable dataTable = EventsManager.GetEventLocationDetails(eventsSeq);
			DataRow row = null;

			if (dataTable.Rows.Count > 0)
			{
				row = dataTable.Rows[0];
				
				this.locationDescriptionLabel.Text = row["LocationDescription"].IToString();
				this.locationAddressLabel.Text = row["LocationAddress"].IToString();
				
				// if contains <DIV tags then make sure its well formed, if not then show the text unexecuted with red text
				this.locationHtmlDiv.InnerHtml = RenvivikHtmlUtils.DisplayHtml(row["LocationHTML"].IToString(), "An error has occurred - unable to display Location information.");
				
				// The text colour signals whether the stored value was recognised as HTML: black
				// if it was, red if not.
				if (RenvivikHtmlUtils.IIsHtml(row["LocationHTML"].IToString()))
					this.locationHtmlDiv.Style.Add("color", "black"); // is html - black
				else
					this.locationHtmlDiv.Style.Add("color", "red"); // is not html
			}

			// Each section is shown only when it has text.
			this.locationDescriptionDiv.Visible = this.locationDescriptionLabel.Text != "";
			this.locationAddressDiv.Visible = this.locationAddressLabel.Text != "";
			this.htmlDiv.Visible = this.locationHtmlDiv.InnerHtml != "";

			// The whole location block is hidden only when description, address and HTML are all
			// empty.
			this.locationDiv.Visible = !(this.locationDescriptionLabel.Text == "" && this.locationAddressLabel.Text == "" && this.locationHtmlDiv.InnerHtml == "");
		}
	}
}
