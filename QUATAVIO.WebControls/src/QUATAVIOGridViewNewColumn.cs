/*
 * Configures a narrow 25-pixel grid command column with the built-in new button and the update
 * button used while the new row is edited, drawn as images.
 */
using DevExpress.Web;
using System.Web;
using System.Web.UI.WebControls;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOGridViewNewColumn : GridViewCommandColumn
    {
        public QUATAVIOGridViewNewColumn()
        {
            HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            Width = Unit.Pixel(25);
            HeaderCaptionTemplate = new EmptyTemplate();
            ButtonRenderMode = GridCommandButtonRenderMode.Image;
            ToolTip = "Add a new record";

            ShowNewButton = true;
            ShowUpdateButton = true;
        }
    }
}
