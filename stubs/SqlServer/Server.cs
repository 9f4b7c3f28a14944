// Stand-in for SQL Server (can't be had here): the listener on 127.0.0.1 and the one naming rule
// SQL Server database D, schema S  →  MariaDB database `D_S` (split at the last underscore; case-insensitive).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MySqlConnector;

namespace SqlServerStandIn
{
    public static class Server
    {
        public static string MariaHost = "127.0.0.1";
        public static int MariaPort = 3306;
        static volatile HashSet<string> _databases = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static string MariaDbName(string sqlDatabase, string schema) => (sqlDatabase + "_" + schema).ToLowerInvariant();

        public static MySqlConnection OpenMariaDb(string user, string password, string database)
        {
            var b = new MySqlConnectionStringBuilder
            {
                Server = MariaHost, Port = (uint)MariaPort, UserID = user, Password = password, Database = database ?? "",
                AllowUserVariables = true, ConvertZeroDateTime = true, DefaultCommandTimeout = 0, Pooling = true,
                CharacterSet = "utf8mb4", UseAffectedRows = false, IgnoreCommandTransaction = true,
            };
            var c = new MySqlConnection(b.ConnectionString);
            c.Open();
            return c;
        }

        static void Refresh(MySqlConnection conn)
        {
            var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var c = new MySqlCommand("SELECT SCHEMA_NAME FROM information_schema.SCHEMATA", conn))
            using (var r = c.ExecuteReader())
                while (r.Read()) set.Add(r.GetString(0));
            _databases = set;
        }

        public static bool MariaDbExists(MySqlConnection conn, string mariaDb)
        {
            if (_databases.Contains(mariaDb)) return true;
            Refresh(conn);
            return _databases.Contains(mariaDb);
        }

        /// <summary>A SQL Server database exists when at least one MariaDB database D_schema does.</summary>
        public static bool DatabaseExists(MySqlConnection conn, string sqlDatabase)
        {
            Refresh(conn);
            var prefix = (sqlDatabase + "_").ToLowerInvariant();
            foreach (var d in _databases)
                if (d.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && d.IndexOf('_', prefix.Length) < 0) return true;
            return false;
        }

        public static int Main(string[] args)
        {
            int port = 14330;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--port") port = int.Parse(args[++i]);
                else if (args[i] == "--mariadb-port") MariaPort = int.Parse(args[++i]);
                else if (args[i] == "--mariadb-host") MariaHost = args[++i];
            }
            // Listens only on the loopback address, on port 14330 unless --port says otherwise,
            // whereas a default SQL Server instance uses port 1433 and can accept remote clients.
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port + " (MariaDB " + MariaHost + ":" + MariaPort + ")");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                var t = new Thread(() => new Session(client).Run()) { IsBackground = true };
                t.Start();
            }
        }
    }
}
