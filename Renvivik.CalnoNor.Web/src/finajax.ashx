<%@ WebHandler Language="C#" Class="Renvivik.CalnoNor.Web.finajaxHandler" %>
// finajax is written as a page (finajax.ashx.cs); as the handler of this .ashx it also needs the session it reads.
namespace Renvivik.CalnoNor.Web
{
    public class finajaxHandler : finajax, System.Web.SessionState.IRequiresSessionState { }
}
