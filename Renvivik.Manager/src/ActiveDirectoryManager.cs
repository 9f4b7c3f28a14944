using System;
using System.DirectoryServices.AccountManagement;
using System.Text.RegularExpressions;

namespace Renvivik.Manager
{
    public static class ActiveDirectoryManager
    {
        /// <summary>
        /// Greedy match up to the last backslash keeps only what follows it: "CORP\jsmith" becomes
        /// "jsmith". With no backslash there is no match and the text is unchanged.
        /// </summary>
        static readonly Regex __rx_StripDomain = new Regex(@".*\\(.*)", RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Compiled);
		/// <summary>
		/// The mirror of __rx_StripDomain: it keeps what comes before the last backslash, so
		/// "CORP\jsmith" becomes "CORP".
		/// </summary>
		static readonly Regex __rx_StripUserName = new Regex(@"(.*)\\.*", RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.Compiled);

        #region Authenticate

        /// <summary>
        /// Authenticate
        /// </summary>
        /// <param name="userNameWithDomain">userNameWithDomain</param>
        /// <param name="password">password</param>
        /// <param name="errorMsg">errorMsg</param>
        /// <returns>true/false</returns>
        public static bool Authenticate(string userNameWithDomain, string password, ref string errorMsg)
        {
            // For "CORP\jsmith" the index is 4 and the domain is "CORP". With no backslash the
            // whole string is passed as the domain.
            int separatorIndex = userNameWithDomain.IndexOf("\\");
            return Authenticate(userNameWithDomain, password, separatorIndex >= 0 ? userNameWithDomain.Substring(0, separatorIndex) : userNameWithDomain, ref errorMsg);
        }

        /// <summary>
        /// Authenticate
        /// </summary>
        /// <param name="userName">userName</param>
        /// <param name="password">password</param>
        /// <param name="domain">domain</param>
        /// <param name="errorMsg">errorMsg</param>
        /// <returns>true/false</returns>
        public static bool Authenticate(string userName, string password, string domain, ref string errorMsg)
        {
            bool succeeded = false;

            try
            {
                userName = __rx_StripDomain.Replace(userName, "$1");
                domain = __rx_StripUserName.Replace(domain, "$1");

                using (var context = new PrincipalContext(ContextType.Domain, domain))
                {
                    // An empty password is rejected unless the configured method is ADNoPassword.
                    // Because of the short-circuit, ValidateCredentials is then never called.
                    succeeded = (!string.IsNullOrEmpty(password) || SessionManager.Model.ConfigFileDatabase.AuthenticationMethod == Renvivik.Common.RenvivikCommon.AuthenticationMethodEnum.ADNoPassword) && context.ValidateCredentials(userName, password);
                }
            }
            catch (Exception ex)
            {
                // Errors such as an unreachable domain are reported through errorMsg instead of
                // being thrown.
                errorMsg = ex.Message;
                succeeded = false;
            }
            return succeeded;
        }
        #endregion // Authenticate
    }
}
