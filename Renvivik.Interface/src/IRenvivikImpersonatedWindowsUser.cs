using System;

namespace Renvivik.Interface
{
    /// <summary>
    /// A signed-in Windows user whose identity the thread takes on for a database call (WPI mode).
    /// </summary>
    public interface IRenvivikImpersonatedWindowsUser : IDisposable
    {
        void Impersonate();
        void Undo();
    }
}
