// Stand-in for Ninject.Web (outside code that can't be had): the HttpApplication base that creates the
// kernel at application start and then calls OnApplicationStarted; disposes it at application end.
using System.Web;

namespace Ninject.Web
{
    public abstract class NinjectHttpApplication : HttpApplication
    {
        private static IKernel _kernel;

        /// <summary>The application's kernel (created once at application start).</summary>
        public static IKernel Kernel
        {
            get { return _kernel; }
        }

        /// <summary>Called by ASP.NET when the application starts (found by name).</summary>
        public void Application_Start()
        {
            lock (typeof(NinjectHttpApplication))
            {
                if (_kernel == null)
                {
                    _kernel = CreateKernel();
                }
            }

            OnApplicationStarted();
        }

        /// <summary>Called by ASP.NET when the application ends (found by name).</summary>
        public void Application_End()
        {
            OnApplicationStopped();
            lock (typeof(NinjectHttpApplication))
            {
                if (_kernel != null)
                {
                    _kernel.Dispose();
                    _kernel = null;
                }
            }
        }

        protected abstract IKernel CreateKernel();

        protected virtual void OnApplicationStarted()
        {
        }

        protected virtual void OnApplicationStopped()
        {
        }
    }
}
