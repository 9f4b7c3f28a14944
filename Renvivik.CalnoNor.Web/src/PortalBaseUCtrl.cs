
using Renvivik.Common.SynComPort;
using Renvivik.Utilities;
using Renvivik.CalnoNor.Manager;
using Renvivik.Model;
using System.Web;
namespace Renvivik.CalnoNor.Web
{
	/// <summary>
	/// Base UserControl used for User Controls of Commonportal
	/// </summary>
	public class PortalBaseUctrl : PortalBaseErrorHandlingUCtrl
	{
		/// <summary>
		/// Gets a value indicating whether [site debug mode flag].
		/// </summary>
		/// <value>
		/// <c>true</c> if [site debug mode flag]; otherwise, <c>false</c>.
		/// </value>
        public bool SiteDebugModeFlag => HttpContext.Current.IsDebuggingEnabled;
	}
}
