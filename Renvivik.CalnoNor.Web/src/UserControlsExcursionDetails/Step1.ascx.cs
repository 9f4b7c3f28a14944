/*
 * Fills the first step of an excursion's details: description, attire, dates and location. The
 * data comes from one dataset of several tables, and only table 0 (the event row) and table 3 (the
 * location) are read. A hidden control skips all of the loading.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.Utilities;

namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails
{
    public partial class Step1 : System.Web.UI.UserControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Returning early when hidden avoids both the data fetch and the exception below for a
            // step that is not on screen.
            if (!Visible)
                return;

            DataSet excursionDetailsDataSet = ExcursionsManager.GetExcursionDetailsPortal();

            DataTable excursionDetailsTable = excursionDetailsDataSet.Tables[0];
            DataRow excursionDetails = null;

            if (excursionDetailsTable.Rows.Count > 0)
                excursionDetails = excursionDetailsTable.Rows[0];

            // An empty event table stops the page with an exception instead of rendering blank
            // fields.
            if (excursionDetails == null)
                throw new Exception("Error, Could not load details for selected event.");

            // Each optional block and its label are shown only when its text is non-empty.
            bool showDescription = excursionDetails["WebComment"].IToString() != string.Empty;
            EventDescription.Visible = lblDescription.Visible = showDescription;

            if (showDescription)
                EventDescription.InnerHtml = excursionDetails["WebComment"].IToString();

            bool showAttire = excursionDetails["attireDescription"].IToString() != string.Empty;
            divMemoEventAttire.Visible = lblAttire.Visible = showAttire;

            if (showAttire)
                MemoEventAttireAndPackingList.Text = excursionDetails["attireDescription"].IToString();

            // Dates are shown as the text IToString gives, with no formatting applied here.
            TextBoxEventStartDate.Text = excursionDetails["EventDate"].IToString();
            TextBoxEventEndDate.Text = excursionDetails["EventEndDate"].IToString();
            TextBoxEventRSVPBy.Text = excursionDetails["RSVPDate"].IToString();


            DataTable locationSchemasTable = excursionDetailsDataSet.Tables[3];
            DataRow locationSchemaDetails = null;

            // Only the first location row is used; any further rows are ignored.
            if (locationSchemasTable.Rows.Count > 0)
            {
                locationSchemaDetails = locationSchemasTable.Rows[0];
                locationDescriptionDiv.InnerText = locationSchemaDetails["LocationDescription"].IToString();
                locationAddressDiv.InnerText = locationSchemaDetails["LocationAddress"].IToString();
                locationHtmlDiv.InnerHtml = RenvivikHtmlUtils.DisplayHtml(locationSchemaDetails["LocationHTML"].IToString(), "An error has occurred - unable to display Location information.");

                // Location HTML that passes the IIsHtml check is coloured black; anything else is
                // coloured red.
                if (locationSchemaDetails["LocationHTML"].IToString().IIsHtml())
                    locationHtmlDiv.Style.Add("color", "black");
                else
                    locationHtmlDiv.Style.Add("color", "red");
            }

            // Visibility is based on each div's final content, so each part hides when it ended up
            // empty, and the outer block hides only when all three parts are empty.
            locationDescriptionParentDiv.Visible = locationDescriptionDiv.InnerText != "";
            locationAddressParentDiv.Visible = locationAddressDiv.InnerText != "";
            locationHtmlParentDiv.Visible = locationHtmlDiv.InnerHtml != "";

            locationDiv.Visible = locationDescriptionDiv.InnerText != "" || locationAddressDiv.InnerText != "" || locationHtmlDiv.InnerHtml != "";

        }

    }

}
