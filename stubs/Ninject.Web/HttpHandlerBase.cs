// Stand-in for Ninject.Web (outside code that can't be had): the IHttpHandler base whose
// ProcessRequest hands the request on to the derived handler's DoProcessRequest.
using System.Web;

namespace Ninject.Web
{
    public abstract class HttpHandlerBase : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            DoProcessRequest(context);
        }

        protected abstract void DoProcessRequest(HttpContext context);

        public abstract bool IsReusable { get; }
    }
}
