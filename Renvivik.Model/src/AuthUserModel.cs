/*
 * Carries an authenticated user's identity, roles, tenant and database connection details as
 * public fields.
 */
using System.Collections.Generic;

namespace Renvivik.Model
{
    public class AuthUserModel
    {
        public GrantType Grant_Type;

        public string UserName;

        /// <summary>
        /// Not initialised here, so it is null until assigned. Once set, a HashSet with the default
        /// comparer keeps each role string once, matched case-sensitively.
        /// </summary>
        public HashSet<string> Roles;

        public string DatabaseServer;

        public string DatabaseName;

        public string TenantCode;

        public string connectionUsername;

        public string connectionPassword;

        public string ClientId;

        public int CommunityId;

        public bool IsCommunityAdmin;
    }
}
