// Stand-in for Microsoft SQL Server (TDS front end over MariaDB), used because SQL Server can't be had here.
// Program: command line, database and schema setup, and the listener (a thread per client connection).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MySqlConnector;

namespace SqlServerStub;

static class Program
{
    public static readonly string ServerName = Environment.MachineName;
    static MySqlConnectionStringBuilder mariadb;

    static int Main(string[] args)
    {
        int port = 14330;
        string connection = null, schema = null;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--port": port = int.Parse(args[i + 1]); break;
                case "--mariadb": connection = args[i + 1]; break;
                case "--schema": schema = args[i + 1]; break;
                default: connection = null; i = args.Length; break;
            }
        }
        if (connection == null || args.Length % 2 != 0)
        {
            Console.Error.WriteLine("usage: SqlServer --port N --mariadb \"<MySqlConnector connection string>\" [--schema script.sql]");
            return 2;
        }
        mariadb = new MySqlConnectionStringBuilder(connection)
        {
            UseAffectedRows = false,          // row counts are rows matched, as SQL Server counts them
            AllowUserVariables = true,
            TreatTinyAsBoolean = false,
            ConvertZeroDateTime = true,
            DefaultCommandTimeout = 0,
            CharacterSet = "utf8mb4",
        };
        try { Setup(schema); }
        catch (Exception e) when (e is MySqlException or IOException)
        {
            Console.Error.WriteLine("setup failed: " + e.Message);
            return 1;
        }

        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine($"listening on 127.0.0.1:{port}");
        while (true)
        {
            var client = listener.AcceptTcpClient();
            client.NoDelay = true;
            new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
        }
    }

    public static MySqlConnection OpenMariaDb(bool withDatabase = true)
    {
        var builder = new MySqlConnectionStringBuilder(mariadb.ConnectionString);
        if (!withDatabase) builder.Database = "";
        var conn = new MySqlConnection(builder.ConnectionString);
        conn.Open();
        // NO_BACKSLASH_ESCAPES: a backslash in a string literal is plain text, as in T-SQL.
        Execute(conn, "SET SESSION sql_mode='MSSQL,NO_BACKSLASH_ESCAPES'; SET NAMES utf8mb4 COLLATE utf8mb4_unicode_ci");
        return conn;
    }

    static object Execute(MySqlConnection conn, string sql)
    {
        using var cmd = new MySqlCommand(sql, conn);
        return cmd.ExecuteScalar();
    }

    // Creates the database if missing, loads the schema script into it when it has no tables,
    // and always registers the script's stored procedures (kept in memory).
    static void Setup(string schema)
    {
        using (var server = OpenMariaDb(withDatabase: false))
            Execute(server, $"CREATE DATABASE IF NOT EXISTS `{mariadb.Database}` CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci");
        if (schema == null) return;
        string script = File.ReadAllText(schema);
        using var conn = OpenMariaDb();
        bool empty = Convert.ToInt64(Execute(conn, "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = DATABASE()")) == 0;
        int statements = 0;
        foreach (var batch in TSql.Batches(script))
        {
            foreach (var stmt in TSql.Split(TSql.Lex(batch)))
            {
                if (TSql.IsCreateProc(stmt)) Procedure.Register(stmt);
                else if (empty && !TSql.IsSetOption(stmt, out _, out _))
                {
                    string sql = TSql.Translate(stmt);
                    try { Execute(conn, sql); statements++; }
                    catch (MySqlException e)
                    {
                        // Leave the database empty again, so that the next start loads the (fixed) script anew.
                        Execute(conn, $"DROP DATABASE `{mariadb.Database}`; CREATE DATABASE `{mariadb.Database}` CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci");
                        throw new IOException($"{e.Message}\nin: {sql}", e);
                    }
                }
            }
        }
        Console.Error.WriteLine(empty ? $"schema loaded: {statements} statements, {Procedure.Count} procedures"
                                      : $"database has tables; {Procedure.Count} procedures registered");
    }
}
