using System.Data.SqlClient;

namespace Renvivik.Interface
{
    /// <summary>
    /// A SQL connection together with its transaction.
    /// </summary>
    public interface ISynSQLConnection
    {
        SqlConnection SqlConnection { get; set; }
        SqlTransaction SqlTrans { get; set; }
    }
}
