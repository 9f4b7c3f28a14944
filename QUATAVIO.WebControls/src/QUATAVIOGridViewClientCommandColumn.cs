/*
 * Builds a grid data column whose cells hold client-side edit and delete image buttons and whose
 * header holds a New button. All of these are wired to JavaScript handler names supplied through
 * ClientColumnOptions. The constructor hands one options object to both templates, which read it
 * only when the grid instantiates them. For each row, ClientImageButton gets permissions from
 * GetPermissionFlags and uses them to show, enable and wire each button. GetPermissionFlags takes
 * them from the options alone or, when DataTableHasPermissionFlags is set and the grid has a data
 * source, limits them further by that row's own flag columns.
 */
using DevExpress.Web;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Renvivik.Extensions;
using Renvivik.Common;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOGridViewClientCommandColumn : GridViewDataColumn
    {
        /// <summary>
        /// Placeholder script that every handler string starts with; the edit and delete buttons
        /// compare against it to tell an unset handler from a configured one.
        /// </summary>
        protected static string defaultClientEvent = "function(s,e){ alert('Not Implemented!') }";
        public QUATAVIOGridViewClientCommandColumn()
        {

        }
        public QUATAVIOGridViewClientCommandColumn(ClientColumnOptions settings)
        {
            // Both templates keep a reference to the same settings object, so changes made to it
            // before the grid instantiates the templates still take effect.
            DataItemTemplate = new ClientImageButton(settings);
            HeaderTemplate = new ClientHeaderTemplate(settings);

            Name = "EditCreateDelete";
            HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            HeaderStyle.VerticalAlign = VerticalAlign.Middle;
            CellStyle.HorizontalAlign = HorizontalAlign.Center;
            CellStyle.VerticalAlign = VerticalAlign.Middle;
            Width = 70;
            VisibleIndex = 99999999;
        }

        /// <summary>
        /// Caller-filled settings for one column. The Can flags default to false and the button
        /// visibility flags to true. Edit needs CanSelectPopup or edit permission plus a real
        /// handler to appear. Delete appears whenever a real handler is set but is enabled only
        /// with delete permission. New needs CanCreate.
        /// </summary>
        public class ClientColumnOptions
        {
            public bool DeleteButtonVisibleFlag { get; set; } = true;
            public bool EditButtonVisibleFlag { get; set; } = true;

            /// <summary>
            /// Each handler defaults to defaultClientEvent and each Params string to empty; a
            /// Params value is placed in single quotes as the first argument of the generated
            /// handler call.
            /// </summary>
            string _OnClientSelectPopup = defaultClientEvent;

            string _OnClientDelete = defaultClientEvent;
            string _OnClientDeleteParams = string.Empty;
            string _OnClientEdit = defaultClientEvent;
            string _OnClientEditParams = string.Empty;
            string _OnClientSelect = defaultClientEvent;
            string _OnClientSelectParams = string.Empty;
            string _OnClientCreate = defaultClientEvent;
            string _OnClientCreateParams = string.Empty;
            bool _createButtonVisibleFlag = true;
            bool _createButtonIconVisibleFlag = true;
            /// <summary>
            /// When true, GetPermissionFlags also reads the SelectFlag, InsertFlag, UpdateFlag and
            /// DeleteFlag columns of the row being rendered.
            /// </summary>
            public bool DataTableHasPermissionFlags { get; set; }
            public bool EditIsViewFlag { get; set; }
            public bool CanDelete { get; set; }
            public bool CanEdit { get; set; }
            public bool CanSelect { get; set; }
            public bool CanCreate { get; set; }
            public bool CanSelectPopup { get; set; }

            public string OnClientSelectPopup
            {
                get { return _OnClientSelectPopup; }
                set { _OnClientSelectPopup = value; }
            }

            string _OnClientSelectPopupParams = string.Empty;

            public string OnClientSelectPopupParams
            {
                get { return _OnClientSelectPopupParams; }
                set { _OnClientSelectPopupParams = value; }
            }

            public string OnClientDelete
            {
                get { return _OnClientDelete; }
                set { _OnClientDelete = value; }
            }

            public string OnClientDeleteParams
            {
                get { return _OnClientDeleteParams; }
                set { _OnClientDeleteParams = value; }
            }

            public string OnClientEdit
            {
                get { return _OnClientEdit; }
                set { _OnClientEdit = value; }
            }

            public string OnClientEditParams
            {
                get { return _OnClientEditParams; }
                set { _OnClientEditParams = value; }
            }

            public string OnClientSelect
            {
                get { return _OnClientSelect; }
                set { _OnClientSelect = value; }
            }

            public string OnClientSelectParams
            {
                get { return _OnClientSelectParams; }
                set { _OnClientSelectParams = value; }
            }

            public string OnClientCreate
            {
                get { return _OnClientCreate; }
                set { _OnClientCreate = value; }
            }

            public string OnClientCreateParams
            {
                get { return _OnClientCreateParams; }
                set { _OnClientCreateParams = value; }
            }

            /// <summary>
            /// Copied straight to the New button's ClientEnabled; as an auto-property it starts
            /// false, so the button is disabled on the client unless this is set.
            /// </summary>
            public bool CreateClientEnabled { get; set; }

            public bool CreateButtonVisibleFlag
            {
                get
                {
                    return _createButtonVisibleFlag;
                }
                set
                {
                    _createButtonVisibleFlag = value;
                }
            }

            public string CreateButtonClientInstanceName { get; set; }

            public string CreateButtonText { get; set; }

            public string CreateButtonToolTip { get; set; }

            public bool CreateButtonIconVisibleFlag
            {
                get
                {
                    return _createButtonIconVisibleFlag;
                }
                set
                {
                    _createButtonIconVisibleFlag = value;
                }
            }
        }

        /// <summary>
        /// Per-row permission result from GetPermissionFlags; it decides which buttons are enabled
        /// and is also passed to the client in the edit button's ParamObjects attribute.
        /// </summary>
        class PermissionsModel
        {
            public bool SelectFlag { get; set; }
            public bool InsertFlag { get; set; }
            public bool UpdateFlag { get; set; }
            public bool DeleteFlag { get; set; }
        }
        private class ClientImageButton : ITemplate
        {
            private ClientColumnOptions Settings { get; set; }
            public ClientImageButton(ClientColumnOptions settings)
            {
                Settings = settings;
            }
            public void InstantiateIn(Control container)
            {
                GridViewDataItemTemplateContainer gridContainer = (GridViewDataItemTemplateContainer)container;

                QUATAVIOAspxImage newDeleteCMD = new QUATAVIOAspxImage();
                QUATAVIOAspxImage newEditCMD = new QUATAVIOAspxImage();
                // Permissions are worked out once per row and shared by the edit and delete
                // buttons.
                PermissionsModel grantAccess = GetPermissionFlags(gridContainer);

                // Edit shows only with popup viewing or update permission and a handler that is
                // neither empty nor the placeholder. For example, CanSelectPopup true, no update
                // permission and handler showRow give a visible but disabled button with the
                // detail image, a wired click and the tooltip for viewing in further detail.
                newEditCMD.ClientVisible = (Settings.CanSelectPopup || grantAccess.UpdateFlag) && (!StringX.IIsNullOrEmpty(Settings.OnClientEdit, true) && Settings.OnClientEdit != defaultClientEvent);
                if (newEditCMD.ClientVisible && Settings.EditButtonVisibleFlag == false)
                {
                    newEditCMD.ClientVisible = false;
                }

                if (newEditCMD.ClientVisible)
                {
                    newEditCMD.ClientEnabled = grantAccess.UpdateFlag; ;
                    newEditCMD.ID = "ButtonClientEditCmd";
                    newEditCMD.CssClass = "gridViewbuttonClientCmd";
                    // Without update permission but with popup viewing, the button opens a
                    // read-only view, so it shows the detail image instead of the edit image.
                    if ((grantAccess.UpdateFlag == false) && Settings.CanSelectPopup)
                    {
                        newEditCMD.ImageUrl = "~/Images/grid_Detail.png";
                    }
                    else
                    {
                        newEditCMD.ImageUrl = "~/Images/grid_Edit.png";
                    }

                    // The result of ObjectX.IToJSON on the row's permissions is wrapped in a
                    // QUATAVIOClientResponseObject. That wrapper goes through IToJSON again and is
                    // stored on the image, so client script can read the row's rights.
                    QUATAVIOClientResponseObject<string> rtnObject = new QUATAVIOClientResponseObject<string>(ObjectX.IToJSON(grantAccess));

                    newEditCMD.Attributes.Add("ParamObjects", ObjectX.IToJSON(rtnObject));
                    if (newEditCMD.ClientEnabled || Settings.CanSelectPopup)
                    {
                        newEditCMD.ToolTip = newEditCMD.ClientEnabled ? "View and edit this record" : "View this record in further detail";
                        // Doubled braces are literal braces in the format. For example, handler
                        // editRow, params Customers, ItemIndex 3 and KeyValue 42 give
                        // function(s,e){ editRow('Customers',3,'42', s, e)}.
                        newEditCMD.ClientSideEvents.Click =
                                  string.Format(
                                           @"function(s,e){{ {0}('{1}',{2},'{3}', s, e)}}", Settings.OnClientEdit, Settings.OnClientEditParams, gridContainer.ItemIndex, gridContainer.KeyValue);
                    }
                    else
                    {
                        newEditCMD.ToolTip = "You don't have permission to view/edit this record in further details";
                        newEditCMD.CssClass += " disabled";
                    }
                }

                // Delete visibility depends only on a real handler and DeleteButtonVisibleFlag,
                // not on permission; permission decides below whether it is enabled.
                newDeleteCMD.ClientVisible = Settings.OnClientDelete != defaultClientEvent && !StringX.IIsNullOrEmpty(Settings.OnClientDelete, true);
                if (newDeleteCMD.ClientVisible && Settings.DeleteButtonVisibleFlag == false)
                {
                    newDeleteCMD.ClientVisible = false;
                }

                if (newDeleteCMD.ClientVisible)
                {
                    // The click script is attached only when delete is permitted; otherwise the
                    // image stays visible with a refusal tooltip and the extra disabled CSS class.
                    newDeleteCMD.ClientEnabled = grantAccess.DeleteFlag; ;
                    newDeleteCMD.ID = "buttonClientDeleteCmd";
                    newDeleteCMD.CssClass = "gridViewbuttonClientCmd";
                    newDeleteCMD.ImageUrl = "~/Images/grid_remove.png";
                    if (newDeleteCMD.ClientEnabled)
                    {
                        newDeleteCMD.ToolTip = "Delete this record";
                        // Same call shape as the edit button: handler, quoted params, row index
                        // and quoted key, then the sender and event arguments.
                        newDeleteCMD.ClientSideEvents.Click =
                                StringX.IFormat(
                                    @"function(s,e){{ {0}('{1}',{2},'{3}', s, e)}}", Settings.OnClientDelete, Settings.OnClientDeleteParams, ObjectX.IToString(gridContainer.ItemIndex, ""), ObjectX.IToString(gridContainer.KeyValue, ""));
                    }
                    else
                    {
                        newDeleteCMD.ToolTip = "You don't have permissions to delete this record.";
                        newDeleteCMD.CssClass += " disabled";
                    }
                }

                // Both images are always added in edit-then-delete order; one that failed its
                // visibility rule stays in the cell with ClientVisible false.
                container.Controls.Add(newEditCMD);
                container.Controls.Add(newDeleteCMD);
            }

            /// <summary>
            /// Starts from the option flags. It returns them unchanged when row flags are off or
            /// the grid has no data source. Otherwise it reads the current row, so a row can only
            /// narrow insert, update and delete rights that the options grant.
            /// </summary>
            private PermissionsModel GetPermissionFlags(GridViewDataItemTemplateContainer container)
            {
                PermissionsModel rtnGrant =
                new PermissionsModel
                {
                    UpdateFlag = Settings.CanEdit,
                    SelectFlag = Settings.CanSelect,
                    InsertFlag = Settings.CanCreate,
                    DeleteFlag = Settings.CanDelete
                };

                if (Settings.DataTableHasPermissionFlags == false)
                {
                    return rtnGrant;
                }

                if ((DataTable)container.Grid.DataSource == null)
                {
                    return rtnGrant;
                }

                // VisibleIndex locates the row in the bound DataTable that this cell is being
                // built for.
                DataRow currentRow = container.Grid.GetDataRow(container.VisibleIndex);

                // Insert, update and delete stay false whenever the matching option is false, and
                // only otherwise come from the row through IGetVal with true as its second
                // argument. For example, CanEdit true and CanDelete false give a row-decided
                // UpdateFlag and a DeleteFlag of false. SelectFlag is not gated and passes
                // CanSelect to IGetVal instead.
                return
                    new PermissionsModel
                    {
                        SelectFlag = currentRow.IGetVal("SelectFlag", Settings.CanSelect),
                        InsertFlag = rtnGrant.InsertFlag ? currentRow.IGetVal("InsertFlag", true) : false,

                        UpdateFlag = rtnGrant.UpdateFlag ? currentRow.IGetVal("UpdateFlag", true) : false,
                        DeleteFlag = rtnGrant.DeleteFlag ? currentRow.IGetVal("DeleteFlag", true) : false
                    };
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

                QUATAVIOButton newCMD = new QUATAVIOButton();

                // An empty ImageUrl leaves the button without the add icon.
                newCMD.ImageUrl = _settings.CreateButtonIconVisibleFlag ? "~/Images/grid_add.png" : "";

                // Empty text falls back to the caption New.
                if (StringX.IIsNullOrEmpty(_settings.CreateButtonText, true))
                {
                    newCMD.Text = "New";
                }
                else
                {
                    newCMD.Text = _settings.CreateButtonText;
                }

                newCMD.AutoPostBack = false;
                // The header button is rendered only when creation is allowed and the caller has
                // not hidden it.
                newCMD.Visible = _settings.CanCreate && _settings.CreateButtonVisibleFlag;
                newCMD.ClientEnabled = _settings.CreateClientEnabled;
                newCMD.ClientInstanceName = _settings.CreateButtonClientInstanceName;
                newCMD.ID = "buttonClientNewCmd";

                // The button's own tooltip is kept unless a non-empty one is supplied.
                if (StringX.IIsNullOrEmpty(_settings.CreateButtonToolTip, true) == false)
                {
                    newCMD.ToolTip = _settings.CreateButtonToolTip;
                }

                // Unlike edit and delete, OnClientCreate is not compared with the placeholder, so
                // an unset handler produces the Not Implemented alert on click. For example,
                // handler addRow and params Orders give function(s,e){ addRow('Orders') }.
                newCMD.ClientSideEvents.Click = StringX.IFormat("function(s,e){{ {0}('{1}') }}", _settings.OnClientCreate,_settings.OnClientCreateParams);

                newCMD.Width = Unit.Percentage(100);
                container.Controls.Add(newCMD);
            }
        }
    }
}
