// Stand-in for SQL Server (can't be had here): RPC requests — stored procedures as MariaDB CALLs, sp_executesql,
// sp_setapprole/sp_unsetapprole and the parameter metadata SqlCommandBuilder.DeriveParameters asks for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    public class RpcParam
    {
        public string Name; public bool Output; public bool Default; public TdsType Type; public object Value;
        public string Bare => Name.TrimStart('@');
    }

    public partial class Session
    {
        void Rpc(byte[] msg, TdsWriter w)
        {
            var r = new TdsReader(msg);
            r.Pos = r.I32();
            while (!r.End)
            {
                string name; int procId = 0;
                int nlen = r.U16();
                if (nlen == 0xFFFF) { procId = r.U16(); name = ""; } else name = r.Ucs2(nlen);
                // The option flags, such as WITH RECOMPILE or the no-metadata flag, are read and
                // then ignored here, whereas SQL Server acts on them.
                r.U16(); // option flags
                var ps = new List<RpcParam>();
                while (!r.End && r.B[r.Pos] != 0xFF && r.B[r.Pos] != 0x80)
                {
                    var p = new RpcParam { Name = r.BVarChar() };
                    int status = r.U8();
                    p.Output = (status & 1) != 0; p.Default = (status & 2) != 0;
                    p.Type = TdsType.Read(r);
                    p.Value = p.Type.ReadValue(r);
                    ps.Add(p);
                }
                bool more = !r.End;
                if (more) r.U8();
                try { OneRpc(name, procId, ps, w, more); }
                catch (Exception e)
                {
                    var (num, cls, text) = ErrorOf(e);
                    w.Message(true, num, 1, cls, text, name);
                    w.Done(TdsWriter.TokDoneProc, TdsWriter.DoneError | (more ? TdsWriter.DoneMore : 0), 0);
                }
            }
        }

        void OneRpc(string name, int procId, List<RpcParam> ps, TdsWriter w, bool more)
        {
            var parts = SqlText.SplitName(name);
            // Of the numbered system procedures, only 10 (sp_executesql) is recognized here. Any
            // other ProcID leaves the name empty and ends in the "could not find stored procedure"
            // error, whereas SQL Server runs them. This includes sp_prepexec and sp_execute, which
            // SqlClient sends for a prepared command.
            string proc = procId == 10 ? "sp_executesql" : parts[parts.Length - 1];
            switch (proc.ToLowerInvariant())
            {
                case "sp_executesql":
                    {
                        var text = Convert.ToString(ps[0].Value);
                        // The second parameter, which holds the parameter declarations, is skipped
                        // and never checked, so declared types, sizes and OUTPUT markers have no
                        // effect. No RETURNVALUE tokens follow, so output parameters of
                        // sp_executesql get no value back, unlike SQL Server.
                        var mps = ps.Skip(2).Where(p => !p.Name.StartsWith("@__")).Select(p => new MySqlParameter(p.Name, ToMySql(p.Value))).ToList();
                        RunText(text, mps, w, TdsWriter.TokDoneInProc);
                        w.ReturnStatus(0);
                        w.Done(TdsWriter.TokDoneProc, more ? TdsWriter.DoneMore : 0, 0);
                        return;
                    }
                case "sp_setapprole":
                    {
                        var role = Convert.ToString(Find(ps, "rolename")?.Value ?? ps.ElementAtOrDefault(0)?.Value);
                        var pwd = Convert.ToString(Find(ps, "password")?.Value ?? ps.ElementAtOrDefault(1)?.Value);
                        var cookie = SetAppRole(role, pwd);
                        w.ReturnStatus(0);
                        var cp = ps.FirstOrDefault(p => p.Output);
                        // The cookie goes to the first output parameter whatever @fCreateCookie
                        // says, and @encrypt is ignored, whereas SQL Server creates a cookie only
                        // when @fCreateCookie is true.
                        if (cp != null) ReturnValue(w, ps.IndexOf(cp), cp, cookie);
                        w.Done(TdsWriter.TokDoneProc, more ? TdsWriter.DoneMore : 0, 0);
                        return;
                    }
                case "sp_unsetapprole":
                    UnsetAppRole((Find(ps, "cookie") ?? ps.FirstOrDefault())?.Value as byte[]);
                    w.ReturnStatus(0);
                    w.Done(TdsWriter.TokDoneProc, more ? TdsWriter.DoneMore : 0, 0);
                    return;
                case "sp_procedure_params_100_managed":
                case "sp_procedure_params_managed":
                case "sp_procedure_params_rowset":
                    {
                        string db = parts.Length >= 3 && parts[parts.Length - 3].Length > 0 ? parts[parts.Length - 3] : Database;
                        ProcedureParams(db, Convert.ToString(Find(ps, "procedure_schema")?.Value), Convert.ToString(Find(ps, "procedure_name")?.Value), w);
                        w.ReturnStatus(0);
                        w.Done(TdsWriter.TokDoneProc, more ? TdsWriter.DoneMore : 0, 0);
                        return;
                    }
            }
            CallProcedure(parts, ps, w, more);
        }

        static RpcParam Find(List<RpcParam> ps, string bare) => ps.FirstOrDefault(p => string.Equals(p.Bare, bare, StringComparison.OrdinalIgnoreCase));

        static object ToMySql(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is Guid g) return g.ToString();
            return v;
        }

        void ReturnValue(TdsWriter w, int ordinal, RpcParam p, object value)
        {
            var t = p.Type.ForOutput();
            w.U8(0xAC); w.U16(ordinal); w.BVarChar(p.Name); w.U8(1); w.I32(0); w.U16(0x0009);
            t.Write(w);
            t.WriteValue(w, value);
        }

        // ---------------- procedures ----------------
        public class ProcInfo
        {
            public string MariaDb, Name, SqlDb, Schema;
            public List<(string Name, string Mode, string DataType, string Dtd, long? CharLen, int? Precision, int? Scale, int? DtPrecision)> Params = new();
            public Dictionary<string, string> Defaults = new(StringComparer.OrdinalIgnoreCase);
            public Dictionary<string, string> Types = new(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Finds procedure parts (…, db, schema, name) in MariaDB database db_schema, with its comment's defaults and types.</summary>
        ProcInfo GetProc(string sqlDb, string schema, string name)
        {
            if (string.IsNullOrEmpty(sqlDb)) sqlDb = Database;
            if (string.IsNullOrEmpty(schema)) schema = "dbo";
            var info = new ProcInfo { SqlDb = sqlDb, Schema = schema, MariaDb = Server.MariaDbName(sqlDb, schema), Name = name };
            string comment = null;
            using (var c = new MySqlCommand("SELECT ROUTINE_NAME, ROUTINE_COMMENT FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = @s AND ROUTINE_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE'", _conn))
            {
                c.Parameters.AddWithValue("@s", info.MariaDb); c.Parameters.AddWithValue("@n", name);
                using (var rd = c.ExecuteReader())
                {
                    if (!rd.Read()) return null;
                    info.Name = rd.GetString(0); comment = rd.IsDBNull(1) ? "" : rd.GetString(1);
                }
            }
            using (var c = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE, DATA_TYPE, DTD_IDENTIFIER, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, DATETIME_PRECISION FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = @s AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", _conn))
            {
                c.Parameters.AddWithValue("@s", info.MariaDb); c.Parameters.AddWithValue("@n", info.Name);
                using (var rd = c.ExecuteReader())
                    while (rd.Read())
                        info.Params.Add((rd.GetString(0), rd.GetString(1), rd.GetString(2).ToLowerInvariant(), rd.GetString(3).ToLowerInvariant(),
                            rd.IsDBNull(4) ? (long?)null : Convert.ToInt64(rd.GetValue(4)), rd.IsDBNull(5) ? (int?)null : Convert.ToInt32(rd.GetValue(5)),
                            rd.IsDBNull(6) ? (int?)null : Convert.ToInt32(rd.GetValue(6)), rd.IsDBNull(7) ? (int?)null : Convert.ToInt32(rd.GetValue(7))));
            }
            // comment: "defaults: A=0, B='x'; types: C=money, D=dbo.IntList"
            foreach (var section in comment.Split(';'))
            {
                int colon = section.IndexOf(':'); if (colon < 0) continue;
                var key = section.Substring(0, colon).Trim().ToLowerInvariant();
                var target = key == "defaults" ? info.Defaults : key == "types" ? info.Types : null;
                if (target == null) continue;
                foreach (var item in SqlText.SplitTopLevel(section.Substring(colon + 1), ','))
                {
                    int eq = item.IndexOf('='); if (eq < 0) continue;
                    target[item.Substring(0, eq).Trim().TrimStart('@')] = item.Substring(eq + 1).Trim();
                }
            }
            return info;
        }

        ProcInfo ResolveProc(string[] parts)
        {
            string name = parts[parts.Length - 1];
            string schema = parts.Length >= 2 ? parts[parts.Length - 2] : "";
            string db = parts.Length >= 3 ? parts[parts.Length - 3] : "";
            var info = GetProc(db, schema, name);
            if (info == null) throw new SqlError(2812, 16, "Could not find stored procedure '" + string.Join(".", parts.Where(x => x.Length > 0)) + "'.");
            return info;
        }

        void CallProcedure(string[] parts, List<RpcParam> ps, TdsWriter w, bool more)
        {
            var info = ResolveProc(parts);
            // Every parameter must carry a name that matches one of the procedure's. A nameless
            // positional parameter, which SQL Server binds by its position, fails here with error
            // 8145.
            foreach (var p in ps)
                if (!info.Params.Any(x => string.Equals(x.Name, p.Bare, StringComparison.OrdinalIgnoreCase)) || p.Bare.Equals("RETURN_VALUE", StringComparison.OrdinalIgnoreCase))
                    throw new SqlError(8145, 16, p.Name + " is not a parameter for procedure " + info.Name + ".");
            var pre = new StringBuilder();
            var args = new List<string>();
            var cmd = new MySqlCommand { Connection = _conn };
            var outVars = new List<(RpcParam P, string Var)>();
            string rvVar = null;
            var tempTables = new List<string>();
            int i = 0;
            foreach (var pi in info.Params)
            {
                i++;
                if (pi.Name.Equals("RETURN_VALUE", StringComparison.OrdinalIgnoreCase)) { rvVar = "@__rv"; args.Add(rvVar); pre.Append("SET @__rv = NULL; "); continue; }
                var cp = ps.FirstOrDefault(p => string.Equals(p.Bare, pi.Name, StringComparison.OrdinalIgnoreCase));
                string valueSql;
                if (cp != null && cp.Value is List<object[]> rows)
                {
                    valueSql = "@__p" + i;
                    string table = CreateTvpTable(info, cp, rows);
                    tempTables.Add(table);
                    cmd.Parameters.AddWithValue(valueSql, pi.Name);
                }
                else if (cp == null || (cp.Default && cp.Value == null))
                    valueSql = info.Defaults.TryGetValue(pi.Name, out var d) ? d : "NULL";
                else
                {
                    valueSql = "@__p" + i;
                    cmd.Parameters.AddWithValue(valueSql, ToMySql(cp.Value));
                }
                if (pi.Mode == "IN") { args.Add(valueSql); continue; }
                var v = "@__o" + i;
                pre.Append("SET ").Append(v).Append(" = ").Append(valueSql).Append("; ");
                args.Add(v);
                if (cp != null && cp.Output) outVars.Add((cp, v));
            }
            cmd.CommandText = pre + "CALL `" + info.MariaDb + "`.`" + info.Name + "`(" + string.Join(", ", args) + ")";
            long affected;
            try
            {
                using (cmd) affected = StreamResults(cmd, w, TdsWriter.TokDoneInProc, out _);
            }
            finally
            {
                foreach (var t in tempTables) Exec("DROP TEMPORARY TABLE IF EXISTS " + t);
            }
            int returnStatus = 0;
            var outValues = new object[outVars.Count];
            if (outVars.Count > 0 || rvVar != null)
            {
                var sel = outVars.Select(o => o.Var).ToList();
                if (rvVar != null) sel.Add(rvVar);
                using (var c = new MySqlCommand("SELECT " + string.Join(", ", sel), _conn))
                using (var rd = c.ExecuteReader())
                {
                    rd.Read();
                    for (int k = 0; k < outVars.Count; k++) outValues[k] = rd.IsDBNull(k) ? null : rd.GetValue(k);
                    if (rvVar != null && !rd.IsDBNull(outVars.Count)) returnStatus = Convert.ToInt32(rd.GetValue(outVars.Count));
                }
            }
            w.ReturnStatus(returnStatus);
            for (int k = 0; k < outVars.Count; k++) ReturnValue(w, ps.IndexOf(outVars[k].P), outVars[k].P, outValues[k]);
            w.Done(TdsWriter.TokDoneProc, (more ? TdsWriter.DoneMore : 0) | (affected >= 0 ? TdsWriter.DoneCount : 0), Math.Max(0, affected));
        }

        /// <summary>A table-valued parameter becomes a temporary table named after the parameter, in the procedure's
        /// database, shaped LIKE the MariaDB table that defines the table type (db_schema.TypeName).</summary>
        string CreateTvpTable(ProcInfo info, RpcParam p, List<object[]> rows)
        {
            var typeName = p.Type.TvpTypeName;
            if (string.IsNullOrEmpty(typeName)) info.Types.TryGetValue(p.Bare, out typeName);
            var tparts = SqlText.SplitName(typeName ?? "");
            string tdb = Server.MariaDbName(info.SqlDb, tparts.Length >= 2 && tparts[tparts.Length - 2].Length > 0 ? tparts[tparts.Length - 2] : "dbo");
            string table = "`" + info.MariaDb + "`.`" + p.Bare + "`";
            Exec("DROP TEMPORARY TABLE IF EXISTS " + table);
            Exec("CREATE TEMPORARY TABLE " + table + " LIKE `" + tdb + "`.`" + tparts[tparts.Length - 1] + "`");
            if (rows.Count == 0) return table;
            var cols = new List<string>();
            using (var c = new MySqlCommand("SELECT * FROM " + table + " LIMIT 0", _conn))
            using (var rd = c.ExecuteReader())
                for (int k = 0; k < rd.FieldCount; k++) cols.Add("`" + rd.GetName(k) + "`");
            foreach (var row in rows)
            {
                using (var c = new MySqlCommand { Connection = _conn })
                {
                    var names = new List<string>(); var vals = new List<string>();
                    for (int k = 0; k < row.Length && k < cols.Count; k++)
                    {
                        if (p.Type.TvpColumns[k].IsDefault) continue;
                        names.Add(cols[k]); vals.Add("@v" + k);
                        c.Parameters.AddWithValue("@v" + k, ToMySql(row[k]));
                    }
                    c.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", vals) + ")";
                    c.ExecuteNonQuery();
                }
            }
            return table;
        }

        /// <summary>The result of [db].[sys].[sp_procedure_params_100_managed]: one row per parameter, @RETURN_VALUE first.</summary>
        void ProcedureParams(string db, string schema, string name, TdsWriter w)
        {
            var names = new[] { "PROCEDURE_CATALOG", "PROCEDURE_SCHEMA", "PROCEDURE_NAME", "PARAMETER_NAME", "ORDINAL_POSITION", "PARAMETER_TYPE", "PARAMETER_HASDEFAULT",
                "PARAMETER_DEFAULT", "IS_NULLABLE", "MANAGED_DATA_TYPE", "CHARACTER_MAXIMUM_LENGTH", "CHARACTER_OCTET_LENGTH", "NUMERIC_PRECISION", "NUMERIC_SCALE",
                "DESCRIPTION", "TYPE_CATALOG_NAME", "TYPE_SCHEMA_NAME", "TYPE_NAME", "XML_CATALOGNAME", "XML_SCHEMANAME", "XML_SCHEMACOLLECTIONNAME", "SS_DATETIME_PRECISION" };
            TdsType S(int n) => new TdsType { Type = TdsType.NVARCHAR, Len = n * 2 };
            TdsType I(int n) => new TdsType { Type = TdsType.INTN, Len = n };
            var types = new[] { S(128), S(128), S(128), S(128), I(4), I(2), new TdsType { Type = TdsType.BITN, Len = 1 }, S(4000), new TdsType { Type = TdsType.BITN, Len = 1 },
                I(2), I(4), I(4), I(2), I(2), S(128), S(128), S(128), S(128), S(128), S(128), S(128), I(4) };
            var rows = new List<object[]>();
            var info = GetProc(db, schema, name);
            if (info != null)
            {
                object[] Row(string pname, int ord, short ptype, short sqlDbType, int? len, short prec, short scale, string tcat, string tschema, string tname, int? dtprec)
                    => new object[] { info.SqlDb, info.Schema, info.Name, pname, ord, ptype, false, null, true, sqlDbType, len, len, prec, scale, null, tcat, tschema, tname, null, null, null, dtprec };
                rows.Add(Row("@RETURN_VALUE", 0, 4, 8, null, 10, 0, null, null, "int", null));
                int ord = 0;
                foreach (var p in info.Params)
                {
                    if (p.Name.Equals("RETURN_VALUE", StringComparison.OrdinalIgnoreCase)) continue;
                    ord++;
                    short ptype = (short)(p.Mode == "IN" ? 1 : 2);
                    info.Types.TryGetValue(p.Name, out var over);
                    var (dbType, len, prec, scale, tname) = SqlDbTypeOf(p.DataType, p.Dtd, p.CharLen, p.Precision, p.Scale, over);
                    string tcat = null, tsch = null;
                    if (dbType == 30)
                    {
                        var tp = SqlText.SplitName(over);
                        tcat = info.SqlDb; tsch = tp.Length >= 2 ? tp[tp.Length - 2] : "dbo"; tname = tp[tp.Length - 1];
                    }
                    int? dtp = dbType == 32 || dbType == 33 || dbType == 34 ? (p.DtPrecision ?? 7) : (int?)null;
                    rows.Add(Row("@" + p.Name, ord, ptype, dbType, len, prec, scale, tcat, tsch, tname, dtp));
                }
            }
            WriteResultSet(w, TdsWriter.TokDoneInProc, types, names, rows);
        }

        /// <summary>SqlDbType (as number), size, precision, scale and type name for a MariaDB parameter type.</summary>
        static (short, int?, short, short, string) SqlDbTypeOf(string dataType, string dtd, long? charLen, int? precision, int? scale, string over)
        {
            int? Len(int max) => charLen == null ? (int?)null : charLen > max ? -1 : (int)charLen;
            if (!string.IsNullOrEmpty(over))
            {
                if (over.Contains('.')) return (30, null, 0, 0, over);
                switch (over.ToLowerInvariant())
                {
                    case "money": return (9, null, 19, 4, "money");
                    case "smallmoney": return (17, null, 10, 4, "smallmoney");
                    case "xml": return (25, -1, 0, 0, "xml");
                    case "varbinary": return (21, Len(8000) ?? -1, 0, 0, "varbinary");
                    case "varchar": return (22, Len(8000) ?? -1, 0, 0, "varchar");
                    case "char": return (3, Len(8000), 0, 0, "char");
                    case "datetime2": return (33, null, 0, 0, "datetime2");
                    case "datetimeoffset": return (34, null, 0, 0, "datetimeoffset");
                    case "smalldatetime": return (15, null, 0, 0, "smalldatetime");
                    case "tinyint": return (20, null, 3, 0, "tinyint");
                    case "uniqueidentifier": return (14, null, 0, 0, "uniqueidentifier");
                    case "bit": return (2, null, 1, 0, "bit");
                }
            }
            switch (dataType)
            {
                case "int": case "integer": case "mediumint": return dtd.Contains("unsigned") && dataType == "int" ? ((short)0, null, 19, 0, "bigint") : ((short)8, null, 10, 0, "int");
                case "bigint": return (0, null, 19, 0, "bigint");
                case "smallint": return (16, null, 5, 0, "smallint");
                case "tinyint": return dtd.StartsWith("tinyint(1)") ? ((short)2, null, 1, 0, "bit") : dtd.Contains("unsigned") ? ((short)20, null, 3, 0, "tinyint") : ((short)16, null, 5, 0, "smallint");
                case "bit": case "boolean": case "bool": return (2, null, 1, 0, "bit");
                case "decimal": case "numeric": return ((short)5, (int?)null, (short)(precision ?? 18), (short)(scale ?? 0), "decimal");
                case "double": case "real": return (6, null, 53, 0, "float");
                case "float": return (13, null, 24, 0, "real");
                case "datetime": case "timestamp": return (4, null, 23, 3, "datetime");
                case "date": return (31, null, 10, 0, "date");
                case "time": return (32, null, 16, 7, "time");
                case "uuid": return (14, null, 0, 0, "uniqueidentifier");
                case "char": if (charLen == 36) return (14, null, 0, 0, "uniqueidentifier"); return (10, Len(4000), 0, 0, "nchar");
                case "varchar": return (12, Len(4000), 0, 0, "nvarchar");
                case "tinytext": case "text": case "mediumtext": case "longtext": case "json": return (12, -1, 0, 0, "nvarchar");
                case "binary": return (1, Len(8000), 0, 0, "binary");
                case "varbinary": return (21, Len(8000), 0, 0, "varbinary");
                case "tinyblob": case "blob": case "mediumblob": case "longblob": return (21, -1, 0, 0, "varbinary");
            }
            return (12, -1, 0, 0, "nvarchar");
        }
    }
}
