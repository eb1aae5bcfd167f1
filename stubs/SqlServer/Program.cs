// Stand-in for SQL Server: listens on 127.0.0.1, one SQLite file per database name, schema scripts run at first use.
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
    class Server
    {
        public readonly ConcurrentDictionary<string, ProcDef> Procs = new();
        public int ProcVersion;
        readonly ConcurrentDictionary<string, object> writeLocks = new(StringComparer.OrdinalIgnoreCase);
        public object WriteLock(string db) => writeLocks.GetOrAdd(db, _ => new object());
        readonly HashSet<string> ready = new(StringComparer.OrdinalIgnoreCase);
        public string DataDir = "sqlserver-data";
        public List<string> Schemas = new();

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
                            if (Directory.Exists(Path.Combine(d, "db"))) s.Schemas.AddRange(Directory.GetFiles(Path.Combine(d, "db"), "*.sql").OrderBy(x => x, StringComparer.Ordinal));
                        break;
                    case "--fresh": fresh = true; break;
                    case "--exit-with-stdin": new Thread(() => { while (Console.In.Read() >= 0) { } Environment.Exit(0); }) { IsBackground = true }.Start(); break;
                    default: Console.Error.WriteLine("usage: SqlServer [--port N] [--data DIR] [--schema FILE.sql|DIR]... [--schemas-under ROOT (ROOT/*/db/*.sql)] [--fresh] [--exit-with-stdin]"); return 2;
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

        public SqliteConnection Open(string db)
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
                    " UNION ALL SELECT name, -rowid, 'P', 'P' FROM temp.__procs;";
                cmd.ExecuteNonQuery();
            }
            lock (ready)
            {
                if (ready.Add(db)) { RunSchemas(db); LoadIdentity(db, c); }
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

        void RunSchemas(string db)
        {
            if (Schemas.Count == 0) return;
            var sink = new Session(this, null);
            var e = new Engine(this, db, sink);
            foreach (var f in Schemas)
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
