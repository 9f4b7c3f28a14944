// Stand-in for Ninject (outside code that can't be had): the kernel the portal's Global creates.
// The portal binds nothing, so the kernel holds no bindings; it only lives as long as the application.
using System;

namespace Ninject
{
    /// <summary>The dependency-injection kernel.</summary>
    public interface IKernel : IDisposable
    {
    }

    /// <summary>The default kernel.</summary>
    public class StandardKernel : IKernel
    {
        public void Dispose()
        {
        }
    }
}
