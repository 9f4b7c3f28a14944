/*
 * Lists the student's excursions in a grid and formats three kinds of cells as the grid renders
 * them. Page_Load fetches one DataTable, keeps a typed list of its rows in ExcursionModels, and
 * binds the same table to the grid. The cell handler then looks up each row's model by the grid
 * key to decide how to draw the payment cell. Because the handler reads ExcursionModels, Page_Load
 * must run first in the same request.
 */
using System;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using DevExpress.Web;
using Renvivik.Extensions;
using Renvivik.CalnoNor.Manager;
using Renvivik.Model;

namespace Renvivik.CalnoNor.Web.UserControlsExcursionDetails
{
    public partial class EventDetails : PortalBaseUctrl
    {

        #region Private and Protected members

        /// <summary>
        /// Typed copy of the rows bound to the grid, rebuilt on every load; ToList fills it once,
        /// so each cell lookup does not repeat the row conversion.
        /// </summary>
        private IEnumerable<ExcursionModel> ExcursionModels;

        #endregion Private and Protected members

        protected void Page_Load(object sender, EventArgs e)
        {

            DataTable dt = ExcursionsManager.GetStudentExcursions();
            ExcursionModels = dt.Rows.IAsEnumerable().Select(dr => dr.IAsObjectOf<ExcursionModel>()).ToList();
            GridViewStudentExcursions.DataSource = dt;
            GridViewStudentExcursions.DataBind();

        }
        protected void GridViewStudentExcursions_HtmlDataCellPrepared(object sender, ASPxGridViewTableDataCellEventArgs e)
        {

            // Matches the row's grid key against EventsSeq; the result is null when no model has
            // that key.
            ExcursionModel exModel = ExcursionModels.FirstOrDefault(x => x.EventsSeq == e.KeyValue.IToInt());

            // Column names are lowercased so the case labels match however the column name is
            // cased.
            switch (e.DataColumn.Name.ToLower())
            {
                case "openevent":
                    // Clicking the cell goes to step 1 for this cell's event, carrying the
                    // currently selected community id in the query string.
                    e.Cell.Attributes.Add("OnClick", $"window.location='?Event={e.CellValue}&Step=1&id={SynComPortSessionManager.Model.SelectedCommunityID}'");
                    e.Cell.Attributes.Add("style", "cursor:pointer;");
                    e.Cell.Text = "<a>open</a>";
                    break;
                case "paymentreceived":
                    // The payment icon is shown only for excursions flagged to show payment
                    // elements; the others read N/A.
                    if (exModel.ShowPaymentRelatedElements)
                    {
                        e.Cell.Text = string.Empty;
                        e.Cell.Controls.Add(ExcursionsManager.ReturnIcons(e.CellValue, "", ExcursionsManager.IconCSS.BaseIcon, ExcursionsManager.IconCSS.Right, ExcursionsManager.IconCSS.Large, ExcursionsManager.ColorCSS.Default, ExcursionsManager.ColorCSS.AlertSuccess, ExcursionsManager.ColorCSS.AlertSuccess));
                    }
                    else
                    {
                        e.Cell.Text = "N/A";
                    }
                    break;
                case "consent":
                    e.Cell.Text = string.Empty;
                    e.Cell.Controls.Add(ExcursionsManager.ReturnIcons(e.CellValue, "", ExcursionsManager.IconCSS.BaseIcon, ExcursionsManager.IconCSS.Right, ExcursionsManager.IconCSS.Large, ExcursionsManager.ColorCSS.Default, ExcursionsManager.ColorCSS.InvertError, ExcursionsManager.ColorCSS.InvertError));
                    break;
            }

        }

    }

}
