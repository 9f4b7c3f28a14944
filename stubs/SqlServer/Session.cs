// Stand-in for SQL Server (can't be had here): one client connection — login, SQL batches, RPCs, transactions — handed on to MariaDB.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    public class SqlError : Exception
    {
        public int Number; public byte Class;
        public SqlError(int number, byte cls, string message) : base(message) { Number = number; Class = cls; }
    }

    public partial class Session
    {
        readonly TcpClient _client;
        readonly TdsStream _ts;
        MySqlConnection _conn;
        string _user, _password, _loginDatabase;
        public string Database;              // SQL Server database name as the client knows it
        long _tranId;                         // current transaction descriptor, 0 = none
        long _tranCounter;
        string _tranName = "";
        readonly Stack<(byte[] Cookie, MySqlConnection Previous)> _approles = new Stack<(byte[], MySqlConnection)>();

        public Session(TcpClient client) { _client = client; _ts = new TdsStream(client.GetStream()); }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var msg = _ts.ReadMessage(out var type, out var status);
                    var w = new TdsWriter();
                    if ((status & 0x08) != 0 || (status & 0x10) != 0) ResetConnection(w, (status & 0x10) != 0);
                    switch (type)
                    {
                        case TdsStream.PreLogin: w = PreLoginReply(); break;
                        case TdsStream.Login7: if (!Login(msg, w)) { _ts.WriteMessage(TdsStream.Reply, w.ToArray()); return; } break;
                        case TdsStream.SqlBatch: Guard(w, TdsWriter.TokDone, () => Batch(msg, w)); break;
                        case TdsStream.Rpc: Guard(w, TdsWriter.TokDoneProc, () => Rpc(msg, w)); break;
                        case TdsStream.TransactionManager: Guard(w, TdsWriter.TokDone, () => TransactionRequest(msg, w)); break;
                        case TdsStream.Attention: w.Done(TdsWriter.TokDone, TdsWriter.DoneAttn, 0); break;
                        default: w.Message(true, 4002, 1, 16, "The incoming tabular data stream (TDS) protocol stream is incorrect."); w.Done(TdsWriter.TokDone, TdsWriter.DoneError, 0); break;
                    }
                    _ts.WriteMessage(TdsStream.Reply, w.ToArray());
                }
            }
            catch (System.IO.EndOfStreamException) { }
            catch (System.IO.IOException) { }
            catch (Exception e) { Console.Error.WriteLine("session: " + e); }
            finally
            {
                while (_approles.Count > 0) { var a = _approles.Pop(); _conn?.Dispose(); _conn = a.Previous; }
                _conn?.Dispose();
                _client.Dispose();
            }
        }

        /// <summary>Runs a request; a failure becomes an ERROR token and a DONE with the error bit.</summary>
        void Guard(TdsWriter w, byte doneToken, Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                var (num, cls, text) = ErrorOf(e);
                w.Message(true, num, 1, cls, text);
                w.Done(doneToken, TdsWriter.DoneError, 0);
            }
        }

        public static (int, byte, string) ErrorOf(Exception e)
        {
            if (e is SqlError se) return (se.Number, se.Class, se.Message);
            if (e is MySqlException me)
            {
                int n = me.Number;
                if (n == 1644) n = 50000;                  // SIGNAL SQLSTATE '45000' = RAISERROR
                else if (n == 1305) n = 2812;             // PROCEDURE does not exist
                else if (n == 1146) n = 208;              // table does not exist
                else if (n == 1062) n = 2627;             // duplicate key
                else if (n == 1451 || n == 1452) n = 547; // foreign key
                // Only the number is mapped. The message text stays MariaDB's own, the state is
                // always 1 and every MariaDB error gets class 16, whereas SQL Server's texts and
                // severities differ from error to error.
                return (n, 16, me.Message);
            }
            Console.Error.WriteLine("request failed: " + e);
            return (50000, 16, e.Message);
        }

        // ---------------- PRELOGIN / LOGIN7 ----------------
        TdsWriter PreLoginReply()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS, terminator
            var opts = new (byte tok, byte[] data)[] {
                (0, new byte[] { 13, 0, 0x0F, 0xA0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, new byte[0]), (4, new byte[] { 0 }) };
            var w = new TdsWriter();
            int off = opts.Length * 5 + 1;
            foreach (var o in opts) { w.U8(o.tok); w.U8(off >> 8); w.U8(off); w.U8(o.data.Length >> 8); w.U8(o.data.Length); off += o.data.Length; }
            w.U8(0xFF);
            foreach (var o in opts) w.Bytes(o.data);
            return w;
        }

        static string LoginField(TdsReader r, int at)
        {
            int off = BitConverter.ToUInt16(r.B, at), len = BitConverter.ToUInt16(r.B, at + 2);
            return len == 0 ? "" : Encoding.Unicode.GetString(r.B, off, len * 2);
        }

        bool Login(byte[] msg, TdsWriter w)
        {
            var r = new TdsReader(msg);
            int packetSize = BitConverter.ToInt32(msg, 8);
            _user = LoginField(r, 40);
            int poff = BitConverter.ToUInt16(msg, 44), plen = BitConverter.ToUInt16(msg, 46);
            var pw = new byte[plen * 2];
            for (int i = 0; i < pw.Length; i++) { int x = msg[poff + i] ^ 0xA5; pw[i] = (byte)(((x << 4) | (x >> 4)) & 0xFF); }
            _password = Encoding.Unicode.GetString(pw);
            _loginDatabase = LoginField(r, 68);
            if (_loginDatabase.Length == 0) _loginDatabase = "master";
            try
            {
                if (_user.Length == 0) throw new SqlError(18456, 14, "Login failed for user ''.");
                try { _conn = Server.OpenMariaDb(_user, _password, null); }
                catch (MySqlException e) when (e.Number == 1045 || e.Number == 1044 || e.Number == 1698)
                {
                    throw new SqlError(18456, 14, "Login failed for user '" + _user + "'.");
                }
                UseDatabase(_loginDatabase, w, "master", loginFailure: true);
            }
            catch (Exception e)
            {
                var (num, cls, text) = ErrorOf(e);
                w.Message(true, num, 1, cls, text);
                w.Done(TdsWriter.TokDone, TdsWriter.DoneError, 0);
                return false;
            }
            if (packetSize >= 512 && packetSize <= 32767) _ts.PacketSize = packetSize;
            w.EnvChangeString(2, "us_english", "");
            w.EnvChange(7, TdsType.DefaultCollation, new byte[0]);
            w.EnvChangeString(4, _ts.PacketSize.ToString(), "4096");
            var ack = new TdsWriter();
            ack.U8(1); ack.U8(0x74); ack.U8(0); ack.U8(0); ack.U8(4);
            ack.BVarChar("Microsoft SQL Server"); ack.U8(13); ack.U8(0); ack.U8(0x0F); ack.U8(0xA0);
            var a = ack.ToArray(); w.U8(0xAD); w.U16(a.Length); w.Bytes(a);
            w.Done(TdsWriter.TokDone, 0, 0);
            return true;
        }

        /// <summary>Switches to SQL Server database db: its MariaDB databases are db_schema; the default one is db_dbo.</summary>
        void UseDatabase(string db, TdsWriter w, string old, bool loginFailure = false)
        {
            db = SqlText.Unquote(db);
            if (!Server.DatabaseExists(_conn, db))
            {
                if (loginFailure) throw new SqlError(4060, 11, "Cannot open database \"" + db + "\" requested by the login. The login failed.");
                throw new SqlError(911, 16, "Database '" + db + "' does not exist. Make sure that the name is entered correctly.");
            }
            var dboDb = Server.MariaDbName(db, "dbo");
            if (Server.MariaDbExists(_conn, dboDb)) _conn.ChangeDatabase(dboDb);
            Database = db;
            w.EnvChangeString(1, db, old ?? "");
        }

        void ResetConnection(TdsWriter w, bool keepTransaction)
        {
            while (_approles.Count > 0) { var a = _approles.Pop(); _conn.Dispose(); _conn = a.Previous; }
            if (!keepTransaction)
            {
                // MariaDB's own reset: rolls back, drops temporary tables and user variables
                _conn.ResetConnectionAsync().GetAwaiter().GetResult();
                _tranId = 0;
            }
            if (!string.Equals(Database, _loginDatabase, StringComparison.OrdinalIgnoreCase)) UseDatabase(_loginDatabase, w, Database);
            w.EnvChange(18, new byte[0], new byte[0]);
        }

        void Exec(string sql)
        {
            using (var c = new MySqlCommand(sql, _conn)) c.ExecuteNonQuery();
        }

        // ---------------- transactions ----------------
        void TransactionRequest(byte[] msg, TdsWriter w)
        {
            var r = new TdsReader(msg);
            r.Pos = r.I32();
            int type = r.U16();
            switch (type)
            {
                case 5: // TM_BEGIN_XACT
                    {
                        int iso = r.U8();
                        // TDS isolation level 5 is SNAPSHOT, which is mapped to SERIALIZABLE here;
                        // level 0 and any out-of-range value leave the isolation level unchanged.
                        var iname = new[] { null, "READ UNCOMMITTED", "READ COMMITTED", "REPEATABLE READ", "SERIALIZABLE", "SERIALIZABLE" };
                        if (iso > 0 && iso < iname.Length) Exec("SET TRANSACTION ISOLATION LEVEL " + iname[iso]);
                        _tranName = r.End ? "" : TmName(r);
                        BeginTransaction(w);
                        break;
                    }
                case 7: // TM_COMMIT_XACT
                case 8: // TM_ROLLBACK_XACT
                    {
                        var savepoint = r.End ? "" : TmName(r);
                        int flags = r.End ? 0 : r.U8();
                        if (type == 8 && savepoint.Length > 0 && savepoint != _tranName && _tranId != 0)
                            Exec("ROLLBACK TO SAVEPOINT `" + savepoint.Replace("`", "``") + "`");   // SqlTransaction.Rollback(name)
                        else if (_tranId != 0)
                        {
                            Exec(type == 7 ? "COMMIT" : "ROLLBACK");
                            w.EnvChange(type == 7 ? 9 : 10, new byte[0], BitConverter.GetBytes(_tranId));
                            _tranId = 0;
                        }
                        if ((flags & 1) != 0) BeginTransaction(w);
                        break;
                    }
                case 9: // TM_SAVE_XACT
                    Exec("SAVEPOINT `" + TmName(r).Replace("`", "``") + "`");
                    break;
                default:
                    throw new SqlError(50000, 16, "Transaction request " + type + " is not supported by the stand-in.");
            }
            w.Done(TdsWriter.TokDone, 0, 0);
        }

        /// <summary>A transaction name in a TM request: its length byte counts bytes, not characters.</summary>
        static string TmName(TdsReader r) => r.Ucs2(r.U8() / 2);

        void BeginTransaction(TdsWriter w)
        {
            Exec("START TRANSACTION");
            _tranId = ++_tranCounter + ((long)Environment.ProcessId << 32);
            w.EnvChange(8, BitConverter.GetBytes(_tranId), new byte[0]);
        }

        // ---------------- SQL batch ----------------
        void Batch(byte[] msg, TdsWriter w)
        {
            var r = new TdsReader(msg);
            r.Pos = r.I32();
            var text = r.Ucs2((msg.Length - r.Pos) / 2);
            RunText(text, null, w, TdsWriter.TokDone);
        }

        /// <summary>Runs T-SQL text (a batch or sp_executesql's statement) after the plain rewrites.</summary>
        void RunText(string text, List<MySqlParameter> ps, TdsWriter w, byte doneToken)
        {
            var use = System.Text.RegularExpressions.Regex.Match(text, @"^\s*use\s+(\[[^\]]+\]|\S+)\s*;?\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (use.Success) { UseDatabase(use.Groups[1].Value, w, Database); w.Done(doneToken, 0, 0); return; }
            var tran = System.Text.RegularExpressions.Regex.Match(text, @"^\s*(begin\s+tran(saction)?|commit(\s+tran(saction)?)?|rollback(\s+tran(saction)?)?)\s*;?\s*$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (tran.Success)
            {
                var verb = tran.Value.Trim().ToLowerInvariant();
                // BEGIN TRAN does not nest here: a second one runs START TRANSACTION, which in
                // MariaDB commits the open transaction. A COMMIT or ROLLBACK with no open
                // transaction is silently accepted. SQL Server instead counts nesting in
                // @@TRANCOUNT and raises an error for an unmatched COMMIT or ROLLBACK.
                if (verb.StartsWith("begin")) BeginTransaction(w);
                else if (_tranId != 0)
                {
                    bool commit = verb.StartsWith("commit");
                    Exec(commit ? "COMMIT" : "ROLLBACK");
                    w.EnvChange(commit ? 9 : 10, new byte[0], BitConverter.GetBytes(_tranId)); _tranId = 0;
                }
                w.Done(doneToken, 0, 0); return;
            }
            // A table-valued function is a MariaDB procedure of that name returning one result set:
            // "SELECT * FROM dbo.fnX(args)" becomes "CALL `db_dbo`.`fnX`(args)".
            var tvf = System.Text.RegularExpressions.Regex.Match(text, @"^\s*SELECT\s+\*\s+FROM\s+((?:\[[^\]]+\]|[\w$#]+)(?:\.(?:\[[^\]]+\]|[\w$#]*)){0,2})\s*(?:\((.*)\))?\s*;?\s*$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            ProcInfo fn = null;
            if (tvf.Success)
            {
                var parts = SqlText.SplitName(tvf.Groups[1].Value);
                fn = GetProc(parts.Length >= 3 ? parts[parts.Length - 3] : "", parts.Length >= 2 ? parts[parts.Length - 2] : "", parts[parts.Length - 1]);
            }
            var sql = fn != null
                ? "CALL `" + fn.MariaDb + "`.`" + fn.Name + "`(" + SqlText.Rewrite(tvf.Groups[2].Value, this) + ")"
                : SqlText.Rewrite(text, this);
            if (sql.Trim().Length == 0) { w.Done(doneToken, 0, 0); return; }
            using (var cmd = new MySqlCommand(sql, _conn))
            {
                if (ps != null) cmd.Parameters.AddRange(ps.ToArray());
                long affected = StreamResults(cmd, w, doneToken == TdsWriter.TokDone ? TdsWriter.TokDone : TdsWriter.TokDoneInProc, out bool anyResult);
                w.Done(doneToken, affected >= 0 && !anyResult ? TdsWriter.DoneCount : 0, Math.Max(affected, 0));
            }
        }

        /// <summary>Sends every result set of cmd (COLMETADATA, ROWs, DONE with more-bit); returns records affected.</summary>
        long StreamResults(MySqlCommand cmd, TdsWriter w, byte doneToken, out bool anyResult)
        {
            anyResult = false;
            using (var rd = cmd.ExecuteReader())
            {
                do
                {
                    if (rd.FieldCount == 0) continue;
                    anyResult = true;
                    var schema = rd.GetColumnSchema();
                    var types = new TdsType[rd.FieldCount];
                    var names = new string[rd.FieldCount];
                    for (int i = 0; i < types.Length; i++)
                    {
                        var c = schema[i];
                        types[i] = TdsType.ForColumn(rd.GetFieldType(i), c.DataTypeName, c.ColumnSize ?? 0, c.NumericPrecision ?? 0, c.NumericScale ?? 0);
                        names[i] = c.ColumnName ?? "";
                        // SQL Server's FOR XML column name: the column is xml (what ExecuteXmlReader reads)
                        if (names[i].StartsWith("XML_F52E2B61", StringComparison.OrdinalIgnoreCase)) types[i] = new TdsType { Type = TdsType.XML, Len = 0xFFFF };
                    }
                    long rows = 0;
                    WriteColMetadata(w, types, names);
                    while (rd.Read())
                    {
                        w.U8(0xD1);
                        for (int i = 0; i < types.Length; i++)
                        {
                            object v;
                            try { v = rd.IsDBNull(i) ? null : rd.GetValue(i); }
                            catch (InvalidCastException) { v = null; }
                            types[i].WriteValue(w, v);
                        }
                        rows++;
                    }
                    w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, rows);
                } while (rd.NextResult());
                return rd.RecordsAffected;
            }
        }

        public static void WriteColMetadata(TdsWriter w, TdsType[] types, string[] names)
        {
            w.U8(0x81); w.U16(types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                w.I32(0); w.U16(0x0009);
                types[i].Write(w);
                w.BVarChar(names[i]);
            }
        }

        public static void WriteResultSet(TdsWriter w, byte doneToken, TdsType[] types, string[] names, List<object[]> rows)
        {
            WriteColMetadata(w, types, names);
            foreach (var row in rows)
            {
                w.U8(0xD1);
                for (int i = 0; i < types.Length; i++) types[i].WriteValue(w, row[i]);
            }
            w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, rows.Count);
        }

        public MySqlConnection Connection => _conn;

        // ---------------- application roles ----------------
        byte[] SetAppRole(string role, string password)
        {
            MySqlConnection rc;
            // An application role is imitated by logging into MariaDB as the role on a new
            // connection. While the role is active, temporary tables, user variables and any open
            // transaction of the earlier connection are therefore not seen, whereas SQL Server
            // only changes the security context of the same session.
            try { rc = Server.OpenMariaDb(role, password, _conn.Database); }
            catch (MySqlException)
            {
                throw new SqlError(15281, 16, "Application role '" + role + "' could not be activated: wrong name or password.");
            }
            var cookie = RandomNumberGenerator.GetBytes(36);
            _approles.Push((cookie, _conn));
            _conn = rc;
            return cookie;
        }

        void UnsetAppRole(byte[] cookie)
        {
            if (_approles.Count == 0 || cookie == null || !_approles.Peek().Cookie.SequenceEqual(cookie))
                throw new SqlError(15422, 16, "Application roles can only be deactivated with the cookie of the role that is active.");
            var a = _approles.Pop();
            _conn.Dispose();
            _conn = a.Previous;
        }
    }
}
