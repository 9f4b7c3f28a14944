/*
 * Builds a grid command column that uses the grid's own edit, update and delete buttons, drawn as
 * images and shown according to CanEdit and CanDelete. A header New button sits on top, wired to a
 * client script. The options object is read in the constructor for the command buttons and kept by
 * ClientHeaderTemplate for the header.
 */
using DevExpress.Web;
using Renvivik.Extensions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOGridViewCombinedColumn : GridViewCommandColumn
    {
        private ClientCombinedColumnOptions _settings { get; set; }

        public QUATAVIOGridViewCombinedColumn(ClientCombinedColumnOptions settings)
        {
            Name = "CombinedColumn";
            HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            Width = Unit.Pixel(70);
            HeaderCaptionTemplate = new EmptyTemplate();
            HeaderTemplate = new ClientHeaderTemplate(settings);

            // This later assignment replaces CombinedColumn, so the column's Name ends up as
            // EditCreateDelete.
            Name = "EditCreateDelete";
            HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            HeaderStyle.VerticalAlign = VerticalAlign.Middle;
            CellStyle.HorizontalAlign = HorizontalAlign.Center;
            CellStyle.VerticalAlign = VerticalAlign.Middle;
            Width = 70;
            VisibleIndex = 99999999;


            ButtonRenderMode = GridCommandButtonRenderMode.Image;
            ToolTip = "Edit this record";
            // Update is tied to edit, so the button that saves an edited row appears exactly when
            // editing is allowed.
            ShowEditButton = settings.CanEdit;
            ShowUpdateButton = settings.CanEdit;

            // This replaces the edit tooltip set above, so the whole column carries the delete
            // tooltip.
            ToolTip = "Delete this record";
            ShowDeleteButton = settings.CanDelete;
        }

        /// <summary>
        /// All flags default to false, so no command buttons and no New button appear unless the
        /// caller grants them.
        /// </summary>
        public class ClientCombinedColumnOptions
        {
            public ClientCombinedColumnOptions()
            {

            }

            public bool CanDelete { get; set; }
            public bool CanEdit { get; set; }
            public bool CanSelect { get; set; }
            public bool CanCreate { get; set; }
            public string OnClientCreate { get; set; }
            public string OnClientCreateParams { get; set; }
        }
        private class ClientHeaderTemplate : ITemplate
        {
            private ClientCombinedColumnOptions _settings { get; set; }
            public ClientHeaderTemplate(ClientCombinedColumnOptions settings)
            {
                this._settings = settings;
            }
            public void InstantiateIn(Control container)
            {
                QUATAVIOButton newCMD = new QUATAVIOButton();
                newCMD.Text = "New";
                newCMD.AutoPostBack = false;
                // CanCreate both shows and enables the button; there is no separate visibility or
                // enabling option here.
                newCMD.Visible = _settings.CanCreate;
                newCMD.ClientEnabled = _settings.CanCreate;
                newCMD.ID = "buttonClientNewCmd";
                newCMD.ImageUrl = "~/Images/grid_add.png";
                // For example, handler addRow and params Orders give function(s,e){
                // addRow('Orders') }.
                newCMD.ClientSideEvents.Click = StringX.IFormat("function(s,e){{ {0}('{1}') }}", _settings.OnClientCreate, _settings.OnClientCreateParams);
                newCMD.Width = Unit.Percentage(100);
                container.Controls.Add(newCMD);
            }
        }
    }
}
