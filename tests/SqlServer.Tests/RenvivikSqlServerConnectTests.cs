/*
 * Runs RenvivikSqlServerConnect against the databases named through StandIn. Each test gets a
 * parameter object from Params, sets either a stored procedure name or SQL text, and adds items
 * named without the '@'. It then calls one connect method and checks three things: the rows it
 * returns, the output and return values written back into the items, and the callback values.
 * Params turns application roles off. The last two tests turn them back on to see the role set on
 * the connection and then unset.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Renvivik.Common;
using Renvivik.Database.Connect;
using Renvivik.Interface;
using Renvivik.Interface.Database.Connect;
using Renvivik.Model;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>The stand-in through the program's own way to SQL Server, Renvivik.Database.Connect's RenvivikSqlServerConnect.</summary>
    public class RenvivikSqlServerConnectTests
    {
        /// <summary>
        /// Calls StandIn.MakeFixtures before building every test's parameters. The optional
        /// password lets the connection test pass a wrong one. IgnoreApproleFlag keeps each call on
        /// the login itself unless a test clears it.
        /// </summary>
        static RenvivikSqlParameters Params(string database, string password = StandIn.Password)
        {
            StandIn.MakeFixtures();
            return new RenvivikSqlParameters(database, StandIn.Server, false, StandIn.Login, password) { IgnoreApproleFlag = true };
        }

        [Fact]
        public void GetSqlDataTableDerivesParametersAndSendsTheItems()
        {
            var p = Params("master");
            p.StoredProcName = "spSynGetDatabaseList";
            // Given as "ShowRenvivikShared"; the connect code adds the '@' prefix, which the async
            // test relies on when it reads "@Total" straight from the command.
            p.AddParamItem("ShowRenvivikShared", 1);
            var names = RenvivikSqlServerConnect.GetSqlDataTable(p).Rows.Cast<DataRow>().Select(r => (string)r["DatabaseName"]).ToList();
            Assert.Contains("Renvivik", names);
            Assert.Contains("RenvivikShared", names);
        }

        [Fact]
        public void ExecuteSqlReturnsOutputsReturnValueAndScalar()
        {
            var p = Params("StandInTest");
            p.StoredProcName = "dbo.spTestTypes";
            p.AddParamItem("IntValue", 2);
            p.AddParamItem("Id", Guid.NewGuid().ToString());           // a Guid given as text, as callers do
            // An InputOutput item both sends 40 and receives the procedure's value, so p["Total"]
            // no longer holds 40 after the call.
            p.AddParamItem("Total", 40, ParameterDirection.InputOutput);
            // An Output item starts as null. No Name item is sent here, and the message comes back
            // as "hello nobody"; the Dapper test sends "Dapper" and gets "hello Dapper".
            p.AddParamItem("Message", null, ParameterDirection.Output);
            int result = -1; string message = null;
            // The callback receives the return value and the message, which are kept in locals and
            // checked below.
            var scalar = RenvivikSqlServerConnect.ExecuteSql(p, (r, m) => { result = r; message = m; });
            Assert.Equal(2, scalar);                                     // first column of the first row
            Assert.Equal(42, p["Total"].ParamValue);
            Assert.Equal("hello nobody", p["Message"].ParamValue);
            Assert.Equal(5, result);                                     // @RETURN_VALUE
            Assert.Equal("hello nobody", message);
        }

        [Fact]
        public void ExecuteSqlWithAsyncCallbackReturnsAndTheCallbackEndsTheCall()
        {
            var p = Params("StandInTest");
            p.StoredProcName = "dbo.spTestTypes";
            p.AddParamItem("IntValue", 2);
            p.AddParamItem("Total", 40, ParameterDirection.InputOutput);
            var done = new System.Threading.ManualResetEvent(false);
            object total = null;
            // In async mode ExecuteSql starts the command and returns at once. The callback gets
            // the parameter object as AsyncState, so it must end the command, read outputs from
            // SqlCommand itself and close the connection.
            p.IsAsyncCallback = true;
            p.AsyncCallback = ar =>
            {
                var q = (RenvivikSqlParameters)ar.AsyncState;
                q.SqlCommand.EndExecuteNonQuery(ar);
                total = q.SqlCommand.Parameters["@Total"].Value;
                q.SqlCommand.Connection.Close();
                done.Set();
            };
            Assert.Null(RenvivikSqlServerConnect.ExecuteSql(p));         // no second execution while the first is pending
            // Waits at most ten seconds; a callback that never runs fails the test here instead of
            // hanging it.
            Assert.True(done.WaitOne(10000));
            Assert.Equal(42, total);                                     // the callback ended the call and read its output
        }

        [Fact]
        public void GetSqlDataSetFillsEveryResultSet()
        {
            var p = Params("StandInTest");
            // A bracketed three-part name is accepted as the procedure name.
            p.StoredProcName = "[StandInTest].[dbo].[spTestTypes]";
            p.AddParamItem("IntValue", 1);
            p.AddParamItem("Total", 0, ParameterDirection.InputOutput);
            var ds = RenvivikSqlServerConnect.GetSqlDataSet(p);
            // Both result sets become tables; the second holds the rows "second" and "third", in
            // that order.
            Assert.Equal(2, ds.Tables.Count);
            Assert.Equal(new[] { "second", "third" }, ds.Tables[1].Rows.Cast<DataRow>().Select(r => (string)r["Which"]));
            Assert.Equal(1, p["Total"].ParamValue);
        }

        [Fact]
        public void ProcedureErrorReachesTheCaller()
        {
            var p = Params("StandInTest");
            p.StoredProcName = "dbo.spTestFail";
            p.AddParamItem("Reason", "No such debtor");
            var e = Assert.Throws<SqlException>(() => RenvivikSqlServerConnect.GetSqlDataTable(p));
            Assert.Equal(50000, e.Number);                               // SIGNAL SQLSTATE '45000' is RAISERROR's 50000
            Assert.Equal("No such debtor", e.Errors[0].Message);
        }

        [Fact]
        public void SqlBatchThroughGetSqlDataTableFromQuery()
        {
            var p = Params("Renvivik");
            // SQLText runs a batch instead of a procedure; its @name is matched by the item
            // "name".
            p.SQLText = "SELECT dbo.fnTenantCode(@name) AS TenantCode";
            p.AddParamItem("name", "Renvivik");
            Assert.Equal("RVK01", RenvivikSqlServerConnect.GetSqlDataTableFromQuery(p).Rows[0]["TenantCode"]);
        }

        /// <summary>
        /// Dapper maps the result's Code and Description columns to these properties by name.
        /// </summary>
        public class Pair { public int Code { get; set; } public string Description { get; set; } }

        [Fact]
        public void DapperQueryOfAProcedureWithOutput()
        {
            var p = Params("StandInTest");
            p.StoredProcName = "dbo.spTestTypes";
            p.AddParamItem("IntValue", 3);
            p.AddParamItem("Name", "Dapper");
            p.AddParamItem("Message", null, ParameterDirection.Output);
            // Output items are still written back after a Dapper query, as the Message check
            // shows.
            var rows = RenvivikSqlServerConnect.Query<dynamic>(p).ToList();
            Assert.Equal(3, (int)rows[0].IntValue);
            Assert.Equal("hello Dapper", p["Message"].ParamValue);

            var q = Params("StandInTest");
            q.SQLText = "SELECT * FROM dbo.fnTestPairs(@Upto)";
            q.AddParamItem("Upto", 3);
            // A query against a table function maps each row to a Pair; Upto 3 gives codes 1, 2
            // and 3.
            Assert.Equal(new[] { 1, 2, 3 }, RenvivikSqlServerConnect.Query<Pair>(q).Select(x => x.Code));
        }

        [Fact]
        public void DapperMultiMapRunsAProcedureWhoseNameDoesNotStartWithSp()
        {
            var p = Params("StandInTest");
            p.StoredProcName = "dbo.fnTestPairs";
            p.AddParamItem("Upto", 2);
            // Splitting at "Description" gives two Pairs per row, and the map returns the first
            // one's Code, so Upto 2 yields 1 and 2.
            Assert.Equal(new[] { 1, 2 }, RenvivikSqlServerConnect.Query<Pair, Pair, int>(p, (a, b) => a.Code, "Description"));
        }

        [Fact]
        public void TestConnectionFailsOnWrongPassword()
        {
            // A failed login is reported as false instead of an exception.
            Assert.True(RenvivikSqlServerConnect.TestConnection(Params("master")));
            Assert.False(RenvivikSqlServerConnect.TestConnection(Params("master", "wrong")));
        }

        [Fact]
        public void ApproleIsSetForTheCallAndUnsetAfterIt()
        {
            var p = Params("StandInTest");
            p.IgnoreApproleFlag = false;
            // QUATAVIOApp picks the role that is set, and CURRENT_USER() then reports
            // RenvivikCore.
            p.QUATAVIOApp = RenvivikCommon.QUATAVIOApplication.Core;
            p.SQLText = "SELECT CURRENT_USER() AS U";
            var who = (string)RenvivikSqlServerConnect.GetSqlDataTableFromQuery(p).Rows[0]["U"];
            Assert.StartsWith("RenvivikCore@", who);
            // After the query the role is unset and its cookie cleared.
            Assert.Null(p.ApproleCookie);                               // unset again with its cookie
        }

        /// <summary>
        /// Approle is given p itself, since RenvivikSqlParameters can stand for an IApprole.
        /// </summary>
        class ConnectionStringManager : IDatabaseConnectionStringManager { public string ConnectionString { get; set; } public IApprole Approle { get; set; } }

        [Fact]
        public void ApproleIsSetOnTheConnectionMadeFromAConnectionStringManager()
        {
            var p = Params("StandInTest");
            p.IgnoreApproleFlag = false;
            p.QUATAVIOApp = RenvivikCommon.QUATAVIOApplication.Core;
            using (var c = RenvivikSqlServerConnect.GetSqlConnection(new ConnectionStringManager { ConnectionString = StandIn.ConnectionString("StandInTest"), Approle = p }))
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT CURRENT_USER()";
                Assert.StartsWith("RenvivikCore@", (string)cmd.ExecuteScalar());
                // Unsetting on the same open connection returns it to the login, sa.
                RenvivikSqlServerConnect.UnSetAppRole(c, p);
                Assert.StartsWith("sa@", (string)cmd.ExecuteScalar());
            }
        }
    }
}
