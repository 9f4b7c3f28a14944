/*
 * Supplies a reusable HTML line break as a Web Forms literal control.
 */
using System.Web.UI;

namespace Renvivik.Manager
{
    #region Public Classes
    public class RenvivikVisualManager
    {
        public static Control GetLineBreakControl()
        {
            return new LiteralControl("<br>");
        }
    }
    #endregion
}
