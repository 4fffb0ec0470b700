// This is a plain stand-in for SQL Server, used because SQL Server cannot be had here.
// TdsSession: one client connection speaking TDS 7.x (PRELOGIN, LOGIN7, SQL batch, RPC sp_executesql,
// attention, transaction manager requests), answering with tokens built from the engine's results.
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Text;

/// <summary>Little-endian output buffer for TDS tokens.</summary>
sealed class Buf
{
    readonly MemoryStream s = new();
    public long Pos => s.Length;
    public Buf U8(int v) { s.WriteByte((byte)v); return this; }
    public Buf U16(int v) { U8(v); U8(v >> 8); return this; }
    public Buf I32(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); s.Write(b); return this; }
    public Buf U32(uint v) => I32((int)v);
    public Buf I64(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); s.Write(b); return this; }
    public Buf Bytes(byte[] b) { s.Write(b); return this; }
    public Buf BVar(string v) { U8(v.Length); return Bytes(Encoding.Unicode.GetBytes(v)); }
    public Buf UsVar(string v) { U16(v.Length); return Bytes(Encoding.Unicode.GetBytes(v)); }
    public void PatchU16(long at, int v) { var b = s.GetBuffer(); b[at] = (byte)v; b[at + 1] = (byte)(v >> 8); }
    public void PatchU8(long at, int v) => s.GetBuffer()[at] = (byte)v;
    public byte ByteAt(long at) => s.GetBuffer()[at];
    public void Append(Buf o) => s.Write(o.s.GetBuffer(), 0, (int)o.s.Length);
    public byte[] ToArray() => s.ToArray();
}

/// <summary>Little-endian reader over a request message.</summary>
sealed class Rd
{
    readonly byte[] d; public int Pos;
    public Rd(byte[] data) { d = data; }
    public bool More => Pos < d.Length;
    public int Peek => d[Pos];
    public byte U8() => d[Pos++];
    public int U16() { int v = d[Pos] | d[Pos + 1] << 8; Pos += 2; return v; }
    public int I32() { int v = BinaryPrimitives.ReadInt32LittleEndian(d.AsSpan(Pos)); Pos += 4; return v; }
    public uint U32() => (uint)I32();
    public long I64() { long v = BinaryPrimitives.ReadInt64LittleEndian(d.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = d.AsSpan(Pos, n).ToArray(); Pos += n; return b; }
    public string Str(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BVar() => Str(U8());
    public long UInt(int n) { long v = 0; for (int i = 0; i < n; i++) v |= (long)d[Pos + i] << (8 * i); Pos += n; return v; }
    public void SkipAllHeaders() { if (d.Length >= 4) { int n = BinaryPrimitives.ReadInt32LittleEndian(d); if (n >= 4 && n <= d.Length) Pos = n; } }
}

sealed class TdsSession
{
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    readonly NetworkStream net;
    readonly Engine engine;
    readonly Session st = new();
    int packetSize = 4096;
    uint tdsVersion = 0x74000004;
    long tranId;

    public TdsSession(Socket s, Engine e) { net = new NetworkStream(s, true); engine = e; }

    public void Run()
    {
        try
        {
            while (ReadMessage(out byte type, out byte[] data))
            {
                Buf o;
                try
                {
                    o = type switch
                    {
                        0x12 => PreLogin(),
                        0x10 => Login(data),
                        0x01 => Batch(data),
                        0x03 => Rpc(data),
                        0x06 => Done(new Buf(), 0xFD, DoneAttn, 0, 0),
                        0x0E => TransactionRequest(data),
                        _ => Failure("Unsupported TDS message type " + type + "."),
                    };
                }
                catch (Exception e) when (e is not IOException) { o = Failure(e.Message); }
                Send(o);
                if (type == 0x10) packetSize = loginPacketSize;
            }
        }
        catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException) { }
        catch (Exception e) { Console.Error.WriteLine("session ended: " + e); }
        finally { engine.EndSession(st); net.Dispose(); }
    }

    bool ReadFull(byte[] b)
    {
        for (int off = 0; off < b.Length;)
        {
            int n = net.Read(b, off, b.Length - off);
            if (n <= 0) return false;
            off += n;
        }
        return true;
    }

    bool ReadMessage(out byte type, out byte[] data)
    {
        var ms = new MemoryStream(); var h = new byte[8];
        type = 0; data = null;
        while (true)
        {
            if (!ReadFull(h)) return false;
            type = h[0];
            var p = new byte[Math.Max(0, (h[2] << 8 | h[3]) - 8)];
            if (!ReadFull(p)) return false;
            ms.Write(p);
            if ((h[1] & 1) != 0) break;
        }
        data = ms.ToArray();
        return true;
    }

    void Send(Buf b)
    {
        var d = b.ToArray(); int max = packetSize - 8, off = 0; byte id = 1;
        var o = new MemoryStream();
        do
        {
            int n = Math.Min(max, d.Length - off);
            bool last = off + n >= d.Length;
            o.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0x33, id++, 0 });
            o.Write(d, off, n);
            off += n;
        } while (off < d.Length);
        net.Write(o.GetBuffer(), 0, (int)o.Length);
        net.Flush();
    }

    // ---------------------------------------------------------------- login
    static Buf PreLogin()
    {
        // The encryption option byte 2 tells the client that encryption is not supported, so a
        // client that requires encryption cannot connect, while SQL Server can offer TLS.
        byte[][] vals = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
        var b = new Buf(); int off = vals.Length * 5 + 1;
        for (int i = 0; i < vals.Length; i++)
        {
            b.U8(i).U8(off >> 8).U8(off).U8(0).U8(vals[i].Length);
            off += vals[i].Length;
        }
        b.U8(0xFF);
        foreach (var v in vals) b.Bytes(v);
        return b;
    }

    int loginPacketSize = 4096;

    Buf Login(byte[] d)
    {
        var r = new Rd(d);
        r.Pos = 4; tdsVersion = r.U32();
        int asked = r.I32();
        loginPacketSize = asked is >= 512 and <= 32767 ? asked : 4096;
        // User name and password are never read, so every login succeeds, unlike SQL Server, which
        // checks them; the database name is only echoed back in the environment change.
        r.Pos = 68; int ib = r.U16(), cch = r.U16();
        r.Pos = ib; string database = cch > 0 ? r.Str(cch) : "master";
        var b = new Buf();
        EnvChange(b, 1, database, "master");
        EnvChangeBytes(b, 7, Collation, Array.Empty<byte>());
        b.U8(0xAD); long at = b.Pos; b.U16(0);
        b.U8(1).U8((int)(tdsVersion >> 24)).U8((int)(tdsVersion >> 16)).U8((int)(tdsVersion >> 8)).U8((int)tdsVersion);
        b.BVar("Microsoft SQL Server").U8(11).U8(0).U8(0x0C).U8(0x38);
        b.PatchU16(at, (int)(b.Pos - at - 2));
        EnvChange(b, 4, loginPacketSize.ToString(), "4096");
        return Done(b, 0xFD, 0, 0, 0);
    }

    static void EnvChange(Buf b, int type, string nv, string ov)
    {
        b.U8(0xE3).U16(3 + 2 * (nv.Length + ov.Length)).U8(type).BVar(nv).BVar(ov);
    }

    static void EnvChangeBytes(Buf b, int type, byte[] nv, byte[] ov)
    {
        b.U8(0xE3).U16(3 + nv.Length + ov.Length).U8(type).U8(nv.Length).Bytes(nv).U8(ov.Length).Bytes(ov);
    }

    // ---------------------------------------------------------------- requests
    Buf Batch(byte[] d)
    {
        var r = new Rd(d); r.SkipAllHeaders();
        string sql = Encoding.Unicode.GetString(d, r.Pos, d.Length - r.Pos);
        var b = new Buf();
        long last = WriteResults(b, engine.Execute(sql, new Dictionary<string, object>(), st), false);
        if (last < 0) Done(b, 0xFD, 0, 0, 0);
        else b.PatchU8(last, b.ByteAt(last) & ~DoneMore);
        return b;
    }

    Buf Rpc(byte[] d)
    {
        var r = new Rd(d); r.SkipAllHeaders();
        var b = new Buf();
        while (r.More)
        {
            int nl = r.U16();
            // Only sp_executesql runs, named or given as proc id 10; sp_prepare, sp_execute and
            // stored procedures get a could-not-find error here, unlike SQL Server.
            string proc = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "#proc") : r.Str(nl);
            r.U16();
            var args = new List<(string Name, object Value)>();
            string bad = null;
            try
            {
                while (r.More && r.Peek != 0x80 && r.Peek != 0xFF) { string n = r.BVar(); r.U8(); args.Add((n, ReadValue(r))); }
            }
            catch (Exception e) { bad = "The RPC parameters could not be read: " + e.Message; r.Pos = d.Length; }
            if (r.More) r.U8();
            List<Result> res;
            if (bad != null) res = new() { new Result { Error = bad } };
            else if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
                res = new() { new Result { Error = "Could not find stored procedure '" + proc + "'." } };
            else
            {
                var prms = new Dictionary<string, object>();
                for (int i = 2; i < args.Count; i++)
                    if (args[i].Name.Length > 0) prms[(args[i].Name.StartsWith('@') ? "" : "@") + args[i].Name.ToLowerInvariant()] = args[i].Value;
                res = engine.Execute(args.Count > 0 ? args[0].Value as string : null, prms, st);
            }
            WriteResults(b, res, true);
            bool err = res.Any(x => x.Error != null);
            // Parameter status flags are skipped, so OUTPUT parameters are never sent back, and
            // the return status is always 0, unlike SQL Server.
            b.U8(0x79).I32(0);
            Done(b, 0xFE, (r.More ? DoneMore : 0) | (err ? DoneError : 0), 0, 0);
        }
        return b;
    }

    Buf TransactionRequest(byte[] d)
    {
        var r = new Rd(d); r.SkipAllHeaders();
        int req = r.U16();
        var b = new Buf();
        var desc = BitConverter.GetBytes(tranId);
        switch (req)
        {
            // Only begin, commit and rollback requests act; the isolation level is ignored, and
            // any other request, such as a save point, just gets a DONE.
            case 5: engine.Transaction(st, "BEGIN"); desc = BitConverter.GetBytes(++tranId); EnvChangeBytes(b, 8, desc, Array.Empty<byte>()); break;
            case 7: engine.Transaction(st, "COMMIT"); EnvChangeBytes(b, 9, Array.Empty<byte>(), desc); break;
            case 8: engine.Transaction(st, "ROLLBACK"); EnvChangeBytes(b, 10, Array.Empty<byte>(), desc); break;
        }
        return Done(b, 0xFD, 0, 0, 0);
    }

    static Buf Failure(string msg) => Done(Error(new Buf(), msg), 0xFD, DoneError, 0, 0);

    static Buf Done(Buf b, int token, int status, int cmd, long count) => b.U8(token).U16(status).U16(cmd).I64(count);

    static Buf Error(Buf b, string msg)
    {
        if (msg.Length > 4000) msg = msg[..4000];
        b.U8(0xAA); long at = b.Pos; b.U16(0);
        // Every error goes out as number 50000, state 1, class 16, unlike SQL Server, which sends
        // the number and severity of the actual error.
        b.I32(50000).U8(1).U8(16).UsVar(msg).BVar("SqlServerStandIn").BVar("").I32(1);
        b.PatchU16(at, (int)(b.Pos - at - 2));
        return b;
    }

    /// <summary>Writes each result with its DONE (or DONEINPROC); returns the offset of the last DONE's status, or -1.</summary>
    static long WriteResults(Buf b, List<Result> res, bool inProc)
    {
        int tok = inProc ? 0xFF : 0xFD; long last = -1;
        foreach (var r in res)
        {
            string err = r.Error;
            if (err == null && r.Cols != null)
            {
                var t = new Buf();
                try { ColMetadata(t, r.Cols); foreach (var row in r.Rows) Row(t, r.Cols, row); b.Append(t); }
                catch (Exception e) { err = e.Message; }
            }
            if (err != null) { Error(b, err); last = b.Pos + 1; Done(b, tok, DoneError | DoneMore, 0, 0); break; }
            last = b.Pos + 1;
            Done(b, tok, DoneMore | (r.HasCount ? DoneCount : 0), r.Cmd, r.Count);
        }
        return last;
    }

    // ---------------------------------------------------------------- result tokens
    static void ColMetadata(Buf b, List<Col> cols)
    {
        b.U8(0x81).U16(cols.Count);
        foreach (var c in cols)
        {
            // Every column is flagged only as nullable, while SQL Server reports each column's
            // real nullability, identity and updatability.
            b.U32(0).U16(0x0001);
            var t = c.Type;
            switch (t.Kind)
            {
                case K.TinyInt: b.U8(0x26).U8(1); break;
                case K.SmallInt: b.U8(0x26).U8(2); break;
                case K.Int: b.U8(0x26).U8(4); break;
                case K.BigInt: b.U8(0x26).U8(8); break;
                case K.Bit: b.U8(0x68).U8(1); break;
                case K.Decimal: b.U8(0x6A).U8(17).U8(t.Prec).U8(t.Scale); break;
                case K.Money: b.U8(0x6E).U8(8); break;
                case K.Float: b.U8(0x6D).U8(8); break;
                case K.Real: b.U8(0x6D).U8(4); break;
                case K.DateTime: b.U8(0x6F).U8(8); break;
                case K.NVarChar: b.U8(0xE7).U16(8000).Bytes(Collation); break;
                default: b.U8(0xE7).U16(0xFFFF).Bytes(Collation); break;
            }
            b.BVar(c.Name.Length > 128 ? c.Name[..128] : c.Name);
        }
    }

    static readonly decimal[] Pow10 = Enumerable.Range(0, 29).Select(i => (decimal)Math.Pow(10, i)).ToArray();

    static void Row(Buf b, List<Col> cols, object[] row)
    {
        b.U8(0xD1);
        for (int i = 0; i < cols.Count; i++)
        {
            var t = cols[i].Type; var v = row[i]; bool nul = Conv.IsNull(v);
            switch (t.Kind)
            {
                case K.TinyInt: case K.SmallInt: case K.Int: case K.BigInt:
                    if (nul) { b.U8(0); break; }
                    long x = Conv.Long(v);
                    switch (t.Kind) { case K.TinyInt: b.U8(1).U8((int)x); break; case K.SmallInt: b.U8(2).U16((int)x); break; case K.Int: b.U8(4).I32((int)x); break; default: b.U8(8).I64(x); break; }
                    break;
                case K.Bit: if (nul) b.U8(0); else b.U8(1).U8(v is string s && bool.TryParse(s, out var bv) ? (bv ? 1 : 0) : Conv.Long(v) != 0 ? 1 : 0); break;
                case K.Float: if (nul) b.U8(0); else b.U8(8).I64(BitConverter.DoubleToInt64Bits(Conv.Double(v))); break;
                case K.Real: if (nul) b.U8(0); else b.U8(4).I32(BitConverter.SingleToInt32Bits((float)Conv.Double(v))); break;
                case K.Money:
                    if (nul) { b.U8(0); break; }
                    long m = (long)Math.Round(Conv.Dec(v) * 10000m, MidpointRounding.AwayFromZero);
                    b.U8(8).I32((int)(m >> 32)).U32((uint)m);
                    break;
                case K.Decimal:
                    {
                        if (nul) { b.U8(0); break; }
                        decimal dv = Math.Round(Conv.Dec(v), Math.Min((int)t.Scale, 28), MidpointRounding.AwayFromZero);
                        var bits = decimal.GetBits(decimal.Truncate(Math.Abs(dv) * Pow10[Math.Min((int)t.Scale, 28)]));
                        b.U8(17).U8(dv < 0 ? 0 : 1).I32(bits[0]).I32(bits[1]).I32(bits[2]).I32(0);
                        break;
                    }
                case K.DateTime:
                    {
                        if (nul) { b.U8(0); break; }
                        var d = Dates.Get(v).Value;
                        long ticks = (long)Math.Round(d.TimeOfDay.Ticks / 10000.0 * 0.3);
                        b.U8(8).I32((d.Date - Dates.Base).Days).U32((uint)Math.Min(ticks, 25919999));
                        break;
                    }
                case K.NVarChar:
                    if (nul) b.U16(0xFFFF);
                    else { var s = Encoding.Unicode.GetBytes(Conv.Str(v)); b.U16(s.Length).Bytes(s); }
                    break;
                default:
                    if (nul) { b.I64(-1); break; }
                    var p = Encoding.Unicode.GetBytes(Conv.Str(v));
                    b.I64(p.Length);
                    if (p.Length > 0) b.I32(p.Length).Bytes(p);
                    b.I32(0);
                    break;
            }
        }
    }

    // ---------------------------------------------------------------- RPC parameter values
    static object ReadValue(Rd r)
    {
        byte t = r.U8();
        switch (t)
        {
            case 0x1F: return null;
            case 0x30: return (long)r.U8();
            case 0x34: return (long)(short)r.U16();
            case 0x38: return (long)r.I32();
            case 0x7F: return r.I64();
            case 0x32: return r.U8() != 0;
            case 0x3B: return (double)BitConverter.Int32BitsToSingle(r.I32());
            case 0x3E: return BitConverter.Int64BitsToDouble(r.I64());
            case 0x3D: return DateTimeValue(r, 8);
            case 0x3A: return DateTimeValue(r, 4);
            case 0x3C: return MoneyValue(r, 8);
            case 0x7A: return MoneyValue(r, 4);
            case 0x26: { r.U8(); int n = r.U8(); return n switch { 0 => null, 1 => (long)r.U8(), 2 => (long)(short)r.U16(), 4 => (long)r.I32(), _ => r.I64() }; }
            case 0x68: { r.U8(); int n = r.U8(); return n == 0 ? null : r.U8() != 0; }
            case 0x6D: { r.U8(); int n = r.U8(); return n == 0 ? null : n == 4 ? BitConverter.Int32BitsToSingle(r.I32()) : BitConverter.Int64BitsToDouble(r.I64()); }
            case 0x6A: case 0x6C:
                {
                    r.U8(); r.U8(); byte scale = r.U8(); int n = r.U8();
                    if (n == 0) return null;
                    bool pos = r.U8() == 1;
                    var mag = new System.Numerics.BigInteger(r.Bytes(n - 1), isUnsigned: true);
                    if (mag.GetBitLength() <= 96 && scale <= 28)
                    {
                        var bytes = new byte[12]; mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                        return new decimal(BitConverter.ToInt32(bytes, 0), BitConverter.ToInt32(bytes, 4), BitConverter.ToInt32(bytes, 8), !pos, scale);
                    }
                    return (pos ? 1 : -1) * (double)mag / Math.Pow(10, scale);
                }
            case 0x6E: { r.U8(); int n = r.U8(); return n == 0 ? null : MoneyValue(r, n); }
            case 0x6F: { r.U8(); int n = r.U8(); return n == 0 ? null : DateTimeValue(r, n); }
            case 0x28: { int n = r.U8(); return n == 0 ? null : DateTime.MinValue.AddDays(r.UInt(3)); }
            case 0x2A:
                {
                    int scale = r.U8(), n = r.U8();
                    if (n == 0) return null;
                    long time = r.UInt(n - 3);
                    return DateTime.MinValue.AddDays(r.UInt(3)).AddTicks(time * (long)Math.Pow(10, 7 - scale));
                }
            case 0x24: { r.U8(); int n = r.U8(); return n == 0 ? null : new Guid(r.Bytes(n)).ToString().ToUpperInvariant(); }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = r.U16();
                    if (t != 0xA5 && t != 0xAD) r.Bytes(5);
                    byte[] v;
                    if (max == 0xFFFF) v = Plp(r);
                    else { int n = r.U16(); v = n == 0xFFFF ? null : r.Bytes(n); }
                    return Text(t, v);
                }
            case 0x63: case 0x23: case 0x22:
                {
                    r.U32();
                    if (t != 0x22) r.Bytes(5);
                    int n = r.I32();
                    return Text(t, n == -1 ? null : r.Bytes(n));
                }
            // time, datetimeoffset, sql_variant and table-valued parameters end here with an
            // unsupported-type error, where SQL Server accepts them.
            default: throw new Exception("unsupported parameter type 0x" + t.ToString("X2"));
        }
    }

    static object Text(byte t, byte[] v) =>
        v == null ? null : t is 0xE7 or 0xEF or 0x63 ? Encoding.Unicode.GetString(v) : t is 0xA5 or 0xAD or 0x22 ? v : Encoding.Latin1.GetString(v);

    static byte[] Plp(Rd r)
    {
        long total = r.I64();
        if (total == -1) return null;
        var ms = new MemoryStream();
        for (int n = r.I32(); n > 0; n = r.I32()) ms.Write(r.Bytes(n));
        return ms.ToArray();
    }

    static DateTime DateTimeValue(Rd r, int n)
    {
        if (n == 4) { int days = r.U16(), mins = r.U16(); return Dates.Base.AddDays(days).AddMinutes(mins); }
        int d = r.I32(); uint ticks = r.U32();
        return Dates.Base.AddDays(d).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
    }

    static decimal MoneyValue(Rd r, int n)
    {
        if (n == 4) return r.I32() / 10000m;
        long hi = r.I32(); uint lo = r.U32();
        return (hi << 32 | lo) / 10000m;
    }
}
