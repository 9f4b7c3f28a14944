using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;
using Renvivik.Interface;

namespace Renvivik.Model
{
    /// <summary>
    /// A Windows user signed in with domain, name and password, whose identity the thread takes on
    /// for a database call (AuthenticationMode "WPI", integrated security as that user). Signing in
    /// also starts the first impersonation; Undo ends it, Impersonate starts it again.
    /// </summary>
    [Serializable]
    public class RenvivikImpersonatedWindowsUser : IRenvivikImpersonatedWindowsUser
    {
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword, int dwLogonType, int dwLogonProvider, out IntPtr phToken);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        [NonSerialized]
        private IntPtr m_Token;

        [NonSerialized]
        private WindowsImpersonationContext m_Context;

        public string Domain { get; private set; }

        public string UserName { get; private set; }

        /// <summary>
        /// Signs the user in and starts impersonating; a refused sign-in throws Win32Exception.
        /// </summary>
        public RenvivikImpersonatedWindowsUser(string domain, string userName, string password)
        {
            Domain = domain;
            UserName = userName;

            if (!LogonUser(userName, string.IsNullOrEmpty(domain) ? "." : domain, password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out m_Token))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), string.Format("Windows sign-in failed for {0}\\{1}.", domain, userName));
            }

            Impersonate();
        }

        public void Impersonate()
        {
            if (m_Context != null || m_Token == IntPtr.Zero) { return; }

            m_Context = WindowsIdentity.Impersonate(m_Token);
        }

        public void Undo()
        {
            if (m_Context == null) { return; }

            m_Context.Undo();
            m_Context.Dispose();
            m_Context = null;
        }

        public void Dispose()
        {
            Undo();

            if (m_Token != IntPtr.Zero)
            {
                CloseHandle(m_Token);
                m_Token = IntPtr.Zero;
            }
        }
    }
}
