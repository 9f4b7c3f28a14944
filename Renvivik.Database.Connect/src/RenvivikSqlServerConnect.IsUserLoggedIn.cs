using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.Database.Connect
{
    public static partial class RenvivikSqlServerConnect
    {
        /// <summary>
        /// A call belongs to a signed-in user when it carries the user's name, or when it connects
        /// as the Windows user of the process (integrated security). A session that expired has
        /// lost its user name.
        /// </summary>
        private static bool IsUserLoggedIn(RenvivikSqlParameters aParams)
        {
            if (aParams == null) { return false; }

            return !aParams.UserName.IIsNullOrEmpty(true) || aParams.WindowsAuthenticationFlag;
        }
    }
}
