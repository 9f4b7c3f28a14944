/*
 * Configures a narrow 25-pixel grid command column with the built-in edit button and the update
 * button used while a row is edited, drawn as images.
 */
using DevExpress.Web;
using System.Web;
using System.Web.UI.WebControls;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOGridViewEditColumn : GridViewCommandColumn
    {
        public QUATAVIOGridViewEditColumn()
        {
            HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            Width = Unit.Pixel(25);
            HeaderCaptionTemplate = new EmptyTemplate();
            ButtonRenderMode = GridCommandButtonRenderMode.Image;
            ToolTip = "Edit this record";

            ShowEditButton = true;
            ShowUpdateButton = true;
        }
    }
}
