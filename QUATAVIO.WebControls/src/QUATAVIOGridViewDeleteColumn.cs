/*
 * Configures a narrow 25-pixel grid command column whose only built-in button is delete, drawn as
 * an image with a fixed tooltip.
 */
using DevExpress.Web;
using System.Web;
using System.Web.UI.WebControls;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOGridViewDeleteColumn : GridViewCommandColumn
    {
        public QUATAVIOGridViewDeleteColumn()
        {
            HeaderStyle.HorizontalAlign = HorizontalAlign.Center;
            Width = Unit.Pixel(25);
            HeaderCaptionTemplate = new EmptyTemplate();
            ButtonRenderMode = GridCommandButtonRenderMode.Image;
            ToolTip = "Delete this record";

            ShowDeleteButton = true;
        }
    }
}
