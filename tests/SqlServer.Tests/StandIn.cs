/*
 * Gives the tests the SQL Server endpoint and its default sa credentials, and builds connection
 * strings from them. Once per process, it also creates the test database, tables, procedures and
 * logins that the tests call. MakeFixtures connects to master with the default login and runs a
 * fixed list of MariaDB statements in order. A lock and a flag guard it, so test classes running
 * at the same time create the fixtures only once.
 */
using System;
using System.Data.SqlClient;

namespace SqlServer.Tests
{
    /// <summary>Where the SQL Server stand-in listens, and the test procedures the tests call through it. Needs stubs/SqlServer/start.sh to have run.</summary>
    public static class StandIn
    {
        /// <summary>
        /// Host and port in the comma form that SqlClient's DataSource takes; the config tool test
        /// passes the same value as its server name and expects it back in the written file.
        /// </summary>
        public const string Server = "127.0.0.1,14330";
        public const string Login = "sa", Password = "Renvivik#Sa2026";

        /// <summary>
        /// Pooling is off unless asked for, so every SqlConnection opened from this string logs in
        /// on its own rather than reusing a pooled connection. Each user and password given is
        /// therefore checked at Open. Open waits at most 10 seconds.
        /// </summary>
        public static string ConnectionString(string database, string user = Login, string password = Password, bool pooling = false)
            => new SqlConnectionStringBuilder { DataSource = Server, InitialCatalog = database, UserID = user, Password = password, Pooling = pooling, ConnectTimeout = 10 }.ConnectionString;

        /// <summary>
        /// Serialises MakeFixtures across threads; the flag below is only read and written while
        /// this lock is held.
        /// </summary>
        static readonly object _fixtureLock = new object();
        static bool _fixturesMade;

        /// <summary>Procedures of a test database StandInTest (MariaDB standintest_dbo), written through the stand-in itself.</summary>
        internal static void MakeFixtures()
        {
            lock (_fixtureLock)
            {
                // The flag is set only after every statement has run, so if one throws, the next
                // call runs the whole list again. The IF NOT EXISTS and OR REPLACE forms let a
                // rerun succeed, though replacing Notes drops its rows.
                if (_fixturesMade) return;
                using (var c = new SqlConnection(ConnectionString("master")))
                {
                    c.Open();
                    // Order matters: the database comes before its tables and procedures, and each
                    // user is created before its grant.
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
                        // the approle Renvivik.Common gives application Core (its password is the installation's placeholder)
                        "CREATE USER IF NOT EXISTS 'RenvivikCore'@'%' IDENTIFIED BY '{APPROLE-PASSWORD-PLACEHOLDER}'",
                        "GRANT SELECT, EXECUTE ON standintest_dbo.* TO 'RenvivikCore'@'%'",
                    })
                        using (var cmd = new SqlCommand(sql, c)) cmd.ExecuteNonQuery();
                }
                _fixturesMade = true;
            }
        }
    }
}
