// Stand-in for SQL Server: one client connection - pre-login, login, SQL batches, RPC, transaction requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    class RpcParam { public string Name; public bool Output; public TdsType Type; public object Value; }

    class Session
    {
        readonly TcpClient client; readonly Stream s; readonly Server server;
        W w = new W();
        bool rpcMode; bool error;
        Engine engine;
        static long tranIds;
        byte[] tranDesc = new byte[8];

        public Session(Server server, TcpClient c) { this.server = server; client = c; s = c?.GetStream(); }
        public List<string> Errors = new();
        public void Reset() { Errors.Clear(); w = new W(); }

        public void Run()
        {
            try
            {
                while (true)
                {
                    var msg = Tds.ReadMessage(s, out byte type, out byte status);
                    if (msg == null) break;
                    w = new W(); error = false;
                    if ((status & 0x08) != 0 && engine != null) engine.Reset();
                    try
                    {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(msg); break;
                        case 0x01: Batch(msg); break;
                        case 0x03: Rpc(msg); break;
                        case 0x0E: TranRequest(msg); break;
                        case 0x07: BulkLoad(msg); break;
                        case 0x06: Done(0xFD, 0x20, 0, 0); break;
                        default: Error("Unsupported TDS message type " + type, 40000); Done(0xFD, 2, 0, 0); break;
                    }
                    }
                    catch (Exception e) when (!(e is IOException))
                    {
                        Console.Error.WriteLine("stand-in: " + e);
                        w = new W(); Error(e.Message, 50000); Done(0xFD, 2, 0, 0);
                    }
                    Tds.Send(s, 0x04, w.ToArray());
                }
            }
            catch (IOException) { }
            catch (Exception e) { Console.Error.WriteLine("session: " + e); }
            finally { engine?.Dispose(); client.Close(); }
        }

        void PreLogin()
        {
            // options: VERSION, ENCRYPTION (NOT_SUP), INSTOPT, THREADID, MARS
            byte[][] data = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
            int off = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                w.B((byte)i); w.B((byte)(off >> 8)); w.B((byte)off); w.B(0); w.B((byte)data[i].Length);
                off += data[i].Length;
            }
            w.B(0xFF);
            foreach (var d in data) w.Bytes(d);
        }

        /// <summary>
        /// Only the database name is read from the login packet; user name and password are never
        /// checked, so every login succeeds once the database opens, while SQL Server authenticates
        /// and rejects bad logins.
        /// </summary>
        void Login(byte[] m)
        {
            var r = new R(m);
            int ib = BitConverter.ToUInt16(m, 68), cch = BitConverter.ToUInt16(m, 70);
            string db = Encoding.Unicode.GetString(m, ib, cch * 2);
            if (db.Length == 0) db = "master";
            try { engine = new Engine(server, db, this); }
            catch (Exception e) { Error("Cannot open database \"" + db + "\": " + e.Message, 4060); Done(0xFD, 2, 0, 0); return; }
            Env(1, db, "master");
            w.B(0xE3); w.U16(8); w.B(7); w.B(5); w.Bytes(Tds.Collation); w.B(0);
            // LOGINACK
            var progName = "Microsoft SQL Server";
            w.B(0xAD); w.U16((ushort)(1 + 4 + 1 + progName.Length * 2 + 4)); w.B(1);
            w.B(0x74); w.B(0); w.B(0); w.B(4);
            w.BVar(progName); w.B(11); w.B(0); w.B(0x0C); w.B(0x38);
            Env(4, Tds.PacketSize.ToString(), Tds.PacketSize.ToString());
            Done(0xFD, 0, 0, 0);
        }

        void Env(byte type, string nv, string ov)
        {
            w.B(0xE3); w.U16((ushort)(3 + 2 * (nv.Length + ov.Length))); w.B(type); w.BVar(nv); w.BVar(ov);
        }

        static int SkipHeaders(byte[] m) => m.Length >= 4 ? (int)BitConverter.ToUInt32(m, 0) : 0;

        void Batch(byte[] m)
        {
            int p = SkipHeaders(m);
            string sql = Encoding.Unicode.GetString(m, p, m.Length - p);
            rpcMode = false;
            if (engine == null) { Error("Not logged in", 18456); Done(0xFD, 2, 0, 0); return; }
            engine.RunBatch(sql);
            Done(0xFD, (ushort)(error ? 2 : 0), 0, 0);
        }

        void Rpc(byte[] m)
        {
            var r = new R(m, SkipHeaders(m));
            rpcMode = true;
            while (!r.End)
            {
                string name;
                int len = r.U16();
                if (len == 0xFFFF)
                {
                    int id = r.U16();
                    // Only procedure ids 10, 12 and 13 get names; other well-known ids such as
                    // sp_prepare (11) or sp_unprepare (15) pass on as "#" plus the number.
                    name = id == 10 ? "sp_executesql" : id == 13 ? "sp_prepexec" : id == 12 ? "sp_execute" : "#" + id;
                }
                else { name = Encoding.Unicode.GetString(r.D, r.P, len * 2); r.P += len * 2; }
                r.U16(); // option flags
                var ps = new List<RpcParam>();
                while (!r.End && r.D[r.P] != 0x80 && r.D[r.P] != 0xFF)
                {
                    var p = new RpcParam { Name = r.BVar() };
                    byte st = r.B();
                    p.Output = (st & 1) != 0;
                    p.Type = TdsType.ReadInfo(r);
                    p.Value = p.Type.ReadValue(r);
                    ps.Add(p);
                }
                error = false;
                int ret = 0;
                try { ret = engine.RunRpc(name, ps); }
                catch (SqlError e) { Error(e.Message, e.Number); }
                w.B(0x79); w.U32((uint)ret);
                for (int i = 0; i < ps.Count; i++)
                {
                    var p = ps[i];
                    if (!p.Output) continue;
                    var t = OutType(p.Type, p.Value);
                    w.B(0xAC); w.U16((ushort)i); w.BVar(p.Name); w.B(1); w.U32(0); w.U16(1);
                    t.WriteInfo(w); t.WriteValue(w, ToClr(t, p.Value));
                }
                bool more = !r.End;
                if (more) r.B();
                Done(0xFE, (ushort)((error ? 2 : 0) | (more ? 1 : 0)), 0, 0);
            }
        }

        static TdsType OutType(TdsType t, object v)
        {
            switch (t.Id)
            {
                case 0x30: case 0x34: case 0x38: case 0x7F: case TdsType.INTN: return TdsType.Int(t.Len == 0 ? 4 : t.Len);
                case 0x32: case TdsType.BITN: return new TdsType { Id = TdsType.BITN, Len = 1 };
                case 0x3B: case 0x3E: case TdsType.FLTN: return new TdsType { Id = TdsType.FLTN, Len = 8 };
                case TdsType.DECN: case TdsType.NUMN: return new TdsType { Id = TdsType.DECN, Len = 17, Prec = t.Prec, Scale = t.Scale };
                case 0x3C: case 0x7A: case TdsType.MONEYN: return new TdsType { Id = TdsType.DECN, Len = 17, Prec = 19, Scale = 4 };
                case 0x3D: case 0x3A: case TdsType.DTN: case TdsType.DATEN: case TdsType.DT2N: case TdsType.DTON:
                    return new TdsType { Id = TdsType.DTN, Len = 8 };
                case TdsType.GUIDN: return new TdsType { Id = TdsType.GUIDN, Len = 16 };
                case TdsType.VARBIN: case TdsType.BIN: case TdsType.IMAGE: return TdsType.VarBinary(v is byte[] b && b.Length > 8000 || t.Plp);
                default: return TdsType.NVarChar(t.Plp || (v is string s && s.Length > 4000));
            }
        }

        void BulkLoad(byte[] m)
        {
            var r = new R(m);
            var cols = new List<string>(); var types = new List<TdsType>(); var rows = new List<object[]>();
            while (!r.End)
            {
                byte tok = r.B();
                if (tok == 0x81)
                {
                    int n = r.U16();
                    for (int i = 0; i < n; i++) { r.U32(); r.U16(); types.Add(TdsType.ReadInfo(r)); cols.Add(r.BVar()); }
                }
                else if (tok == 0xD1)
                {
                    var row = new object[types.Count];
                    for (int i = 0; i < row.Length; i++) row[i] = types[i].ReadValue(r);
                    rows.Add(row);
                }
                else break; // DONE
            }
            try { long n = engine.BulkInsert(cols, rows); Done(0xFD, 0x10, 0, n); }
            catch (SqlError e) { Error(e.Message, e.Number); Done(0xFD, 2, 0, 0); }
        }

        void TranRequest(byte[] m)
        {
            var r = new R(m, SkipHeaders(m));
            int req = r.U16();
            try
            {
                // Only begin (5), commit (7), rollback (8) and the DTC address request (0) act; a
                // save-point request (9) or any other just gets a DONE with no effect, where SQL
                // Server would carry it out.
                if (req == 5) { engine.Begin(); Tran(8); }
                else if (req == 7) { engine.Commit(); Tran(9); }
                else if (req == 8) { engine.Rollback(); Tran(10); }
                else if (req == 0) { w.B(0xD1); }
            }
            catch (SqlError e) { Error(e.Message, e.Number); }
            Done(0xFD, (ushort)(error ? 2 : 0), 0, 0);
        }

        void Tran(byte type)
        {
            w.B(0xE3); w.U16(11); w.B(type);
            if (type == 8)
            {
                tranDesc = BitConverter.GetBytes(System.Threading.Interlocked.Increment(ref tranIds));
                w.B(8); w.Bytes(tranDesc); w.B(0);
            }
            else { w.B(0); w.B(8); w.Bytes(tranDesc); }
        }

        // ---- output from the engine ----
        void Done(byte token, ushort status, ushort cmd, long count)
        {
            w.B(token); w.U16(status); w.U16(cmd); w.U64((ulong)count);
        }

        public void StatementDone(ushort cmd, long count, bool withCount)
        {
            Done((byte)(rpcMode ? 0xFF : 0xFD), (ushort)(1 | (withCount ? 0x10 : 0)), cmd, withCount ? count : 0);
        }

        public void Error(string msg, int number = 50000, byte cls = 16)
        {
            error = true; Errors.Add(msg);
            var ms = new W();
            ms.U32((uint)number); ms.B(1); ms.B(cls); ms.UsVar(msg); ms.BVar("SqlServerStandIn"); ms.BVar(""); ms.U32(1);
            var d = ms.ToArray();
            w.B(0xAA); w.U16((ushort)d.Length); w.Bytes(d);
        }

        public void Result(List<string> names, List<string> declTypes, List<object[]> rows, bool nocount)
        {
            int n = names.Count;
            var types = new TdsType[n];
            for (int c = 0; c < n; c++) types[c] = TypeMap.Choose(declTypes[c], rows, c);
            w.B(0x81); w.U16((ushort)n);
            for (int c = 0; c < n; c++)
            {
                // Every column gets user type 0 and flags 5, so it is reported nullable whatever
                // its real constraints.
                w.U32(0); w.U16(5); types[c].WriteInfo(w); w.BVar(names[c]);
            }
            foreach (var row in rows)
            {
                w.B(0xD1);
                for (int c = 0; c < n; c++) types[c].WriteValue(w, ToClr(types[c], row[c]));
            }
            StatementDone(0xC1, rows.Count, !nocount);
        }

        public static object ToClr(TdsType t, object v)
        {
            if (v == null || v is DBNull) return null;
            switch (t.Id)
            {
                case TdsType.INTN: return Convert.ToInt64(v is string s1 ? (object)decimal.Parse(s1, CultureInfo.InvariantCulture) : v is bool b1 ? (b1 ? 1 : 0) : v);
                case TdsType.BITN: return v is string s2 ? (s2 == "1" || s2.Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToDouble(v) != 0;
                case TdsType.FLTN: return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                case TdsType.DECN: return Convert.ToDecimal(v is double d ? (decimal)d : v, CultureInfo.InvariantCulture);
                case TdsType.DTN: return v is DateTime dt ? dt : Fn.ParseDate(v).Value;
                case TdsType.GUIDN: return v is Guid g ? g : v is byte[] gb ? new Guid(gb) : Guid.Parse(v.ToString());
                case TdsType.VARBIN: return v is byte[] ? v : v is Guid g2 ? g2.ToByteArray() : Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
                default: return v is double dd ? Fn.FormatDouble(dd) : v is DateTime dt2 ? Fn.FormatDate(dt2) : v is bool bb ? (bb ? "1" : "0") : v is byte[] bytes ? Encoding.UTF8.GetString(bytes) : Convert.ToString(v, CultureInfo.InvariantCulture);
            }
        }
    }

    static class TypeMap
    {
        /// <summary>
        /// Column types come from the declared type text and the returned values rather than real
        /// column metadata, so the same column can be reported differently depending on which rows
        /// a query returns.
        /// </summary>
        public static TdsType Choose(string decl, List<object[]> rows, int c)
        {
            decl = (decl ?? "").ToLowerInvariant();
            bool anyStr = false, anyReal = false, anyBlob = false, anyInt = false; bool fitsInt = true; int maxStr = 0, scale = 0;
            bool allDates = true, allDateLike = true, any = false, allNumeric = true, allGuids = true;
            foreach (var row in rows)
            {
                var v = row[c];
                if (v == null || v is DBNull) continue;
                any = true;
                if (v is long l) { anyInt = true; if (l > int.MaxValue || l < int.MinValue) fitsInt = false; allDateLike = false; }
                else if (v is double d) { anyReal = true; allDateLike = false; scale = Math.Max(scale, Scale(d)); }
                else if (v is byte[] b) { anyBlob = true; maxStr = Math.Max(maxStr, b.Length); allDates = allDateLike = false; }
                else if (v is string s)
                {
                    anyStr = true; maxStr = Math.Max(maxStr, s.Length);
                    if (Fn.ParseDate(s) == null) allDates = false;
                    if (!Fn.IsStoredDate(s)) allDateLike = false;
                    if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) allNumeric = false;
                    if (!Guid.TryParse(s, out _)) allGuids = false;
                }
                if (v is byte[] gb && gb.Length != 16) allGuids = false;
                if (v is long || v is double) allGuids = false;
                if (v is byte[]) allNumeric = false;
            }
            string baseType = decl.Split('(')[0].Trim().Split(' ')[0];
            if (!allNumeric && baseType is "bigint" or "int" or "integer" or "smallint" or "tinyint" or "bit" or "float" or "real" or "double" or "money" or "smallmoney" or "decimal" or "numeric") baseType = "";
            if (!allGuids && baseType == "uniqueidentifier") baseType = "";
            switch (baseType)
            {
                case "bigint": return TdsType.Int(8);
                // A declared int column holding strings or reals is widened to an 8-byte integer
                // here, where SQL Server would report int.
                case "int": case "integer": return TdsType.Int(fitsInt && !anyReal && !anyStr ? 4 : 8);
                case "smallint": return TdsType.Int(2);
                case "tinyint": return TdsType.Int(1);
                case "bit": return new TdsType { Id = TdsType.BITN, Len = 1 };
                case "float": case "real": case "double": return new TdsType { Id = TdsType.FLTN, Len = 8 };
                case "money": case "smallmoney": return new TdsType { Id = TdsType.DECN, Prec = 19, Scale = 4 };
                case "decimal": case "numeric":
                    {
                        // With no precision given, scale comes from the values with a minimum of
                        // 2, where SQL Server's bare decimal is (18,0).
                        byte p = 18, sc = (byte)Math.Max(2, scale);
                        var m = System.Text.RegularExpressions.Regex.Match(decl, @"\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)");
                        if (m.Success) { p = byte.Parse(m.Groups[1].Value); sc = m.Groups[2].Success ? byte.Parse(m.Groups[2].Value) : (byte)0; }
                        return new TdsType { Id = TdsType.DECN, Prec = p, Scale = sc };
                    }
                case "datetime": case "date": case "smalldatetime": case "datetime2":
                    if (allDates) return new TdsType { Id = TdsType.DTN, Len = 8 };
                    break;
                case "uniqueidentifier": return new TdsType { Id = TdsType.GUIDN, Len = 16 };
                case "image": case "varbinary": case "binary": case "blob": case "timestamp": return TdsType.VarBinary(baseType == "image" || decl.Contains("max") || maxStr > 8000);
            }
            if (anyBlob) return TdsType.VarBinary(maxStr > 8000);
            if (anyStr)
            {
                // A column with no declared type whose strings all look like stored dates is sent
                // as datetime rather than text.
                if (baseType.Length == 0 && allDateLike && any) return new TdsType { Id = TdsType.DTN, Len = 8 };
                return TdsType.NVarChar(maxStr > 4000 || baseType == "ntext" || baseType == "text" || decl.Contains("max"));
            }
            if (anyReal) return new TdsType { Id = TdsType.DECN, Prec = 38, Scale = (byte)Math.Min(10, Math.Max(scale, 2)) };
            if (anyInt) return TdsType.Int(fitsInt ? 4 : 8);
            if (baseType.Contains("char") || baseType.Contains("text")) return TdsType.NVarChar(decl.Contains("max") || baseType.Contains("text"));
            // An undeclared column with no non-NULL values is reported as a 4-byte int.
            return baseType.Length == 0 ? TdsType.Int(4) : TdsType.NVarChar(false);
        }

        static int Scale(double d)
        {
            var s = ((decimal)d).ToString(CultureInfo.InvariantCulture);
            int i = s.IndexOf('.');
            return i < 0 ? 0 : s.Length - i - 1;
        }
    }
}
