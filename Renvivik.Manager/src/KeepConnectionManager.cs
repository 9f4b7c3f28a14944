/*
 * Holds one SQL connection together with the app-role cookie returned when it opened. Connect
 * opens a connection only if none is held. Disconnect unsets the app role with that cookie before
 * closing, then clears both fields so a later Connect opens a fresh connection.
 */
using System.Data.SqlClient;
using Renvivik.Database;
using Renvivik.Extensions;

namespace Renvivik.Manager
{
    public class KeepConnectionManager
    {
        public SqlConnection SqlConnection;
        private byte[] m_approleCookie;
         

        public void Connect()
        { 
            if (SqlConnection == null)
            {
                SqlConnection = DataAccessManager.GetSqlConnection(out m_approleCookie); 
            }
        }

        public void Disconnect()
        {
            if (SqlConnection != null)
            {
                SqlConnection.IUnsetApprole(m_approleCookie);
                DataAccessManager.CloseSqlConnection(SqlConnection);
                SqlConnection = null;
                m_approleCookie = null;
            }
        }  
    }
}
