using System.Collections.Generic;
using Renvivik.Common.Database;
using Renvivik.Extensions;

// ReSharper disable once CheckNamespace
namespace Renvivik.Database
{
    public static partial class SynComPortDataAccessManager
    {
        /// <summary>
        /// Calls a scalar database function that takes no arguments and returns its value as text
        /// ("" for no row or NULL). The dbo and frjs schemas run on the main database, the others
        /// on the finance database, as for the table-valued overload.
        /// </summary>
        public static string RunDatabaseFunction(DatabaseEnums.dbFunctions fn, DatabaseEnums.dbSchemas schema = DatabaseEnums.dbSchemas.dbo)
        {
            var sql = string.Format("SELECT {0}.{1}()", schema.GetStringValue(), fn);
            var rtn = schema.IIsIn(DatabaseEnums.dbSchemas.dbo, DatabaseEnums.dbSchemas.frjs)
                ? RunGeneralQuery(sql, new Dictionary<string, object>())
                : RunGeneralFinanceQuery(sql, new Dictionary<string, object>());

            return rtn.Rows.Count > 0 ? rtn.Rows[0][0].IToString("") : string.Empty;
        }
    }
}
