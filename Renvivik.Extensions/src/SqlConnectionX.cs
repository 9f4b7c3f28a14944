using System.Data;
using System.Data.SqlClient;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Contains general extensions for an object
    /// </summary>
    public static class SqlConnectionX
    {
        /// <summary>
        /// Unsets the <see cref="SqlConnection"/> ApplicationRoleCookie
        /// </summary>
        /// <param name="sqlConn"><see cref="SqlConnection"/></param>
        /// <param name="appRoleCookie">The ApplicationRoleCookie <see cref="byte"/></param>
        public static void IUnsetApprole(this SqlConnection sqlConn, byte[] appRoleCookie)
        {
            if (sqlConn == null) { return; }
            if (appRoleCookie == null) { return; }
            // A null connection or a null or empty cookie makes this a silent no-op.
            if (appRoleCookie.Length < 1) { return; }

            using (SqlCommand cmd = new SqlCommand("sys.sp_unsetapprole", sqlConn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add(new SqlParameter()
                {
                    Direction = ParameterDirection.Input,
                    ParameterName = "@cookie",
                    Value = appRoleCookie
                });

                // The cookie must be the one sp_setapprole returned on this same connection.
                // ExecuteNonQuery throws if the connection is not open.
                cmd.ExecuteNonQuery();
            }
        }
    }
}
