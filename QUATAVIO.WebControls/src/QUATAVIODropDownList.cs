using System.Web.UI;
using System.Web.UI.WebControls;
using Renvivik.Extensions;

namespace QUATAVIO.WebControls
{
    /// <summary>
    /// Adds only a toolbox default; all behaviour comes from QUATAVIOStandardDropDownList.
    /// </summary>
    [ToolboxData("<{0}:quatavioDropDownlist runat=server EnableAnimation=false></{0}:quatavioDropDownlist>")]
    public class QUATAVIODropDownList : QUATAVIOStandardDropDownList
    {
       
    }
}
