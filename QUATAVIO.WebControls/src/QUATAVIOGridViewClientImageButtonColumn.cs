/*
 * Builds a grid data column that shows one client-side clickable image per row and a text label in
 * the header, both configured by ClientColumnOptions. The constructor passes the same options
 * object to the cell and header templates, which read it when the grid instantiates them. A row
 * gets the image only when CanClick is set and OnClientClick holds a handler other than
 * defaultClientEvent; otherwise the cell is left empty.
 */
using DevExpress.Web;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Renvivik.Extensions;
using Renvivik.Common;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOGridViewClientImageButtonColumn : GridViewDataColumn
    {
        /// <summary>
        /// Placeholder handler; a column still holding it is treated as having no click handler,
        /// and its image is not shown.
        /// </summary>
        protected static string defaultClientEvent = "function(s,e){ alert('Not Implemented!') }";
        public QUATAVIOGridViewClientImageButtonColumn()
        {

        }
        public QUATAVIOGridViewClientImageButtonColumn(ClientColumnOptions settings)
        {
            DataItemTemplate = new ClientImageButton(settings);
            HeaderTemplate = new ClientHeaderTemplate(settings);

            Name = "ImageButtonColumn";
            HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            HeaderStyle.VerticalAlign = VerticalAlign.Middle;
            CellStyle.HorizontalAlign = HorizontalAlign.Center;
            CellStyle.VerticalAlign = VerticalAlign.Middle;
            Width = 70;
            VisibleIndex = 99999999;


        }

        /// <summary>
        /// CanClick starts false, so a caller must set it as well as OnClientClick before any image
        /// appears; ImageUrl, Header and ImageTooltip pass straight to the controls.
        /// </summary>
        public class ClientColumnOptions
        {
            string _OnClientClick = defaultClientEvent;

            string _OnClientClickParams = string.Empty;

            public ClientColumnOptions()
            {


            }

            public bool CanClick { get; set; }
            public string ImageUrl { get; set; }
            public string Header { get; set; }
            public string ImageTooltip { get; set; }
            public string OnClientClick
            {
                get { return _OnClientClick; }
                set { _OnClientClick = value; }
            }
            public string OnClientClickParams
            {
                get { return _OnClientClickParams; }
                set { _OnClientClickParams = value; }
            }
        }
        private class ClientImageButton : ITemplate
        {
            private ClientColumnOptions _settings { get; set; }

            public ClientImageButton(ClientColumnOptions settings)
            {
                _settings = settings;
            }
            public void InstantiateIn(Control container)
            {
                GridViewDataItemTemplateContainer gridContainer = (GridViewDataItemTemplateContainer)container;

                QUATAVIOAspxImage newEditCMD = new QUATAVIOAspxImage();

                // Requires CanClick and a handler that is neither empty nor the placeholder.
                newEditCMD.Visible = _settings.CanClick && (!StringX.IIsNullOrEmpty(_settings.OnClientClick, true) && _settings.OnClientClick != defaultClientEvent);
                // Unlike the edit/delete column, the image is added only when visible, so rows
                // that fail the rule get no control at all.
                if (newEditCMD.Visible)
                {
                    newEditCMD.ID = "ButtonClientClickCmd";
                    newEditCMD.CssClass = "gridViewbuttonClientCmd";
                    newEditCMD.ImageUrl = _settings.ImageUrl;
                    newEditCMD.ToolTip = _settings.ImageTooltip;
                    // The call carries no sender or event arguments. For example, handler openDoc,
                    // params Invoices, ItemIndex 2 and KeyValue 17 give function(s,e){
                    // openDoc('Invoices',2,'17')}.
                    newEditCMD.ClientSideEvents.Click =
                                StringX.IFormat(
                                    @"function(s,e){{ {0}('{1}',{2},'{3}')}}", _settings.OnClientClick, _settings.OnClientClickParams, ObjectX.IToString(gridContainer.ItemIndex, ""), ObjectX.IToString(gridContainer.KeyValue, ""));

                    container.Controls.Add(newEditCMD);
                }
            }
        }
        private class ClientHeaderTemplate : ITemplate
        {
            private ClientColumnOptions _settings { get; set; }

            public ClientHeaderTemplate(ClientColumnOptions settings)
            {
                this._settings = settings;
            }

            public void InstantiateIn(Control container)
            {

                QUATAVIOLabel lblHeader = new QUATAVIOLabel();
                // The header shows only the Header text, with no create button.
                lblHeader.Text = _settings.Header;
                lblHeader.ID = "lblHeader";
                container.Controls.Add(lblHeader);
            }
        }
    }
}
