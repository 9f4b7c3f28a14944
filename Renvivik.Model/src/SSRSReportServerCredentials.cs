using System.Net;
using System.Security.Principal;
using Microsoft.Reporting.WebForms;






namespace Renvivik.Model
{
    /// <summary>
    /// Supplies fixed Windows network credentials to the report viewer; forms authentication and
    /// impersonation are not used.
    /// </summary>
    public class SSRSReportServerCredentials : IReportServerCredentials
    {
        private string _userName;
        private string _passWord;
        private string _domain;
        private string _urlWithNoAsmx;

        public SSRSReportServerCredentials(string userName, string passWord, string domain, string urlWithNoAsmx)
        {
            _userName = userName;
            _passWord = passWord;
            _domain = domain;
            _urlWithNoAsmx = urlWithNoAsmx;
        }

        public bool GetFormsCredentials(out Cookie authCookie, out string userName, out string password,
            out string authority)
        {
            // Returning false tells the report viewer not to use forms authentication.
            authCookie = null;
            userName = "";
            password = "";
            authority = "";
            return false;
        }

        /// <summary>
        /// Null means no Windows identity is impersonated; NetworkCredentials is used instead.
        /// </summary>
        public WindowsIdentity ImpersonationUser => null;

        public ICredentials NetworkCredentials
        {
            get
            {
                // The second argument has to be Negotiate to enable Kerberos.
                // This means the Report Server URL needs to be added to the Windows > AD user account for the client
                // AND the user needs to be granted ROLE_SsrsBrowser
                var netCreds = new CredentialCache
                {
                    {
                        new System.Uri(_urlWithNoAsmx), "Negotiate", new NetworkCredential
                        {
                            UserName = this._userName,
                            Password = this._passWord,
                            Domain = this._domain
                        }
                    }
                };
                // A new cache is built on each read. The URI must be absolute, or the Uri
                // constructor throws.
                return netCreds;
            }
        }
    }
}
