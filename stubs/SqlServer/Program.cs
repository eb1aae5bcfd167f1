// Stand-in for SQL Server: listens on 127.0.0.1, one SQLite file per database name, schema scripts run at first use.
// Each database has one SQLite connection that all its sessions share, one statement batch at a time (Db).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// One database: its SQLite connection, its procedures, and the sessions' open transactions. All sessions of the
    /// database share the connection (Lock held for each batch), so transactions of two sessions both go through:
    /// the SQLite transaction stays open while any session has one open, and commits when the last one ends.
    /// Writes made while it is open are logged, so that one session's rollback can roll back and replay the others'.
    /// </summary>
    class Db
    {
        public SqliteConnection Conn;
        public readonly object Lock = new();
        public readonly ConcurrentDictionary<string, ProcDef> Procs = new();
        public int ProcVersion, SyncedProcVersion = -1;
        public int OpenTrans;
        public bool InTran;
        public readonly List<LogEntry> Log = new();
    }

    class LogEntry { public object Owner; public string Sql; public List<(string, object)> Args; }

    class Server
    {
        readonly Dictionary<string, Db> dbs = new(StringComparer.OrdinalIgnoreCase);
        public string DataDir = "sqlserver-data";
        public List<string> Schemas = new();
        // the databases each --schemas-under script names on its first line ("-- databases: A, B"); null: every database
        readonly Dictionary<string, string[]> schemaDbs = new();

        static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            Tds.VarcharEncoding = Encoding.GetEncoding(936);
            var s = new Server(); int port = 14330; bool fresh = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--data": s.DataDir = args[++i]; break;
                    case "--schema":
                        var f = args[++i];
                        if (Directory.Exists(f)) s.Schemas.AddRange(Directory.GetFiles(f, "*.sql").OrderBy(x => x, StringComparer.Ordinal));
                        else s.Schemas.Add(f);
                        break;
                    case "--schemas-under":
                        foreach (var d in Directory.GetDirectories(args[++i]).OrderBy(x => x, StringComparer.Ordinal))
                            if (Directory.Exists(Path.Combine(d, "db")))
                                foreach (var f2 in Directory.GetFiles(Path.Combine(d, "db"), "*.sql").OrderBy(x => x, StringComparer.Ordinal))
                                {
                                    s.Schemas.Add(f2);
                                    var m = System.Text.RegularExpressions.Regex.Match(File.ReadLines(f2).FirstOrDefault() ?? "", @"^\s*--\s*databases:(.*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                    if (m.Success) s.schemaDbs[f2] = m.Groups[1].Value.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
                                }
                        break;
                    case "--fresh": fresh = true; break;
                    case "--exit-with-stdin": new Thread(() => { while (Console.In.Read() >= 0) { } Environment.Exit(0); }) { IsBackground = true }.Start(); break;
                    default: Console.Error.WriteLine("usage: SqlServer [--port N] [--data DIR] [--schema FILE.sql|DIR]... [--schemas-under ROOT (ROOT/*/db/*.sql, each into the databases its first line \"-- databases: A, B\" names)] [--fresh] [--exit-with-stdin]"); return 2;
                }
            }
            Directory.CreateDirectory(s.DataDir);
            if (fresh) foreach (var f in Directory.GetFiles(s.DataDir, "*.db*")) File.Delete(f);
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            Console.WriteLine("SqlServer stand-in listening on 127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port);
            while (true)
            {
                var c = l.AcceptTcpClient();
                c.NoDelay = true;
                new Thread(() => new Session(s, c).Run()) { IsBackground = true }.Start();
            }
        }

        public Db Open(string db)
        {
            lock (dbs)
            {
                if (dbs.TryGetValue(db, out var d)) return d;
                d = new Db { Conn = Connect(db) };
                dbs[db] = d;
                RunSchemas(db, d);
                LoadIdentity(db, d.Conn);
                return d;
            }
        }

        SqliteConnection Connect(string db)
        {
            var safe = string.Concat(db.Split(Path.GetInvalidFileNameChars()));
            var c = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Path.Combine(DataDir, safe + ".db"), Pooling = false, DefaultTimeout = 30 }.ToString());
            c.Open();
            Fn.Register(c);
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA journal_mode=WAL; PRAGMA synchronous=NORMAL; PRAGMA busy_timeout=10000; CREATE TEMP TABLE __procs(name TEXT COLLATE NOCASE);" +
                    "CREATE TEMP VIEW sysobjects AS SELECT name COLLATE NOCASE AS name, rowid AS id, x AS xtype, x AS type FROM " +
                    "(SELECT name, rowid, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' WHEN 'index' THEN 'K' ELSE 'TR' END AS x FROM main.sqlite_master WHERE name NOT LIKE 'sqlite%' AND substr(name, 1, 2) <> '__')" +
                    " UNION ALL SELECT name, -rowid, 'P', 'P' FROM temp.__procs;" +
                    // sys.columns: each table's and view's columns, under the id OBJECT_ID gives the table
                    "CREATE TEMP VIEW syscolumns AS SELECT m.rowid AS object_id, m.rowid AS id, p.name COLLATE NOCASE AS name " +
                    "FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') p WHERE m.type IN ('table', 'view');" +
                    // master.dbo.spt_values (the database name dropped, as in every name): its numbers 0-2047 of type 'P'
                    "CREATE TEMP VIEW spt_values AS WITH RECURSIVE p(number) AS (SELECT 0 UNION ALL SELECT number + 1 FROM p WHERE number < 2047) " +
                    "SELECT NULL AS name, number, 'P' AS type, number / 8 + 1 AS low, 1 << (number % 8) AS high, 0 AS status FROM p;";
                cmd.ExecuteNonQuery();
            }
            return c;
        }

        readonly ConcurrentDictionary<string, string> identity = new(StringComparer.OrdinalIgnoreCase);

        public string IdentityType(string db, string table, string col) =>
            table != null && col != null && identity.TryGetValue(db + "|" + table + "|" + col, out var t) ? t : null;

        public void LoadIdentity(string db, SqliteConnection c)
        {
            using var cmd = c.CreateCommand();
            cmd.CommandText = "SELECT tbl, col, type FROM main.__identity";
            try { using var r = cmd.ExecuteReader(); while (r.Read()) identity[db + "|" + r.GetString(0) + "|" + r.GetString(1)] = r.GetString(2); }
            catch (SqliteException) { }
        }

        void RunSchemas(string db, Db d)
        {
            if (Schemas.Count == 0) return;
            var sink = new Session(this, null);
            var e = new Engine(this, db, d, sink);
            foreach (var f in Schemas.Where(f => !schemaDbs.TryGetValue(f, out var names) || names.Contains(db, StringComparer.OrdinalIgnoreCase)))
                foreach (var batch in TSql.SplitGo(File.ReadAllText(f)))
                {
                    sink.Reset();
                    e.RunBatch(batch);
                    foreach (var m in sink.Errors) if (!m.Contains("already")) Console.Error.WriteLine(f + ": " + m);
                }
            e.Dispose();
        }
    }
}
