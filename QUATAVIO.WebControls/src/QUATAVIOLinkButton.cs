/*
 * QUATAVIOButton variant that renders as a link, with a pointer cursor and an underline on hover.
 */
using System.Web;


namespace QUATAVIO.WebControls
{
    public class QUATAVIOLinkButton : QUATAVIOButton
    {
        public QUATAVIOLinkButton()
        {
            RenderMode = DevExpress.Web.ButtonRenderMode.Link;
            this.Cursor = "pointer";
            HoverStyle.Font.Underline = true ;
        }
    }
}
