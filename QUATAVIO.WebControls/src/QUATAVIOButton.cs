/*
 * Extends the DevExpress button so OnInit appends its standard CSS classes, sets the client
 * instance name and then applies a preset look chosen by RenderButtonType: Search gives an
 * icon-only find button, New an icon above the text.
 */
namespace QUATAVIO.WebControls
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using DevExpress.Web;

    [
        ToolboxData("<{0}:quatavioButton runat=server></quatavioButton>"),
    ]
    public class QUATAVIOButton : DevExpress.Web.ASPxButton
    {
        public bool UseUniqueClientInstanceName { get; set; }
        public ButtonType RenderButtonType { get; set; }

        const string ICON_NEW = "~/images/grid_add.png";
        const string ICON_ZOOM_SEARCH = "~/images/16x16zoom.png";

        public QUATAVIOButton()
        {

        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Appended without a duplicate check, e.g. "wide" becomes "wide quatavioButton
            // bodytext".
            this.CssClass = Renvivik.Extensions.StringX.IFormat("{0} {1} {2}", this.CssClass, "quatavioButton", "bodytext");
            ClientInstanceName = (UseUniqueClientInstanceName) ? this.ClientID : ControlCommon.UpdateClientInstanceName(this, ClientInstanceName);

            SetRenderButtonType();
        }

        /// <summary>
        /// Search and New replace the whole CssClass, which drops markup classes and bodytext;
        /// None, the default, changes nothing.
        /// </summary>
        private void SetRenderButtonType()
        {
            switch (RenderButtonType)
            {
                case ButtonType.Search:
                    ImageUrl = ICON_ZOOM_SEARCH;
                    Image.AlternateText = "Find";
                    // The text is cleared so only the icon remains, with "Find" as its alternate
                    // text.
                    Text = string.Empty;
                    this.CssClass = " quatavioButton findButton";
                    Styles.Style.Paddings.Padding = Unit.Pixel(1);
                    Styles.Style.Spacing = Unit.Pixel(0);
                    break;                    

                case ButtonType.New:
                    ImageUrl = ICON_NEW;
                    this.CssClass = " quatavioButton newButton ";
                    ImagePosition = DevExpress.Web.ImagePosition.Top;
                    break;
            } 
        }

        public enum ButtonType
        {
            None,
            Search,
            New
        }
    }

    
}
