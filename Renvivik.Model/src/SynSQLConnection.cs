/*
 * Keeps a SqlConnection together with a SqlTransaction through ISynSQLConnection.
 */
using System.Data.SqlClient;

namespace Renvivik.Model
{
    public class SynSQLConnection : Interface.ISynSQLConnection
    {
        /// <summary>
        /// The class declares no dispose or close logic for either object.
        /// </summary>
        public SqlConnection SqlConnection { get; set; }

        public SqlTransaction SqlTrans { get; set; }
    }
}
