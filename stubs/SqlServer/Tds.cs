// Stand-in for SQL Server: TDS packet framing, token writing and reading of typed values (RPC parameters).
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    static class Tds
    {
        /// <summary>
        /// The packet size is fixed at 4096 here, whereas SQL Server splits its replies by the
        /// packet size negotiated at login.
        /// </summary>
        public const int PacketSize = 4096;
        // Chinese_PRC_CI_AS: LCID 0x0804, ignore case/kana/width; code page 936 for varchar.
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        public static Encoding VarcharEncoding;

        public static byte[] ReadMessage(Stream s, out byte type, out byte status)
        {
            var ms = new MemoryStream();
            type = 0; status = 0;
            var hdr = new byte[8];
            while (true)
            {
                if (!ReadFull(s, hdr, 8)) return null;
                type = hdr[0]; status |= hdr[1];
                int len = (hdr[2] << 8) | hdr[3];
                var body = new byte[len - 8];
                if (!ReadFull(s, body, body.Length)) return null;
                ms.Write(body, 0, body.Length);
                if ((hdr[1] & 1) != 0) return ms.ToArray();
            }
        }

        static bool ReadFull(Stream s, byte[] buf, int n)
        {
            int off = 0;
            while (off < n) { int r = s.Read(buf, off, n - off); if (r <= 0) return false; off += r; }
            return true;
        }

        public static void Send(Stream s, byte type, byte[] data)
        {
            int off = 0; byte id = 1;
            do
            {
                int n = Math.Min(PacketSize - 8, data.Length - off);
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)((n + 8) & 0xFF); p[6] = id++;
                Buffer.BlockCopy(data, off, p, 8, n);
                s.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            s.Flush();
        }
    }

    /// <summary>A TDS type as sent in TYPE_INFO.</summary>
    class TdsType
    {
        public byte Id; public int Len; public byte Prec, Scale; public bool Plp;
        public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, DECN = 0x6A, NUMN = 0x6C, MONEYN = 0x6E, DTN = 0x6F,
            GUIDN = 0x24, NVARCHAR = 0xE7, NCHAR = 0xEF, VARCHAR = 0xA7, CHAR = 0xAF, VARBIN = 0xA5, BIN = 0xAD,
            TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22, DATEN = 0x28, TIMEN = 0x29, DT2N = 0x2A, DTON = 0x2B, XML = 0xF1;

        public static TdsType Int(int len) => new TdsType { Id = INTN, Len = len };
        public static TdsType NVarChar(bool max) => new TdsType { Id = NVARCHAR, Len = max ? 0xFFFF : 8000, Plp = max };
        public static TdsType VarBinary(bool max) => new TdsType { Id = VARBIN, Len = max ? 0xFFFF : 8000, Plp = max };


        public void WriteInfo(W w)
        {
            w.B(Id);
            switch (Id)
            {
                case INTN: case BITN: case FLTN: case MONEYN: case DTN: case GUIDN: w.B((byte)Len); break;
                // Decimal and numeric always declare and send 17 bytes here. SQL Server sizes them
                // from the precision as 5, 9, 13 or 17 bytes.
                case DECN: case NUMN: w.B(17); w.B(Prec); w.B(Scale); break;
                case NVARCHAR: case VARCHAR: w.U16((ushort)Len); w.Bytes(Tds.Collation); break;
                case VARBIN: w.U16((ushort)Len); break;
                // Only these type ids can be described here, and any other throws; SQL Server
                // sends TYPE_INFO for every column type it supports.
                default: throw new InvalidOperationException("type " + Id);
            }
        }

        public void WriteValue(W w, object v)
        {
            bool nul = v == null || v is DBNull;
            if (Plp)
            {
                if (nul) { w.U64(ulong.MaxValue); return; }
                byte[] d = v is byte[] b ? b : Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                w.U64((ulong)d.Length);
                if (d.Length > 0) { w.U32((uint)d.Length); w.Bytes(d); }
                w.U32(0);
                return;
            }
            switch (Id)
            {
                case INTN:
                    if (nul) { w.B(0); return; }
                    long l = Convert.ToInt64(v);
                    w.B((byte)Len);
                    if (Len == 1) w.B((byte)l); else if (Len == 2) w.U16((ushort)(short)l); else if (Len == 4) w.U32((uint)(int)l); else w.U64((ulong)l);
                    return;
                case BITN: if (nul) w.B(0); else { w.B(1); w.B((byte)(Convert.ToBoolean(v) ? 1 : 0)); } return;
                case FLTN: if (nul) w.B(0); else { w.B(8); w.U64((ulong)BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); } return;
                case DECN: case NUMN:
                    if (nul) { w.B(0); return; }
                    {
                        decimal d = Math.Round(Convert.ToDecimal(v), Scale);
                        var m = BigInteger.Abs(new BigInteger(d * Pow10(Scale)));
                        var bytes = m.ToByteArray();
                        w.B(17); w.B((byte)(d < 0 ? 0 : 1));
                        var buf = new byte[16]; Buffer.BlockCopy(bytes, 0, buf, 0, Math.Min(16, bytes.Length)); w.Bytes(buf);
                    }
                    return;
                case DTN:
                    if (nul) { w.B(0); return; }
                    {
                        var dt = (DateTime)v;
                        int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                        long ticks = (long)Math.Round((dt - dt.Date).Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        w.B(8); w.U32((uint)days); w.U32((uint)ticks);
                    }
                    return;
                case GUIDN: if (nul) w.B(0); else { w.B(16); w.Bytes(((Guid)v).ToByteArray()); } return;
                case NVARCHAR:
                    if (nul) { w.U16(0xFFFF); return; }
                    { var d = Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)); w.U16((ushort)d.Length); w.Bytes(d); }
                    return;
                case VARBIN:
                    if (nul) { w.U16(0xFFFF); return; }
                    { var d = (byte[])v; w.U16((ushort)d.Length); w.Bytes(d); }
                    return;
            }
            throw new InvalidOperationException("type " + Id);
        }

        static decimal Pow10(int n) { decimal r = 1; for (int i = 0; i < n; i++) r *= 10; return r; }

        // ---- reading (RPC parameters) ----
        public static TdsType ReadInfo(R r)
        {
            var t = new TdsType { Id = r.B() };
            switch (t.Id)
            {
                case 0x30: t.Len = 1; break; case 0x32: t.Len = 1; break; case 0x34: t.Len = 2; break; case 0x38: t.Len = 4; break;
                case 0x3A: t.Len = 4; break; case 0x3B: t.Len = 4; break; case 0x3C: t.Len = 8; break; case 0x3D: t.Len = 8; break;
                case 0x3E: t.Len = 8; break; case 0x7A: t.Len = 4; break; case 0x7F: t.Len = 8; break; case 0x1F: t.Len = 0; break;
                case GUIDN: case INTN: case BITN: case FLTN: case MONEYN: case DTN: t.Len = r.B(); break;
                case DECN: case NUMN: t.Len = r.B(); t.Prec = r.B(); t.Scale = r.B(); break;
                case DATEN: break;
                case TIMEN: case DT2N: case DTON: t.Scale = r.B(); break;
                case VARBIN: case BIN: t.Len = r.U16(); t.Plp = t.Len == 0xFFFF; break;
                case NVARCHAR: case NCHAR: case VARCHAR: case CHAR: t.Len = r.U16(); t.Plp = t.Len == 0xFFFF; r.Skip(5); break;
                case TEXT: case NTEXT: t.Len = (int)r.U32(); r.Skip(5); break;
                case IMAGE: t.Len = (int)r.U32(); break;
                case XML: if (r.B() != 0) { r.BVar(); r.BVar(); r.UsVar(); } t.Plp = true; break;
                default: throw new NotSupportedException("parameter type 0x" + t.Id.ToString("X2"));
            }
            return t;
        }

        /// <summary>Reads a value; returns a CLR value (long, double, decimal, DateTime, string, byte[], Guid, bool) or null.</summary>
        public object ReadValue(R r)
        {
            byte[] data;
            if (Plp) { data = r.Plp(); if (data == null) return null; return Decode(data, data.Length); }
            int n;
            switch (Id)
            {
                case 0x30: case 0x32: case 0x34: case 0x38: case 0x3A: case 0x3B: case 0x3C: case 0x3D: case 0x3E: case 0x7A: case 0x7F: case 0x1F:
                    n = Len; break;
                case VARBIN: case BIN: case NVARCHAR: case NCHAR: case VARCHAR: case CHAR:
                    n = r.U16(); if (n == 0xFFFF) return null; break;
                case TEXT: case NTEXT: case IMAGE:
                    n = (int)r.U32(); if (n == -1) return null; break;
                default: n = r.B(); if (n == 0) return null; break;
            }
            data = r.Take(n);
            return Decode(data, n);
        }

        object Decode(byte[] d, int n)
        {
            switch (Id)
            {
                case 0x30: case 0x34: case 0x38: case 0x7F: case INTN:
                    return n == 1 ? d[0] : n == 2 ? BitConverter.ToInt16(d, 0) : n == 4 ? BitConverter.ToInt32(d, 0) : BitConverter.ToInt64(d, 0);
                case 0x32: case BITN: return d[0] != 0;
                case 0x3B: case 0x3E: case FLTN: return n == 4 ? BitConverter.ToSingle(d, 0) : BitConverter.ToDouble(d, 0);
                case 0x3C: case 0x7A: case MONEYN:
                    if (n == 4) return BitConverter.ToInt32(d, 0) / 10000m;
                    return (((long)BitConverter.ToInt32(d, 0) << 32) | BitConverter.ToUInt32(d, 4)) / 10000m;
                case DECN: case NUMN:
                    {
                        var mag = new byte[n]; Buffer.BlockCopy(d, 1, mag, 0, n - 1);
                        var bi = new BigInteger(mag);
                        decimal v = (decimal)bi / Pow10(Scale);
                        return d[0] == 0 ? -v : v;
                    }
                case 0x3D: case 0x3A: case DTN:
                    if (n == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, 0)).AddMinutes(BitConverter.ToUInt16(d, 2));
                    return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(d, 4) * (TimeSpan.TicksPerSecond / 300.0)));
                case DATEN: return new DateTime(1, 1, 1).AddDays(d[0] | d[1] << 8 | d[2] << 16);
                case TIMEN: return Time(d, 0, n);
                case DT2N: return new DateTime(1, 1, 1).AddDays(d[n - 3] | d[n - 2] << 8 | d[n - 1] << 16).Add(Time(d, 0, n - 3));
                case DTON:
                    {
                        var utc = new DateTime(1, 1, 1).AddDays(d[n - 5] | d[n - 4] << 8 | d[n - 3] << 16).Add(Time(d, 0, n - 5));
                        // The UTC value is shifted by the offset into a plain DateTime, so the
                        // offset itself is dropped. SQL Server keeps it as part of the
                        // datetimeoffset value.
                        return utc.AddMinutes(BitConverter.ToInt16(d, n - 2));
                    }
                case GUIDN: return new Guid(d);
                case NVARCHAR: case NCHAR: case NTEXT: return Encoding.Unicode.GetString(d, 0, n);
                case XML: return Encoding.Unicode.GetString(d, 0, n).TrimStart('\uFEFF');
                case VARCHAR: case CHAR: case TEXT: return Tds.VarcharEncoding.GetString(d, 0, n);
                case VARBIN: case BIN: case IMAGE: return d;
                case 0x1F: return null;
            }
            throw new NotSupportedException("type " + Id);
        }

        TimeSpan Time(byte[] d, int off, int n)
        {
            long v = 0;
            for (int i = n - 1; i >= 0; i--) v = (v << 8) | d[off + i];
            for (int i = Scale; i < 7; i++) v *= 10;
            return new TimeSpan(v);
        }
    }

    class W
    {
        public MemoryStream M = new MemoryStream();
        public void B(byte b) => M.WriteByte(b);
        public void U16(ushort v) { B((byte)v); B((byte)(v >> 8)); }
        public void U32(uint v) { U16((ushort)v); U16((ushort)(v >> 16)); }
        public void U64(ulong v) { U32((uint)v); U32((uint)(v >> 32)); }
        public void Bytes(byte[] b) => M.Write(b, 0, b.Length);
        public void BVar(string s) { s = s ?? ""; B((byte)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVar(string s) { s = s ?? ""; U16((ushort)s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public byte[] ToArray() => M.ToArray();
        public long Length => M.Length;
    }

    class R
    {
        public byte[] D; public int P;
        public R(byte[] d, int p = 0) { D = d; P = p; }
        public bool End => P >= D.Length;
        public byte B() => D[P++];
        public ushort U16() { var v = BitConverter.ToUInt16(D, P); P += 2; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(D, P); P += 4; return v; }
        public ulong U64() { var v = BitConverter.ToUInt64(D, P); P += 8; return v; }
        public void Skip(int n) => P += n;
        public byte[] Take(int n) { var b = new byte[n]; Buffer.BlockCopy(D, P, b, 0, n); P += n; return b; }
        public string BVar() { int n = B(); var s = Encoding.Unicode.GetString(D, P, n * 2); P += n * 2; return s; }
        public string UsVar() { int n = U16(); var s = Encoding.Unicode.GetString(D, P, n * 2); P += n * 2; return s; }
        public byte[] Plp()
        {
            ulong total = U64();
            if (total == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            while (true) { uint n = U32(); if (n == 0) break; ms.Write(D, P, (int)n); P += (int)n; }
            return ms.ToArray();
        }
    }
}
