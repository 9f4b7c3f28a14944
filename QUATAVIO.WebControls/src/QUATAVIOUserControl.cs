/*
 * User control base with QUATAVIOControlLoad, an empty virtual hook that subclasses can override.
 */
using System.Web;
using System.Web.UI;

namespace QUATAVIO.WebControls
{
    public   class QUATAVIOUserControl : UserControl
    {

        public virtual void QUATAVIOControlLoad()
        { }
         
    }
}
