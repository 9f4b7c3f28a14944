/*
 * Supplies the fixed theme CSS postfix that the hyperlink template gives to the links it builds.
 */
using System.Web;

namespace QUATAVIO.WebControls
{
    public class CSSPaths
    {
        public static string GetCSSPostFix()
        {
            return "QUATAVIOTheme";
        }
    }
}
