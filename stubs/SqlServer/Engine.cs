// Stand-in for SQL Server: runs T-SQL batches, sp_executesql and stored procedures statement by statement on SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    class SqlError : Exception { public int Number; public SqlError(string m, int n = 50000) : base(m) { Number = n; } }
    class ReturnSignal : Exception { public long Value; public ReturnSignal(long v) { Value = v; } }
    class BreakSignal : Exception { }
    class ContinueSignal : Exception { }

    abstract class Stmt { }
    class Block : Stmt { public List<Stmt> Items = new(); }
    class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; public bool Loop; }
    class TryStmt : Stmt { public Block Try, Catch; }
    class Simple : Stmt { public List<Tok> T; }

    class Var { public string Type; public object Value; }
    class Scope
    {
        public Dictionary<string, Var> Vars = new(StringComparer.OrdinalIgnoreCase);
    }

    class ProcParam { public string Name, Type; public List<Tok> Default; public bool Output; }
    class ProcDef { public string Name; public List<ProcParam> Params = new(); public Block Body; }

    class Engine : IDisposable
    {
        readonly Server server; readonly Session sink; readonly SqliteConnection conn; readonly string db; readonly Db d;
        bool nocount; int trancount, tryDepth, depth; long rowcount;

        public Engine(Server server, string db, Session sink) : this(server, db, server.Open(db), sink) { }

        public Engine(Server server, string db, Db d, Session sink)
        {
            this.server = server; this.sink = sink; this.db = db; this.d = d;
            conn = d.Conn;
        }

        // The database's sessions take turns on its connection, one batch or request at a time.
        void Enter() { if (!System.Threading.Monitor.TryEnter(d.Lock, 30000)) throw new SqlError("Lock request time out period exceeded.", 1222); }
        void Exit() => System.Threading.Monitor.Exit(d.Lock);

        /// <summary>sysobjects lists the procedures (kept by the server, not in SQLite) through temp.__procs.</summary>
        void SyncProcs()
        {
            if (d.SyncedProcVersion == d.ProcVersion) return;
            d.SyncedProcVersion = d.ProcVersion;
            using var tx = conn.CreateCommand();
            tx.CommandText = "DELETE FROM temp.__procs";
            tx.ExecuteNonQuery();
            foreach (var p in d.Procs.Values) NonQuery("INSERT INTO temp.__procs(name) VALUES (@n)", p.Name);
        }

        /// <summary>A pooled connection taken again: session settings back to their defaults, open work rolled back.</summary>
        public void Reset() { nocount = false; Rollback(); }

        // #tables live in the shared connection's temp schema: a session's go when it ends, as its own connection's would
        readonly HashSet<string> tempTables = new(StringComparer.OrdinalIgnoreCase);

        public void Dispose()
        {
            try { Rollback(); } catch { }
            if (tempTables.Count == 0) return;
            try
            {
                Enter();
                try { foreach (var n in tempTables) NonQuery("DROP TABLE IF EXISTS temp.\"" + n.Replace("\"", "\"\"") + "\""); }
                finally { Exit(); }
            }
            catch (Exception e) when (e is SqlError || e is SqliteException) { }
        }

        void NonQuery(string sql, string arg = null)
        {
            using var c = conn.CreateCommand(); c.CommandText = sql;
            if (arg != null) c.Parameters.AddWithValue("@n", arg);
            c.ExecuteNonQuery();
        }

        // ---------- entry points ----------
        public void RunBatch(string sql)
        {
            // Each batch, RPC or transaction call holds the database's lock for its whole run, so
            // sessions of one database run one at a time, whereas SQL Server runs them side by
            // side. A wait of more than 30 seconds fails here with error 1222, while SQL Server's
            // lock timeout by default waits without limit.
            try { Enter(); } catch (SqlError e) { sink.Error(e.Message, e.Number); return; }
            try
            {
                var m = System.Text.RegularExpressions.Regex.Match(sql, @"select\s+\*\s+from\s+(.+?)\s+SET\s+FMTONLY\s+OFF", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                if (m.Success && sql.Contains("sp_tablecollations")) { BulkMetadata(Fn.ObjName(m.Groups[1].Value)); return; }
                m = System.Text.RegularExpressions.Regex.Match(sql, @"^\s*insert\s+bulk\s+(.+?)\s*\(", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                if (m.Success) { bulkTable = Fn.ObjName(m.Groups[1].Value); return; }
                Exec(Parse(sql), new Scope());
            }
            catch (ReturnSignal) { }
            catch (SqlError e) { sink.Error(e.Message, e.Number); }
            catch (Exception e) when (e is SqliteException || e is InvalidOperationException || e is FormatException || e is OverflowException) { var x = Map(e); sink.Error(x.Message, x.Number); }
            finally { Exit(); }
        }

        public int RunRpc(string name, List<RpcParam> ps)
        {
            Enter();
            try
            {
                if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                {
                    var sc = new Scope();
                    string text = ps.Count > 0 ? ps[0].Value as string : "";
                    int first = 1;
                    if (ps.Count > 1 && (ps[1].Name == "" || ps[1].Name.Equals("@params", StringComparison.OrdinalIgnoreCase)))
                    {
                        DeclareParams(ps[1].Value as string, sc); first = 2;
                    }
                    for (int i = first; i < ps.Count; i++)
                    {
                        sc.Vars.TryGetValue(ps[i].Name, out var v);
                        sc.Vars[ps[i].Name] = new Var { Type = v?.Type, Value = Coerce(ToDb(ps[i].Value), v?.Type) };
                    }
                    try { Exec(Parse(text ?? ""), sc); } catch (ReturnSignal) { }
                    foreach (var p in ps) if (p.Output && sc.Vars.TryGetValue(p.Name, out var v)) p.Value = v.Value;
                    return 0;
                }
                var def = FindProc(name);
                var args = ps.Select(p => (p.Name, ToDb(p.Value), p.Output)).ToList();
                int ret = CallProc(def, args, out var outs);
                foreach (var p in ps) if (p.Output && outs.TryGetValue(p.Name, out var v)) p.Value = v;
                return ret;
            }
            catch (SqlError) { throw; }
            catch (Exception e) when (e is SqliteException || e is InvalidOperationException || e is FormatException || e is OverflowException) { throw Map(e); }
            finally { Exit(); }
        }

        static SqlError Map(Exception e)
        {
            var m = e.Message;
            if (e is SqliteException)
            {
                int i = m.IndexOf('\'', 0); // "SQLite Error 1: 'no such table: X'."
                if (m.StartsWith("SQLite Error") && i > 0) m = m.Substring(i + 1).TrimEnd('.', '\'');
                if (m.StartsWith("no such table: ")) return new SqlError("Invalid object name '" + m.Substring(15) + "'.", 208);
                if (m.StartsWith("no such column: ")) return new SqlError("Invalid column name '" + m.Substring(16) + "'.", 207);
                if (m.StartsWith("UNIQUE constraint failed")) return new SqlError("Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key (" + m.Substring(25) + ").", 2627);
                var ex = System.Text.RegularExpressions.Regex.Match(m, @"^(?:table|view|index|trigger) (\S+) already exists");
                if (ex.Success) return new SqlError("There is already an object named '" + ex.Groups[1].Value.Trim('"') + "' in the database.", 2714);
                if (m.StartsWith("NOT NULL constraint failed")) return new SqlError("Cannot insert the value NULL into column '" + m.Substring(28) + "'.", 515);
            }
            return new SqlError(m, 50000);
        }

        // ---------- SqlBulkCopy: the target's metadata, then rows sent as a bulk load ----------
        string bulkTable;

        void BulkMetadata(string table)
        {
            sink.Result(new List<string> { "" }, new List<string> { "int" }, new List<object[]> { new object[] { (long)trancount } }, nocount);
            using var cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\" LIMIT 0";
            List<string> names, types;
            using (var r = cmd.ExecuteReader()) Read(r, null, out names, out types);
            sink.Result(names, types, new List<object[]>(), nocount);
            var rows = names.Select((n, i) => new object[] { (long)(i + 1), n, null, null }).ToList();
            // Both collation columns are always null here, whereas SQL Server's sp_tablecollations
            // reports each character column's actual collation.
            sink.Result(new List<string> { "colid", "name", "tds_collation", "collation_name" }, new List<string> { "int", "nvarchar", "varbinary", "nvarchar" }, rows, nocount);
        }

        public long BulkInsert(List<string> cols, List<object[]> rows)
        {
            if (bulkTable == null) throw new SqlError("Bulk load without insert bulk", 4804);
            var sql = "INSERT INTO \"" + bulkTable + "\" (" + string.Join(",", cols.Select(c => "\"" + c + "\"")) + ") VALUES (" + string.Join(",", cols.Select((c, i) => "@p" + i)) + ")";
            Enter();
            bool own = !d.InTran;
            if (own) NonQuery("BEGIN");
            try
            {
                using var cmd = conn.CreateCommand(); cmd.CommandText = sql;
                for (int i = 0; i < cols.Count; i++) cmd.Parameters.Add(new SqliteParameter("@p" + i, null));
                foreach (var row in rows)
                {
                    for (int i = 0; i < cols.Count; i++) cmd.Parameters[i].Value = ToDb(row[i]) ?? DBNull.Value;
                    cmd.ExecuteNonQuery();
                    if (!own) Logged(cmd);
                }
                if (own) NonQuery("COMMIT");
            }
            catch (Exception e) when (e is SqliteException)
            {
                if (own) NonQuery("ROLLBACK");
                throw Map(e);
            }
            finally { bulkTable = null; Exit(); }
            return rows.Count;
        }

        // ---------- transactions ----------
        // Sessions' transactions share the database's one SQLite transaction (Db): it commits when the last open one ends;
        // a rollback rolls it back and replays the writes of the others (those still open and those already committed).
        void Logged(SqliteCommand cmd)
        {
            if (d.InTran) d.Log.Add(new LogEntry { Owner = trancount > 0 ? this : null, Sql = cmd.CommandText, Args = cmd.Parameters.Cast<SqliteParameter>().Select(p => (p.ParameterName, p.Value)).ToList() });
        }

        /// <summary>
        /// Every session of the database works on the same connection and shares its single SQLite
        /// transaction. Other sessions therefore read rows this one has written but not yet
        /// committed, unlike SQL Server's default READ COMMITTED isolation.
        /// </summary>
        public void Begin()
        {
            Enter();
            try
            {
                if (trancount > 0) { trancount++; return; }
                if (!d.InTran) { NonQuery("BEGIN"); d.InTran = true; }
                d.OpenTrans++; trancount = 1;
            }
            finally { Exit(); }
        }
        public void Commit()
        {
            Enter();
            try
            {
                if (trancount == 0) throw new SqlError("The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", 3902);
                if (--trancount > 0) return;
                foreach (LogEntry e in d.Log) if (e.Owner == this) e.Owner = null;
                d.OpenTrans--;
                EndIfLast();
            }
            finally { Exit(); }
        }
        public void Rollback()
        {
            Enter();
            try
            {
                // Rolling back with no open transaction returns quietly here. SQL Server answers a
                // ROLLBACK TRANSACTION statement that has no BEGIN TRANSACTION with error 3903.
                if (trancount == 0) return;
                trancount = 0; d.OpenTrans--;
                if (d.Log.Any(e => e.Owner == this))
                {
                    var keep = d.Log.Where(e => e.Owner != this).ToList();
                    d.Log.Clear(); d.SyncedProcVersion = -1;
                    NonQuery("ROLLBACK"); d.InTran = false;
                    if (keep.Count > 0 || d.OpenTrans > 0) { NonQuery("BEGIN"); d.InTran = true; }
                    foreach (var e in keep)
                    {
                        using var c = conn.CreateCommand(); c.CommandText = e.Sql;
                        foreach (var (n, v) in e.Args) c.Parameters.AddWithValue(n, v);
                        try { c.ExecuteNonQuery(); } catch (SqliteException x) { Console.Error.WriteLine("stand-in: replay after rollback: " + x.Message); }
                        d.Log.Add(e);
                    }
                }
                EndIfLast();
            }
            finally { Exit(); }
        }
        void EndIfLast()
        {
            if (d.OpenTrans > 0 || !d.InTran) return;
            d.InTran = false; d.Log.Clear();
            NonQuery("COMMIT");
        }

        // ---------- parsing ----------
        static readonly HashSet<string> StmtWords = new(StringComparer.OrdinalIgnoreCase) { "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "SET", "IF", "ELSE", "BEGIN", "END", "EXEC", "EXECUTE", "RETURN", "CREATE", "DROP", "ALTER", "TRUNCATE", "WHILE", "PRINT", "COMMIT", "ROLLBACK", "RAISERROR", "THROW", "BREAK", "CONTINUE", "WITH" };

        public static Block Parse(string sql) { var t = TSql.Tokenize(sql); int p = 0; return ParseBlock(t, ref p, false); }

        static Block ParseBlock(List<Tok> t, ref int p, bool untilEnd)
        {
            var b = new Block();
            while (true)
            {
                while (p < t.Count && t[p].Kind == K.Semi) p++;
                if (p >= t.Count) break;
                if (untilEnd && t[p].Is("END")) { p++; break; }
                var s = ParseOne(t, ref p);
                if (s != null) b.Items.Add(s);
            }
            return b;
        }

        static Stmt ParseOne(List<Tok> t, ref int p)
        {
            while (p < t.Count && t[p].Kind == K.Semi) p++;
            if (p >= t.Count) return null;
            var x = t[p];
            if (x.Is("BEGIN") && p + 1 < t.Count && t[p + 1].Is("TRY"))
            {
                p += 2; var tr = ParseBlock(t, ref p, true); if (p < t.Count && t[p].Is("TRY")) p++;
                Block ca = new Block();
                if (p + 1 < t.Count && t[p].Is("BEGIN") && t[p + 1].Is("CATCH")) { p += 2; ca = ParseBlock(t, ref p, true); if (p < t.Count && t[p].Is("CATCH")) p++; }
                return new TryStmt { Try = tr, Catch = ca };
            }
            if (x.Is("BEGIN") && !(p + 1 < t.Count && (t[p + 1].Is("TRAN") || t[p + 1].Is("TRANSACTION") || t[p + 1].Is("DISTRIBUTED"))))
            { p++; return ParseBlock(t, ref p, true); }
            if (x.Is("IF") || x.Is("WHILE"))
            {
                p++;
                var cond = ReadUntilStmt(t, ref p);
                var s = new IfStmt { Cond = cond, Loop = x.Is("WHILE"), Then = ParseOne(t, ref p) };
                int q = p; while (q < t.Count && t[q].Kind == K.Semi) q++;
                if (!s.Loop && q < t.Count && t[q].Is("ELSE")) { p = q + 1; s.Else = ParseOne(t, ref p); }
                return s;
            }
            return new Simple { T = ReadStatement(t, ref p) };
        }

        static List<Tok> ReadUntilStmt(List<Tok> t, ref int p)
        {
            var r = new List<Tok>(); int d = 0, cs = 0;
            for (; p < t.Count; p++)
            {
                var x = t[p];
                if (d == 0 && cs == 0 && StmtWords.Contains(x.Text) && x.Kind == K.Word && !(x.Is("WITH") && p + 1 < t.Count && t[p + 1].Kind == K.LP)) break;
                if (x.Kind == K.LP) d++; else if (x.Kind == K.RP) d--;
                else if (x.Is("CASE")) cs++; else if (x.Is("END") && cs > 0) cs--;
                r.Add(x);
            }
            return r;
        }

        static List<Tok> ReadStatement(List<Tok> t, ref int p)
        {
            var r = new List<Tok> { t[p] };
            string k = t[p].U;
            if ((k == "CREATE" || k == "ALTER") && t.Skip(p + 1).Take(3).Any(y => y.Is("PROC") || y.Is("PROCEDURE") || y.Is("VIEW") || y.Is("FUNCTION") || y.Is("TRIGGER")))
            { r.AddRange(t.Skip(p + 1)); p = t.Count; return r; }
            p++;
            int d = 0, cs = 0; bool sawValues = false, sawSet = false, cteDone = false;
            for (; p < t.Count; p++)
            {
                var x = t[p];
                if (d == 0 && x.Kind == K.Semi) { p++; break; }
                if (d == 0 && cs == 0 && x.Kind == K.Word && StmtWords.Contains(x.Text))
                {
                    var prev = r[r.Count - 1];
                    bool cont = false;
                    switch (x.U)
                    {
                        case "SELECT":
                            cont = (k == "INSERT" && !sawValues) || prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT") || (k == "WITH" && !cteDone);
                            if (k == "WITH") cteDone = true; break;
                        case "INSERT": case "UPDATE": case "DELETE": cont = (k == "WITH" && !cteDone) || (prev.Is("ON") && k != "SET"); cteDone = true; break;
                        case "SET": cont = (k == "UPDATE" && !sawSet) || prev.Is("DELETE") || prev.Is("UPDATE"); sawSet = true; break;
                        case "EXEC": case "EXECUTE": cont = k == "INSERT" && !sawValues; break;
                        case "WITH": cont = p + 1 < t.Count && (t[p + 1].Kind == K.LP || t[p + 1].Is("TIES")); break;
                        case "IF": cont = k == "DROP" && prev.Is("TABLE"); break;
                    }
                    if (!cont) break;
                }
                if (x.Kind == K.LP) d++; else if (x.Kind == K.RP) d--;
                else if (x.Is("CASE")) cs++; else if (x.Is("END") && cs > 0) cs--;
                else if (x.Is("VALUES")) sawValues = true;
                r.Add(x);
            }
            return r;
        }

        // ---------- execution ----------
        void Exec(Stmt s, Scope sc)
        {
            switch (s)
            {
                case Block b: foreach (var x in b.Items) Exec(x, sc); break;
                case IfStmt f when !f.Loop: if (Cond(f.Cond, sc)) Exec(f.Then, sc); else if (f.Else != null) Exec(f.Else, sc); break;
                case IfStmt w:
                    for (int n = 0; Cond(w.Cond, sc); n++)
                    {
                        // This cap of about a million iterations, which ends the loop with an
                        // error, is the stub's own; SQL Server puts no limit on WHILE loops.
                        if (n > 1000000) throw new SqlError("loop limit");
                        try { Exec(w.Then, sc); } catch (BreakSignal) { break; } catch (ContinueSignal) { }
                    }
                    break;
                case TryStmt tr:
                    SqlError caught = null;
                    tryDepth++;
                    try { Exec(tr.Try, sc); }
                    catch (Exception e) when (e is SqlError || e is SqliteException || e is InvalidOperationException) { caught = e as SqlError ?? Map(e); }
                    finally { tryDepth--; }
                    if (caught != null) { sc.Vars["@__errmsg"] = new Var { Value = caught.Message }; Exec(tr.Catch, sc); }
                    break;
                case Simple si: ExecSimple(si.T, sc); break;
            }
        }

        void ExecSimple(List<Tok> t, Scope sc)
        {
            if (t.Count == 0) return;
            switch (t[0].U)
            {
                case "DECLARE":
                    foreach (var d in TSql.SplitCommas(t, 1, t.Count))
                    {
                        if (d.Count < 2 || d[0].Kind != K.Var) continue;
                        int eq = d.FindIndex(x => x.Kind == K.Op && x.Text == "=");
                        var type = TSql.Join(d.GetRange(1, (eq < 0 ? d.Count : eq) - 1)).Replace(" ", "");
                        if (type.StartsWith("AS", StringComparison.OrdinalIgnoreCase) && type.Length > 2 && d[1].Is("AS")) type = type.Substring(2);
                        if (type.StartsWith("table", StringComparison.OrdinalIgnoreCase) || type.Equals("cursor", StringComparison.OrdinalIgnoreCase)) throw new SqlError("DECLARE of table/cursor variables is not supported by the stand-in");
                        object val = eq < 0 ? null : Eval(d.GetRange(eq + 1, d.Count - eq - 1), sc);
                        // Declaring a variable again in the same batch silently replaces it here;
                        // SQL Server rejects a duplicate declaration with error 134.
                        sc.Vars[d[0].Text] = new Var { Type = type, Value = Coerce(val, type) };
                    }
                    return;
                case "SET":
                    if (t.Count > 2 && t[1].Kind == K.Var && t[2].Kind == K.Op)
                    {
                        var val = Eval(t.GetRange(3, t.Count - 3), sc);
                        if (t[2].Text.Length == 2)
                        {
                            var expr = new List<Tok> { t[1], new Tok(K.Op, t[2].Text.Substring(0, 1)) };
                            expr.AddRange(t.GetRange(3, t.Count - 3));
                            val = Eval(expr, sc);
                        }
                        Assign(sc, t[1].Text, val);
                    }
                    else if (t.Count > 2 && t[1].Is("NOCOUNT")) nocount = t[2].Is("ON");
                    // SET options other than NOCOUNT, such as XACT_ABORT or ANSI_NULLS, are
                    // accepted and ignored, while SQL Server applies them.
                    return;
                case "SELECT": Select(t, sc); return;
                // PRINT sends no message here, USE does not switch databases, and SAVE creates no
                // savepoint; in SQL Server, PRINT sends an informational message, USE changes the
                // current database and SAVE TRANSACTION marks a point to roll back to.
                case "PRINT": case "USE": case "SAVE": case "GO": return;
                case "RETURN": throw new ReturnSignal(t.Count > 1 ? Convert.ToInt64(Eval(t.GetRange(1, t.Count - 1), sc) ?? 0L) : 0);
                case "BREAK": throw new BreakSignal();
                case "CONTINUE": throw new ContinueSignal();
                case "BEGIN": Begin(); return;
                case "COMMIT": Commit(); return;
                // Any transaction or savepoint name after ROLLBACK is ignored, so the whole
                // transaction is always rolled back; SQL Server rolls back only to a named
                // savepoint.
                case "ROLLBACK": Rollback(); return;
                case "EXEC": case "EXECUTE": ExecCall(t, sc); return;
                case "RAISERROR": case "THROW":
                    {
                        int a = t[0].U == "THROW" ? 1 : 2; int e = t[0].U == "THROW" ? t.Count : TSql.Match(t, 1);
                        var args = TSql.SplitCommas(t, a, e);
                        if (t[0].U == "THROW" && args.Count < 2) throw new SqlError(sc.Vars.TryGetValue("@__errmsg", out var em) ? (string)em.Value : "error");
                        string msg = Convert.ToString(Eval(args[t[0].U == "THROW" ? 1 : 0], sc), CultureInfo.InvariantCulture);
                        int argNo = 3;
                        if (t[0].U == "RAISERROR")
                            msg = System.Text.RegularExpressions.Regex.Replace(msg, @"%[-+ 0#]*\d*(?:\.\d+)?[hl]?[disuxXo]", mm =>
                                argNo < args.Count ? Convert.ToString(Eval(args[argNo++], sc), CultureInfo.InvariantCulture) : mm.Value);
                        long sev = t[0].U == "THROW" ? 16 : args.Count > 1 ? Convert.ToInt64(Eval(args[1], sc)) : 16;
                        // RAISERROR with severity 10 or lower is dropped here without a trace,
                        // whereas SQL Server returns it to the client as an informational message.
                        if (sev < 11) return;
                        // The raised error always carries number 50000, so THROW's own error
                        // number (its first argument) is lost; SQL Server reports the number THROW
                        // was given.
                        if (tryDepth > 0 || t[0].U == "THROW") throw new SqlError(msg);
                        sink.Error(msg);
                        return;
                    }
                case "CREATE": case "ALTER":
                    if (t.Skip(1).Take(3).Any(y => y.Is("PROC") || y.Is("PROCEDURE"))) { RegisterProc(t); return; }
                    // CREATE or ALTER of a function or trigger only logs a line and creates
                    // nothing, so later calls to the function fail and triggers never fire; in SQL
                    // Server both take effect.
                    if (t.Skip(1).Take(3).Any(y => y.Is("FUNCTION") || y.Is("TRIGGER"))) { Console.Error.WriteLine("stand-in: skipped " + TSql.Join(t.Take(4))); return; }
                    if (t[0].Is("CREATE") && (t[1].Is("TABLE") || t[1].Is("VIEW") || t[1].Is("INDEX") || t[1].Is("UNIQUE") || t[1].Is("NONCLUSTERED") || t[1].Is("CLUSTERED")))
                    {
                        if (t[1].Is("TABLE"))
                        {
                            var after = new List<string>();
                            Run(TSql.CreateTable(TSql.Rewrite(t), t[2].Text.StartsWith("#"), after), sc, true);
                            // The #table lives in the temp schema of the shared connection, so
                            // every other session of the database sees it and would collide with
                            // another #table of the same name; SQL Server gives each session its
                            // own #tables.
                            if (t[2].Text.StartsWith("#")) tempTables.Add(t[2].Text);
                            foreach (var a in after) NonQuery(a);
                            server.LoadIdentity(db, conn);
                            return;
                        }
                        Run(TSql.Clean(t), sc); return;
                    }
                    if (t[0].Is("ALTER") && t[1].Is("TABLE"))
                    {
                        int add = t.FindIndex(x => x.Is("ADD"));
                        if (add < 0 || (add + 1 < t.Count && (t[add + 1].Is("CONSTRAINT") || t[add + 1].Is("PRIMARY") || t[add + 1].Is("DEFAULT")))) return;
                        foreach (var col in TSql.SplitCommas(t, add + 1, t.Count))
                        {
                            var st = t.GetRange(0, add + 1); st.Add(new Tok(K.Word, "COLUMN")); st.AddRange(col);
                            Run(st, sc);
                        }
                        return;
                    }
                    if (t[0].Is("ALTER")) return;
                    break;
                case "DROP":
                    if (t.Count > 2 && (t[1].Is("PROC") || t[1].Is("PROCEDURE")))
                    {
                        var n = t.Last(x => x.Kind == K.Word || x.Kind == K.QName).Text;
                        d.Procs.TryRemove(n.ToLowerInvariant(), out _);
                        System.Threading.Interlocked.Increment(ref d.ProcVersion);
                        return;
                    }
                    // DROP FUNCTION and DROP TRIGGER do nothing here; SQL Server removes the
                    // object, or fails if it is missing.
                    if (t.Count > 2 && (t[1].Is("FUNCTION") || t[1].Is("TRIGGER"))) return;
                    break;
            }
            if ((t[0].Kind == K.Word && !StmtWords.Contains(t[0].Text) || t[0].Kind == K.QName) && d.Procs.ContainsKey(Fn.ObjName(TSql.Join(t.TakeWhile(x => x.Kind != K.Str && x.Kind != K.Var && x.Kind != K.Num))).ToLowerInvariant()))
            {
                var e = new List<Tok> { new Tok(K.Word, "EXEC") }; e.AddRange(t);
                ExecCall(e, sc);
                return;
            }
            Run(t, sc);
        }

        void Assign(Scope sc, string name, object val)
        {
            if (!sc.Vars.TryGetValue(name, out var v)) throw new SqlError("Must declare the scalar variable \"" + name + "\".", 137);
            v.Value = Coerce(val, v.Type);
        }

        void Select(List<Tok> t, Scope sc)
        {
            int i = 1;
            if (i < t.Count && (t[i].Is("DISTINCT") || t[i].Is("ALL"))) i++;
            if (i < t.Count && t[i].Is("TOP")) i += t[i + 1].Kind == K.LP ? TSql.Match(t, i + 1) - i + 1 : 2;
            if (!(i + 1 < t.Count && t[i].Kind == K.Var && t[i + 1].Kind == K.Op && t[i + 1].Text == "=")) { Run(t, sc); return; }
            int end = i, d = 0;
            for (; end < t.Count; end++)
            {
                if (t[end].Kind == K.LP) d++; else if (t[end].Kind == K.RP) d--;
                else if (d == 0 && (t[end].Is("FROM") || t[end].Is("WHERE") || t[end].Is("GROUP") || t[end].Is("ORDER") || t[end].Is("HAVING") || t[end].Is("UNION"))) break;
            }
            var names = new List<string>();
            var nt = t.GetRange(0, i);
            foreach (var item in TSql.SplitCommas(t, i, end))
            {
                if (names.Count > 0) nt.Add(new Tok(K.Comma, ","));
                names.Add(item[0].Text);
                nt.AddRange(item.Skip(2));
            }
            nt.AddRange(t.Skip(end));
            var rows = Query(nt, sc, out _, out _);
            if (rows.Count > 0)
                for (int c = 0; c < names.Count; c++) Assign(sc, names[c], rows[rows.Count - 1][c]);
            rowcount = rows.Count;
        }

        bool Cond(List<Tok> cond, Scope sc)
        {
            var e = TSql.Tokenize("CASE WHEN"); e.AddRange(cond); e.AddRange(TSql.Tokenize("THEN 1 ELSE 0 END"));
            return Convert.ToInt64(Eval(e, sc)) == 1;
        }

        object Eval(List<Tok> expr, Scope sc)
        {
            if (expr.Count == 1 && expr[0].Kind == K.Var && !expr[0].Text.StartsWith("@@")) return Get(sc, expr[0].Text);
            var q = new List<Tok> { new Tok(K.Word, "SELECT") }; q.AddRange(expr);
            var rows = Query(q, sc, out _, out _);
            return rows.Count > 0 ? rows[0][0] : null;
        }

        object Get(Scope sc, string name)
        {
            if (name.Equals("@__rowcount", StringComparison.OrdinalIgnoreCase)) return rowcount;
            if (name.Equals("@__trancount", StringComparison.OrdinalIgnoreCase)) return (long)trancount;
            if (sc.Vars.TryGetValue(name, out var v)) return v.Value;
            throw new SqlError("Must declare the scalar variable \"" + name + "\".", 137);
        }

        SqliteCommand Command(List<Tok> t, Scope sc, bool raw, out List<string> hints)
        {
            hints = raw ? null : Hints(t);
            var rt = raw ? t : TSql.Rewrite(t);
            if (rt.Any(x => x.IsName("sysobjects"))) SyncProcs();
            var cmd = conn.CreateCommand();
            cmd.CommandText = TSql.Join(rt);
            foreach (var name in rt.Where(x => x.Kind == K.Var).Select(x => x.Text).Distinct())
                cmd.Parameters.AddWithValue(name, Get(sc, name) ?? DBNull.Value);
            return cmd;
        }

        List<object[]> Query(List<Tok> t, Scope sc, out List<string> names, out List<string> types)
        {
            using var cmd = Command(t, sc, false, out var hints);
            using var r = cmd.ExecuteReader();
            return Read(r, hints, out names, out types);
        }

        static readonly System.Reflection.FieldInfo RecordField = typeof(SqliteDataReader).GetField("_record", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

        /// <summary>
        /// Declared column types in full ("decimal(18,2)"), the identity column's own type in place of INTEGER; an
        /// expression column (no declared type) the type SQL Server gives it, from the select list (TSql.SelectTypes).
        /// </summary>
        List<string> DeclTypes(SqliteDataReader r, List<string> hints)
        {
            var res = new List<string>();
            var rec = RecordField?.GetValue(r);
            var stmt = rec?.GetType().GetProperty("Handle")?.GetValue(rec) as SQLitePCL.sqlite3_stmt;
            for (int i = 0; i < r.FieldCount; i++)
            {
                string ty = null;
                if (stmt != null) ty = DeclType(stmt, i);
                else { try { ty = r.GetDataTypeName(i); } catch { ty = ""; } if (ty is "INTEGER" or "REAL" or "TEXT" or "BLOB") ty = ""; }
                if (string.IsNullOrEmpty(ty) && hints != null && i < hints.Count) ty = hints[i];
                res.Add(ty ?? "");
            }
            return res;
        }

        string DeclType(SQLitePCL.sqlite3_stmt stmt, int i)
        {
            var ty = SQLitePCL.raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
            if (ty != null && ty.Equals("INTEGER", StringComparison.OrdinalIgnoreCase))
                ty = server.IdentityType(db, SQLitePCL.raw.sqlite3_column_table_name(stmt, i).utf8_to_string(), SQLitePCL.raw.sqlite3_column_origin_name(stmt, i).utf8_to_string()) ?? ty;
            return ty;
        }

        /// <summary>TSql.SelectTypes, ISNULL(column, ..) typed as its column by preparing (not running) the probe statement.</summary>
        List<string> Hints(List<Tok> t)
        {
            var hints = TSql.SelectTypes(t, out var probe);
            if (probe == null) return hints;
            SQLitePCL.sqlite3_stmt stmt = null;
            try
            {
                if (SQLitePCL.raw.sqlite3_prepare_v2(conn.Handle, TSql.Join(TSql.Rewrite(probe)), out stmt) != SQLitePCL.raw.SQLITE_OK) stmt = null;
                for (int i = 0; i < hints.Count; i++)
                    if (hints[i] == "?") hints[i] = stmt != null && i < SQLitePCL.raw.sqlite3_column_count(stmt) ? DeclType(stmt, i) : null;
                    else if (hints[i] == "?bigint")
                        hints[i] = stmt != null && i < SQLitePCL.raw.sqlite3_column_count(stmt) && "bigint".Equals(DeclType(stmt, i), StringComparison.OrdinalIgnoreCase) ? "bigint" : null;
            }
            finally { stmt?.Dispose(); }
            return hints;
        }

        List<object[]> Read(SqliteDataReader r, List<string> hints, out List<string> names, out List<string> types)
        {
            var rows = new List<object[]>();
            names = new List<string>(); types = DeclTypes(r, hints);
            for (int i = 0; i < r.FieldCount; i++)
            {
                // SQLite names an unnamed expression by its text; SQL Server leaves it without a name.
                var n = r.GetName(i);
                names.Add(n.IndexOf('(') >= 0 || n.Length == 0 || n[0] == '@' || n[0] == '\'' || char.IsDigit(n[0]) || n[0] == '-' ? "" : n);
            }
            while (r.Read())
            {
                var row = new object[r.FieldCount];
                for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? null : r.GetValue(i);
                rows.Add(row);
            }
            return rows;
        }

        void Run(List<Tok> t, Scope sc, bool raw = false)
        {
            using var cmd = Command(t, sc, raw, out var hints);
            using var r = cmd.ExecuteReader();
            if (!t[0].Is("SELECT")) Logged(cmd);
            if (r.FieldCount > 0)
            {
                var rows = Read(r, hints, out var names, out var types);
                rowcount = rows.Count;
                sink.Result(names, types, rows, nocount);
                return;
            }
            r.Close();
            string k = t[0].U;
            if (k == "WITH") k = t.FirstOrDefault(x => x.Is("INSERT") || x.Is("UPDATE") || x.Is("DELETE"))?.U ?? k;
            ushort code = k switch { "INSERT" => 0xC3, "UPDATE" => 0xC5, "DELETE" => 0xC4, "TRUNCATE" => 0xC4, _ => 0 };
            rowcount = code != 0 ? Math.Max(0, r.RecordsAffected) : 0;
            if (code != 0) sink.StatementDone(code, rowcount, !nocount);
        }

        // ---------- procedures and EXEC ----------
        void RegisterProc(List<Tok> t)
        {
            int i = t.FindIndex(x => x.Is("PROC") || x.Is("PROCEDURE")) + 1;
            var nameToks = new List<Tok>();
            while (i < t.Count && (t[i].Kind == K.Word || t[i].Kind == K.QName || t[i].Kind == K.Dot) && !t[i].Is("AS")) { nameToks.Add(t[i]); i++; if (nameToks.Count > 0 && t[i - 1].Kind != K.Dot && i < t.Count && t[i].Kind != K.Dot) break; }
            // Only the last part of the name is kept, so procedures with the same name in
            // different schemas share one entry here, whereas SQL Server keeps them apart.
            var def = new ProcDef { Name = nameToks.Last(x => x.Kind != K.Dot).Text };
            int asAt = i, d = 0;
            for (; asAt < t.Count; asAt++) { if (t[asAt].Kind == K.LP) d++; else if (t[asAt].Kind == K.RP) d--; else if (d == 0 && t[asAt].Is("AS")) break; }
            int ps = i, pe = asAt;
            int with = t.FindIndex(ps, pe - ps, x => x.Is("WITH"));
            if (with >= 0) pe = with;
            if (ps < pe && t[ps].Kind == K.LP && TSql.Match(t, ps) == pe - 1) { ps++; pe--; }
            foreach (var p in TSql.SplitCommas(t, ps, pe))
            {
                if (p.Count < 2) continue;
                var pp = new ProcParam { Name = p[0].Text };
                int eq = p.FindIndex(x => x.Kind == K.Op && x.Text == "=");
                int outAt = p.FindIndex(x => x.Is("OUTPUT") || x.Is("OUT"));
                pp.Output = outAt >= 0;
                int typeEnd = eq >= 0 ? eq : outAt >= 0 ? outAt : p.Count;
                pp.Type = TSql.Join(p.GetRange(1, typeEnd - 1).Where(x => !x.Is("AS") && !x.Is("READONLY"))).Replace(" ", "");
                if (eq >= 0) pp.Default = p.GetRange(eq + 1, (outAt > eq ? outAt : p.Count) - eq - 1).Where(x => !x.Is("READONLY")).ToList();
                def.Params.Add(pp);
            }
            int bp = asAt + 1;
            def.Body = ParseBlock(t, ref bp, false);
            // Procedures are kept in d.Procs outside SQLite. CREATE therefore replaces an existing
            // procedure silently, where SQL Server raises error 2714, and a ROLLBACK does not undo
            // a CREATE or DROP PROCEDURE made inside the transaction.
            this.d.Procs[def.Name.ToLowerInvariant()] = def;
            System.Threading.Interlocked.Increment(ref this.d.ProcVersion);
        }

        ProcDef FindProc(string name, bool qualified = true)
        {
            var n = qualified ? Fn.ObjName(name) : name;
            if (d.Procs.TryGetValue(n.ToLowerInvariant(), out var def)) return def;
            throw new SqlError("Could not find stored procedure '" + n + "'.", 2812);
        }

        int CallProc(ProcDef def, List<(string Name, object Value, bool Output)> args, out Dictionary<string, object> outs)
        {
            if (++depth > 32) { depth = 0; throw new SqlError("Maximum stored procedure nesting level exceeded (limit 32).", 217); }
            try
            {
                var sc = new Scope();
                for (int i = 0; i < def.Params.Count; i++)
                {
                    var p = def.Params[i];
                    int ai = args.FindIndex(a => string.Equals(a.Name, p.Name, StringComparison.OrdinalIgnoreCase));
                    if (ai < 0 && i < args.Count && string.IsNullOrEmpty(args[i].Name)) ai = i;
                    object v;
                    if (ai >= 0 && !(args[ai].Value is DefaultMarker)) v = args[ai].Value;
                    else if (p.Default != null) v = Eval(p.Default, new Scope());
                    else throw new SqlError("Procedure or function '" + def.Name + "' expects parameter '" + p.Name + "', which was not supplied.", 201);
                    sc.Vars[p.Name] = new Var { Type = p.Type, Value = Coerce(v, p.Type) };
                }
                // Only named arguments are checked against the parameter list. Extra positional
                // arguments beyond the last parameter are ignored here, whereas SQL Server rejects
                // them with error 8144.
                foreach (var a in args)
                    if (!string.IsNullOrEmpty(a.Name) && !def.Params.Any(p => string.Equals(p.Name, a.Name, StringComparison.OrdinalIgnoreCase)))
                        throw new SqlError("Procedure or function " + def.Name + " has too many arguments specified.", 8144);
                long ret = 0;
                try { Exec(def.Body, sc); } catch (ReturnSignal r) { ret = r.Value; }
                outs = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                foreach (var p in def.Params) if (p.Output) outs[p.Name] = sc.Vars[p.Name].Value;
                return (int)ret;
            }
            finally { depth--; }
        }

        class DefaultMarker { }

        void ExecCall(List<Tok> t, Scope sc)
        {
            int i = 1;
            if (i < t.Count && t[i].Kind == K.LP)
            {
                var sql = Convert.ToString(Eval(t.GetRange(i + 1, TSql.Match(t, i) - i - 1), sc), CultureInfo.InvariantCulture);
                try { Exec(Parse(sql ?? ""), new Scope()); } catch (ReturnSignal) { }
                return;
            }
            string retVar = null;
            if (i + 1 < t.Count && t[i].Kind == K.Var && t[i + 1].Kind == K.Op && t[i + 1].Text == "=") { retVar = t[i].Text; i += 2; }
            int j = i; while (j < t.Count && (t[j].Kind == K.Word || t[j].Kind == K.QName || t[j].Kind == K.Dot) && (j == i || t[j].Kind == K.Dot || t[j - 1].Kind == K.Dot)) j++;
            string name = t.GetRange(i, j - i).Last(x => x.Kind != K.Dot).Text;
            var argToks = TSql.SplitCommas(t, j, t.Count).Where(a => a.Count > 0).ToList();
            var args = new List<(string Name, object Value, bool Output)>();
            var outVars = new List<(string Param, string Var, int Index)>();
            foreach (var a in argToks)
            {
                string pn = null; var e = a;
                if (a.Count > 2 && a[0].Kind == K.Var && a[1].Kind == K.Op && a[1].Text == "=") { pn = a[0].Text; e = a.Skip(2).ToList(); }
                bool output = e.Count > 1 && (e[e.Count - 1].Is("OUTPUT") || e[e.Count - 1].Is("OUT"));
                if (output) e = e.Take(e.Count - 1).ToList();
                object v = e.Count == 1 && e[0].Is("DEFAULT") ? new DefaultMarker() : Eval(e, sc);
                if (output && e.Count == 1 && e[0].Kind == K.Var) outVars.Add((pn, e[0].Text, args.Count));
                args.Add((pn, v, output));
            }
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                var inner = new Scope();
                if (args.Count > 1) DeclareParams(args[1].Value as string, inner);
                for (int k = 2; k < args.Count; k++)
                {
                    var pn = args[k].Name ?? (inner.Vars.Count > k - 2 ? inner.Vars.Keys.ElementAt(k - 2) : null);
                    if (pn == null) continue;
                    inner.Vars.TryGetValue(pn, out var v);
                    inner.Vars[pn] = new Var { Type = v?.Type, Value = Coerce(args[k].Value, v?.Type) };
                }
                try { Exec(Parse(args.Count > 0 ? args[0].Value as string ?? "" : ""), inner); } catch (ReturnSignal) { }
                foreach (var o in outVars)
                {
                    var pn = o.Param ?? (o.Index >= 2 && inner.Vars.Count > o.Index - 2 ? inner.Vars.Keys.ElementAt(o.Index - 2) : null);
                    if (pn != null && inner.Vars.TryGetValue(pn, out var v)) Assign(sc, o.Var, v.Value);
                }
                return;
            }
            var def = FindProc(name, false);
            int ret = CallProc(def, args, out var outs);
            foreach (var o in outVars)
            {
                var pn = o.Param ?? (o.Index < def.Params.Count ? def.Params[o.Index].Name : null);
                if (pn != null && outs.TryGetValue(pn, out var v)) Assign(sc, o.Var, v);
            }
            if (retVar != null) Assign(sc, retVar, (long)ret);
        }

        void DeclareParams(string decl, Scope sc)
        {
            if (string.IsNullOrWhiteSpace(decl)) return;
            var t = TSql.Tokenize(decl);
            foreach (var p in TSql.SplitCommas(t, 0, t.Count))
            {
                if (p.Count < 1 || p[0].Kind != K.Var) continue;
                var type = TSql.Join(p.Skip(1).Where(x => !x.Is("OUTPUT") && !x.Is("OUT") && !x.Is("READONLY"))).Replace(" ", "");
                sc.Vars[p[0].Text] = new Var { Type = type, Value = null };
            }
        }

        // ---------- values ----------
        public static bool IsCharType(string type)
        {
            var b = type.Split('(')[0].ToLowerInvariant();
            return b is "varchar" or "nvarchar" or "char" or "nchar" or "text" or "ntext" or "sysname" or "xml";
        }

        static object Coerce(object v, string type)
        {
            if (v == null || string.IsNullOrEmpty(type)) return v;
            var b = type.Split('(')[0].ToLowerInvariant();
            // A character type declared without a length holds the whole value here (string values
            // pass through unconverted, other values are converted at 8000 characters). SQL Server
            // reads such a type as length 1 in a declaration and as length 30 in CAST or CONVERT,
            // and truncates to that.
            if (IsCharType(type) && !type.Contains('(')) return v is string ? v : Fn.ConvertTo(type + "(8000)", v, null);
            if (b == "varchar" || b == "nvarchar" || b == "char" || b == "nchar")
            {
                if (type.Contains("max", StringComparison.OrdinalIgnoreCase)) return v is string ? v : Fn.ConvertTo("nvarchar(8000)", v, null);
            }
            try { return Fn.ConvertTo(type, v, null); }
            catch (Exception e) when (e is FormatException || e is InvalidOperationException) { throw new SqlError(e.Message, 245); }
        }

        public static object ToDb(object v)
        {
            switch (v)
            {
                case null: return null;
                case bool b: return b ? 1L : 0L;
                case byte or short or int or long or sbyte or ushort or uint: return Convert.ToInt64(v);
                case float or double or decimal: return Convert.ToDouble(v);
                case DateTime d: return Fn.FormatDate(d);
                case Guid g: return g.ToString().ToUpperInvariant();
                default: return v;
            }
        }
    }
}
