/*
 * Extension method that lazily walks a control tree depth-first, yielding the control itself and
 * then each descendant that implements IStickyControl<T> for the given T. A null control yields
 * nothing, and a control without children ends its branch.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace QUATAVIO.WebControls
{
    public static class StickyControlX
    {
        public static IEnumerable<IStickyControl<T>> IGetStickyControls<T>(this Control control)
        {
            if (control == null)
                yield break;

            var stickyControl = control as IStickyControl<T>;
            if (stickyControl != null)
                yield return stickyControl;

            if (!control.HasControls())
                yield break;

            foreach (Control ctrl in control.Controls)
                foreach (var stickyItem in IGetStickyControls<T>(ctrl))
                    yield return stickyItem;
        }
         
    }
}
