/*
 * Grid command column preset with a centred header, a 45-pixel width, image-rendered buttons and
 * two custom buttons, Move Up and Move Down. EmptyTemplate serves as the header caption template
 * and instantiates nothing, so the caption cell stays blank.
 */
using System.Web;
using DevExpress.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace QUATAVIO.WebControls
{
    public class QUATAVIOGridViewSortColumn : GridViewCommandColumn
    {
        public QUATAVIOGridViewSortColumn()
            :base()
        {
            //some common settings:
            HeaderStyle.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
            Width = Unit.Pixel(45);
            HeaderCaptionTemplate = (ITemplate)new EmptyTemplate();
            ButtonRenderMode = GridCommandButtonRenderMode.Image;

            //create move up and move down button
            GridViewCommandColumnCustomButton lButtonMoveUp = new GridViewCommandColumnCustomButton();
            // These IDs are the values a custom-button handler receives as the pressed button's
            // ID, so any handler must match them exactly.
            lButtonMoveUp.ID = "buttonMoveUp";
            lButtonMoveUp.Text = "Move Up";
            // The icon paths are relative, so they depend on an Icons folder being reachable from
            // the page that renders the grid.
            lButtonMoveUp.Image.Url = "Icons/arrow_grey_up.png";
            lButtonMoveUp.Image.ToolTip = "Move Up";
            CustomButtons.Add(lButtonMoveUp);

            GridViewCommandColumnCustomButton lButtonMoveDown = new GridViewCommandColumnCustomButton();
            lButtonMoveDown.ID = "buttonMoveDown";
            lButtonMoveDown.Text = "Move Down";
            lButtonMoveDown.Image.Url = "Icons/arrow_grey_down.png";
            lButtonMoveDown.Image.ToolTip = "Move Down";
            CustomButtons.Add(lButtonMoveDown);
        }
    }

    public class EmptyTemplate : ITemplate
    {
        public EmptyTemplate()
        {
        }

        /// <summary>
        /// Leaves the container untouched, which is what keeps the header caption empty.
        /// </summary>
        public void InstantiateIn(System.Web.UI.Control container)
        {
            // nothing to do
        }
    }

 

}
