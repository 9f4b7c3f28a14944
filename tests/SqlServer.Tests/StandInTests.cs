using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>The SQL Server stand-in as System.Data.SqlClient (Mono) sees it. Needs stubs/SqlServer/start.sh to have run.</summary>
    public class StandInTests
    {
        public const string Server = "127.0.0.1,14330";
        public const string Login = "sa", Password = "Renvivik#Sa2026";

        public static string ConnectionString(string database, string user = Login, string password = Password, bool pooling = false)
            => new SqlConnectionStringBuilder { DataSource = Server, InitialCatalog = database, UserID = user, Password = password, Pooling = pooling, ConnectTimeout = 10 }.ConnectionString;

        static readonly object _fixtureLock = new object();
        static bool _fixturesMade;

        /// <summary>Procedures of a test database StandInTest (MariaDB standintest_dbo), written through the stand-in itself.</summary>
        internal static void MakeFixtures()
        {
            lock (_fixtureLock)
            {
                if (_fixturesMade) return;
                using (var c = new SqlConnection(ConnectionString("master")))
                {
                    c.Open();
                    foreach (var sql in new[] {
                        "CREATE DATABASE IF NOT EXISTS standintest_dbo",
                        "CREATE TABLE IF NOT EXISTS standintest_dbo.IntList (Value INT NOT NULL)",
                        "CREATE OR REPLACE TABLE standintest_dbo.Notes (NoteSeq INT AUTO_INCREMENT PRIMARY KEY, Note VARCHAR(100) NOT NULL, DoneFlag BIT(1) NOT NULL DEFAULT 0, Amount DECIMAL(19,4) NULL)",
                        @"CREATE OR REPLACE PROCEDURE standintest_dbo.spTestTypes (IN IntValue INT, IN BigValue BIGINT, IN SmallValue SMALLINT,
                            IN TinyValue TINYINT UNSIGNED, IN Flag TINYINT(1), IN Amount DECIMAL(12,2), IN Price DECIMAL(19,4), IN Ratio DOUBLE,
                            IN Stamp DATETIME(3), IN DayValue DATE, IN TimeValue TIME(6), IN Stamp2 DATETIME(6), IN Id CHAR(36), IN Name VARCHAR(50),
                            IN LongName LONGTEXT, IN Code CHAR(3), IN Data VARBINARY(100), IN BigData LONGBLOB, IN Doc LONGTEXT,
                            INOUT Total INT, OUT Message VARCHAR(200), OUT RETURN_VALUE INT)
                          COMMENT 'defaults: Name=''nobody'', SmallValue=7; types: Price=money, Doc=xml'
                          BEGIN
                            SELECT IntValue, BigValue, SmallValue, TinyValue, Flag, Amount, Price, Ratio, Stamp, DayValue, TimeValue, Stamp2,
                                   Id, Name, LongName, Code, Data, BigData, Doc;
                            SELECT 'second' AS Which UNION ALL SELECT 'third';
                            SET Total = Total + IntValue;
                            SET Message = CONCAT('hello ', Name);
                            SET RETURN_VALUE = 5;
                          END",
                        @"CREATE OR REPLACE PROCEDURE standintest_dbo.spTestFail (IN Reason VARCHAR(100))
                          BEGIN
                            SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = Reason;
                          END",
                        @"CREATE OR REPLACE PROCEDURE standintest_dbo.spTestTvp (IN Ids VARCHAR(64), IN Factor INT)
                          COMMENT 'types: Ids=dbo.IntList'
                          BEGIN
                            SELECT SUM(i.Value) * Factor AS Total, COUNT(*) AS Cnt FROM Ids i;
                          END",
                        @"CREATE OR REPLACE PROCEDURE standintest_dbo.fnTestPairs (IN Upto INT)
                          BEGIN
                            SELECT n.Seq AS Code, CONCAT('item ', n.Seq) AS Description FROM (SELECT 1 AS Seq UNION ALL SELECT 2 UNION ALL SELECT 3) n WHERE n.Seq <= Upto;
                          END",
                        "CREATE USER IF NOT EXISTS 'StandInTestRole'@'%' IDENTIFIED BY 'Role#Pw1'",
                        "GRANT SELECT ON standintest_dbo.* TO 'StandInTestRole'@'%'",
                        // the approle 026 gives application Core (its password is the installation's placeholder)
                        "CREATE USER IF NOT EXISTS 'RenvivikCore'@'%' IDENTIFIED BY '{APPROLE-PASSWORD-PLACEHOLDER}'",
                        "GRANT SELECT, EXECUTE ON standintest_dbo.* TO 'RenvivikCore'@'%'",
                    })
                        using (var cmd = new SqlCommand(sql, c)) cmd.ExecuteNonQuery();
                }
                _fixturesMade = true;
            }
        }

        static SqlConnection Open(string database)
        {
            MakeFixtures();
            var c = new SqlConnection(ConnectionString(database));
            c.Open();
            return c;
        }

        [Fact]
        public void DatabaseListThroughDerivedParameters()
        {
            using (var c = Open("master"))
            using (var cmd = new SqlCommand("spSynGetDatabaseList", c) { CommandType = CommandType.StoredProcedure })
            {
                SqlCommandBuilder.DeriveParameters(cmd);
                Assert.Equal(new[] { "@RETURN_VALUE", "@ShowRenvivikShared" }, cmd.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName));
                Assert.Equal(SqlDbType.Bit, cmd.Parameters["@ShowRenvivikShared"].SqlDbType);
                var t = new DataTable();
                new SqlDataAdapter(cmd).Fill(t);                     // no value: the procedure's default (0) applies
                Assert.Contains("Renvivik", t.Rows.Cast<DataRow>().Select(r => (string)r["DatabaseName"]));
                Assert.DoesNotContain("RenvivikShared", t.Rows.Cast<DataRow>().Select(r => (string)r["DatabaseName"]));
                cmd.Parameters["@ShowRenvivikShared"].Value = true;
                t = new DataTable();
                new SqlDataAdapter(cmd).Fill(t);
                Assert.Contains("RenvivikShared", t.Rows.Cast<DataRow>().Select(r => (string)r["DatabaseName"]));
            }
        }

        [Fact]
        public void WrongPasswordIsLoginFailure()
        {
            var e = Assert.Throws<SqlException>(() => { using (var c = new SqlConnection(ConnectionString("master", Login, "wrong"))) c.Open(); });
            Assert.Equal(18456, e.Number);
        }

        [Fact]
        public void UnknownDatabaseCannotBeOpened()
        {
            var e = Assert.Throws<SqlException>(() => { using (var c = new SqlConnection(ConnectionString("NoSuchDatabase"))) c.Open(); });
            Assert.Equal(4060, e.Number);
        }

        [Fact]
        public void EveryParameterTypeOutputsReturnValueAndSeveralResultSets()
        {
            using (var c = Open("StandInTest"))
            using (var cmd = new SqlCommand("[StandInTest].[dbo].[spTestTypes]", c) { CommandType = CommandType.StoredProcedure })
            {
                SqlCommandBuilder.DeriveParameters(cmd);
                var p = cmd.Parameters;
                Assert.Equal(ParameterDirection.ReturnValue, p["@RETURN_VALUE"].Direction);
                Assert.Equal(ParameterDirection.InputOutput, p["@Total"].Direction);
                Assert.Equal(SqlDbType.Money, p["@Price"].SqlDbType);
                Assert.Equal(SqlDbType.Xml, p["@Doc"].SqlDbType);
                Assert.Equal(SqlDbType.UniqueIdentifier, p["@Id"].SqlDbType);
                Assert.Equal(SqlDbType.Decimal, p["@Amount"].SqlDbType);
                Assert.Equal((byte)2, p["@Amount"].Scale);
                Assert.Equal(-1, p["@LongName"].Size);
                var id = Guid.NewGuid();
                var stamp = new DateTime(2024, 2, 29, 13, 45, 10, 500);
                p["@IntValue"].Value = 42; p["@BigValue"].Value = 1L << 40; p["@TinyValue"].Value = (byte)200; p["@Flag"].Value = true;
                p["@Amount"].Value = 1234.56m; p["@Price"].Value = 9.9999m; p["@Ratio"].Value = 0.25; p["@Stamp"].Value = stamp;
                p["@DayValue"].Value = new DateTime(2024, 3, 1); p["@TimeValue"].Value = new TimeSpan(0, 7, 30, 15, 250);
                p["@Stamp2"].Value = stamp.AddTicks(1234560); p["@Id"].Value = id; p["@LongName"].Value = new string('x', 9000);
                p["@Code"].Value = "ABC"; p["@Data"].Value = new byte[] { 1, 2, 3 }; p["@BigData"].Value = Enumerable.Range(0, 10000).Select(i => (byte)i).ToArray();
                p["@Doc"].Value = "<a b=\"1\"/>"; p["@Total"].Value = 8;
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(42, r["IntValue"]); Assert.Equal(1L << 40, r["BigValue"]); Assert.Equal((short)7, r["SmallValue"]);
                    Assert.Equal((byte)200, r["TinyValue"]); Assert.Equal(true, r["Flag"]); Assert.Equal(1234.56m, r["Amount"]);
                    Assert.Equal(9.9999m, r["Price"]); Assert.Equal(0.25, r["Ratio"]); Assert.Equal(stamp, r["Stamp"]);
                    Assert.Equal(new DateTime(2024, 3, 1), r["DayValue"]); Assert.Equal(new TimeSpan(0, 7, 30, 15, 250), r["TimeValue"]);
                    Assert.Equal(id, r["Id"]); Assert.Equal("nobody", r["Name"]); Assert.Equal(9000, ((string)r["LongName"]).Length);
                    Assert.Equal("ABC", r["Code"]); Assert.Equal(new byte[] { 1, 2, 3 }, r["Data"]); Assert.Equal(10000, ((byte[])r["BigData"]).Length);
                    Assert.Equal("<a b=\"1\"/>", r["Doc"]);
                    Assert.True(r.NextResult());
                    var which = new List<string>(); while (r.Read()) which.Add(r.GetString(0));
                    Assert.Equal(new[] { "second", "third" }, which);
                    Assert.False(r.NextResult());
                }
                Assert.Equal(50, p["@Total"].Value);
                Assert.Equal("hello nobody", p["@Message"].Value);
                Assert.Equal(5, p["@RETURN_VALUE"].Value);
            }
        }

        [Fact]
        public void ProcedureErrorComesBackAsSqlException()
        {
            using (var c = Open("StandInTest"))
            using (var cmd = new SqlCommand("dbo.spTestFail", c) { CommandType = CommandType.StoredProcedure })
            {
                cmd.Parameters.AddWithValue("@Reason", "Debtor not found");
                var e = Assert.Throws<SqlException>(() => cmd.ExecuteNonQuery());
                Assert.Equal(50000, e.Number);
                Assert.Contains("Debtor not found", e.Message);
                // the connection stays usable
                using (var ok = new SqlCommand("SELECT 1", c)) Assert.Equal(1, Convert.ToInt32(ok.ExecuteScalar()));
            }
        }

        [Fact]
        public void UnknownProcedureIsError2812()
        {
            using (var c = Open("StandInTest"))
            using (var cmd = new SqlCommand("dbo.spNoSuchProcedure", c) { CommandType = CommandType.StoredProcedure })
                Assert.Equal(2812, Assert.Throws<SqlException>(() => cmd.ExecuteNonQuery()).Number);
        }

        [Fact]
        public void TableValuedParameter()
        {
            using (var c = Open("StandInTest"))
            using (var cmd = new SqlCommand("dbo.spTestTvp", c) { CommandType = CommandType.StoredProcedure })
            {
                var t = new DataTable(); t.Columns.Add("Value", typeof(int));
                foreach (var v in new[] { 3, 4, 5 }) t.Rows.Add(v);
                cmd.Parameters.Add(new SqlParameter("@Ids", SqlDbType.Structured) { TypeName = "dbo.IntList", Value = t });
                cmd.Parameters.AddWithValue("@Factor", 10);
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(120m, Convert.ToDecimal(r["Total"]));
                    Assert.Equal(3L, Convert.ToInt64(r["Cnt"]));
                }
            }
        }

        [Fact]
        public void SqlBatchesAreRewrittenForMariaDb()
        {
            using (var c = Open("Renvivik"))
            {
                using (var cmd = new SqlCommand("SELECT dbo.fnTenantCode('Renvivik')", c)) Assert.Equal("RVK01", cmd.ExecuteScalar());
                using (var cmd = new SqlCommand("SELECT TOP 1 [DatabaseName] FROM [dbo].[DatabaseInfo] WHERE ISNULL(TenantCode, '') <> '' AND DatabaseVersion <= @v", c))
                {
                    cmd.Parameters.AddWithValue("@v", "99");                 // sent as sp_executesql
                    Assert.Equal("Renvivik", cmd.ExecuteScalar());
                }
                using (var cmd = new SqlCommand("SELECT CONVERT(VARCHAR(MAX), 12) AS A, CAST('2024-03-01' AS DATETIME) AS B, CONVERT(INT, '7', 0) AS C", c))
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(new DateTime(2024, 3, 1), r["B"]);
                    Assert.Equal(7L, Convert.ToInt64(r["C"]));
                }
                using (var cmd = new SqlCommand("SELECT CheckSynUserCanConnect = 1", c))
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("CheckSynUserCanConnect", r.GetName(0));
                }
                using (var cmd = new SqlCommand("SELECT x.ServerName FROM RenvivikShared..xreplSQLServers x WHERE x.ServerName = '127.0.0.1,14330'", c))
                    Assert.Equal("127.0.0.1,14330", cmd.ExecuteScalar());
            }
        }

        [Fact]
        public void TableValuedFunctionInABatch()
        {
            using (var c = Open("StandInTest"))
            using (var cmd = new SqlCommand("Select * FROM dbo.fnTestPairs(@Upto)", c))
            {
                cmd.Parameters.AddWithValue("@Upto", 2);
                var t = new DataTable();
                new SqlDataAdapter(cmd).Fill(t);
                Assert.Equal(new[] { "item 1", "item 2" }, t.Rows.Cast<DataRow>().Select(r => (string)r["Description"]));
            }
        }

        [Fact]
        public void TransactionRollsBack()
        {
            using (var c = Open("StandInTest"))
            {
                int Count(SqlTransaction t = null) { using (var cmd = new SqlCommand("SELECT COUNT(*) FROM dbo.Notes WHERE Note = 'rolled back'", c, t)) return Convert.ToInt32(cmd.ExecuteScalar()); }
                int before = Count();
                using (var tx = c.BeginTransaction())
                {
                    using (var cmd = new SqlCommand("INSERT INTO dbo.Notes (Note) VALUES (@n)", c, tx))
                    {
                        cmd.Parameters.AddWithValue("@n", "rolled back");
                        Assert.Equal(1, cmd.ExecuteNonQuery());
                    }
                    tx.Rollback();
                }
                Assert.Equal(before, Count());
                using (var tx = c.BeginTransaction("outer"))
                {
                    using (var cmd = new SqlCommand("INSERT INTO dbo.Notes (Note) VALUES ('rolled back')", c, tx)) cmd.ExecuteNonQuery();
                    tx.Save("half");
                    using (var cmd = new SqlCommand("INSERT INTO dbo.Notes (Note) VALUES ('rolled back')", c, tx)) cmd.ExecuteNonQuery();
                    tx.Rollback("half");
                    Assert.Equal(before + 1, Count(tx));
                    tx.Rollback();
                }
                Assert.Equal(before, Count());
                using (var cmd = new SqlCommand("INSERT INTO dbo.Notes (Note, DoneFlag, Amount) VALUES ('kept', 1, 12.5); SELECT DoneFlag, Amount FROM dbo.Notes WHERE NoteSeq = SCOPE_IDENTITY()", c))
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(true, r["DoneFlag"]);
                    Assert.Equal(12.5m, r["Amount"]);
                }
            }
        }

        [Fact]
        public void ApplicationRoleWithCookie()
        {
            using (var c = Open("StandInTest"))
            {
                var set = new SqlCommand("sys.sp_setapprole", c) { CommandType = CommandType.StoredProcedure };
                set.Parameters.Add(new SqlParameter("@rolename", "StandInTestRole"));
                set.Parameters.Add(new SqlParameter("@password", "Role#Pw1"));
                set.Parameters.Add(new SqlParameter("@fCreateCookie", DbType.Boolean) { Value = true });
                set.Parameters.Add(new SqlParameter("@cookie", SqlDbType.VarBinary, 8000) { Direction = ParameterDirection.Output });
                set.ExecuteNonQuery();
                var cookie = (byte[])set.Parameters["@cookie"].Value;
                Assert.NotEmpty(cookie);
                using (var who = new SqlCommand("SELECT CURRENT_USER()", c)) Assert.StartsWith("StandInTestRole@", (string)who.ExecuteScalar());
                var unset = new SqlCommand("sys.sp_unsetapprole", c) { CommandType = CommandType.StoredProcedure };
                unset.Parameters.Add(new SqlParameter("@cookie", cookie));
                unset.ExecuteNonQuery();
                using (var who = new SqlCommand("SELECT CURRENT_USER()", c)) Assert.StartsWith("sa@", (string)who.ExecuteScalar());
            }
        }

        [Fact]
        public void WrongApplicationRolePasswordFails()
        {
            using (var c = Open("StandInTest"))
            {
                var set = new SqlCommand("sys.sp_setapprole", c) { CommandType = CommandType.StoredProcedure };
                set.Parameters.Add(new SqlParameter("@rolename", "StandInTestRole"));
                set.Parameters.Add(new SqlParameter("@password", "wrong"));
                Assert.Throws<SqlException>(() => set.ExecuteNonQuery());
            }
        }

        [Fact]
        public void ForXmlColumnReadsAsXml()
        {
            using (var c = Open("StandInTest"))
            using (var cmd = new SqlCommand("SELECT CONCAT('<r a=\"', 1 + 1, '\"/>') AS \"XML_F52E2B61-18A1-11d1-B105-00805F49916B\"", c))
            using (var x = cmd.ExecuteXmlReader())
            {
                Assert.True(x.Read());
                Assert.Equal("<r a=\"2\" />", x.ReadOuterXml());
            }
        }

        [Fact]
        public void ApplicationAccountLogsInToItsDatabase()
        {
            using (var c = new SqlConnection(ConnectionString("Renvivik", "RenvivikPortalUser", "Portal#Rvk2026")))
            {
                c.Open();
                using (var cmd = new SqlCommand("dbo.spsSynDatabases", c) { CommandType = CommandType.StoredProcedure })
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal("dbo", r["SchemaName"]);
                }
            }
        }

        [Fact]
        public void PooledConnectionIsResetToItsDatabase()
        {
            MakeFixtures();
            var cs = ConnectionString("StandInTest", pooling: true);
            using (var c = new SqlConnection(cs))
            {
                c.Open();
                c.ChangeDatabase("Renvivik");
                Assert.Equal("Renvivik", c.Database);
            }
            using (var c = new SqlConnection(cs))
            {
                c.Open();
                using (var cmd = new SqlCommand("SELECT COUNT(*) FROM dbo.Notes", c)) cmd.ExecuteScalar();   // dbo is StandInTest's again
                using (var cmd = new SqlCommand("SELECT COUNT(*) FROM Notes", c)) cmd.ExecuteScalar();
                Assert.Equal("StandInTest", c.Database);
            }
        }
    }
}
