// Stand-in for Microsoft SQL Server (TDS front end over MariaDB), used because SQL Server can't be had here.
// Tds: packet framing, reading request payloads, writing response tokens and typed values (TDS 7.4).
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text;

namespace SqlServerStub;

/// <summary>
/// Serves as the TDS wire layer of a SQL Server front end: TdsStream joins request packets into one
/// message until the end-of-message bit, and splits replies into packets of PacketSize. Rd walks a
/// request payload and decodes RPC parameter values, and the Tds extensions write login,
/// environment, error, done and result-set tokens. For a result set, Describe picks each column's
/// wire type from the schema and the buffered rows, and ColMetadata and Row then encode with those
/// same Col entries.
/// </summary>
static class PacketType { public const byte Batch = 1, Rpc = 3, Reply = 4, Attention = 6, TransMgr = 14, Login7 = 16, PreLogin = 18; }

// Reads whole request messages (one or more packets) and writes reply messages split into packets.
sealed class TdsStream
{
    readonly Stream net;
    public int PacketSize = 4096;
    readonly MemoryStream outBuf = new();
    byte packetId;

    public TdsStream(Stream net) { this.net = net; }

    // Returns null at end of stream.
    public (byte Type, byte Status, byte[] Data)? Read()
    {
        var payload = new MemoryStream();
        var header = new byte[8];
        byte type = 0, status = 0;
        do
        {
            if (!Fill(header)) return null;
            type = header[0];
            status |= header[1];
            var body = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            if (!Fill(body)) return null;
            payload.Write(body);
        } while ((header[1] & 1) == 0);
        return (type, status, payload.ToArray());
    }

    bool Fill(byte[] buf)
    {
        for (int got = 0, n; got < buf.Length; got += n)
            if ((n = net.Read(buf, got, buf.Length - got)) == 0) return false;
        return true;
    }

    public BinaryWriter W { get; private set; }
    public TdsStream Begin() { outBuf.SetLength(0); W = new BinaryWriter(outBuf, Encoding.Unicode, true); return this; }

    // Sends all full packets buffered so far; with last, the rest too, as the end of the message.
    public void Send(bool last)
    {
        W.Flush();
        var data = outBuf.GetBuffer();
        int len = (int)outBuf.Length, pos = 0, room = PacketSize - 8;
        while (len - pos > room || (last && pos <= len))
        {
            int n = Math.Min(room, len - pos);
            bool eom = last && pos + n == len;
            // Reply headers carry 0 as the SPID, where SQL Server puts the session's SPID.
            var header = new byte[] { PacketType.Reply, (byte)(eom ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, ++packetId, 0 };
            net.Write(header);
            net.Write(data, pos, n);
            pos += n;
            if (eom) break;
        }
        var rest = data.AsSpan(pos, len - pos).ToArray();
        outBuf.SetLength(0);
        outBuf.Write(rest);
        if (last) net.Flush();
    }

    public void SendRaw(byte type, byte[] payload)
    {
        int n = payload.Length + 8;
        // The message goes in one packet with id 1 whatever its length, where SQL Server splits
        // anything over the packet size.
        net.Write(new byte[] { type, 1, (byte)(n >> 8), (byte)n, 0, 0, 1, 0 });
        net.Write(payload);
        net.Flush();
    }
}

// Cursor over a request payload.
sealed class Rd
{
    readonly byte[] b;
    public int Pos;
    public Rd(byte[] b, int pos = 0) { this.b = b; Pos = pos; }
    public bool End => Pos >= b.Length;
    public byte Peek => b[Pos];
    public byte U8() => b[Pos++];
    public ushort U16() { var v = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { var v = BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(Pos)); Pos += 4; return v; }
    public long I64() { var v = BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var v = b.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string Ucs(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public void SkipAllHeaders() { if (b.Length >= 4) Pos += BinaryPrimitives.ReadInt32LittleEndian(b); }

    // TYPE_INFO followed by a value, as in RPC parameters.
    public object TypedValue()
    {
        byte type = U8();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F:                              // INTN BITN FLTN DATETIMN
            {
                U8();
                int len = U8();
                if (len == 0) return DBNull.Value;
                switch (type)
                {
                    case 0x26: return len switch { 1 => U8(), 2 => (short)U16(), 4 => I32(), _ => I64() };
                    case 0x68: return U8() != 0;
                    case 0x6D: return len == 4 ? BitConverter.Int32BitsToSingle(I32()) : BitConverter.Int64BitsToDouble(I64());
                    default:
                        if (len == 4) { int days = U16(), minutes = U16(); return Tds.Epoch.AddDays(days).AddMinutes(minutes); }
                        int d = I32(); uint ticks = (uint)I32();
                        return Tds.Epoch.AddDays(d).AddTicks((long)Math.Round(ticks * 10000000m / 300));
                }
            }
            case 0x6A: case 0x6C:                                                    // DECIMALN NUMERICN
            {
                U8(); U8();
                byte scale = U8();
                int len = U8();
                if (len == 0) return DBNull.Value;
                bool positive = U8() == 1;
                var v = (decimal)new BigInteger(Bytes(len - 1), isUnsigned: true) / (decimal)BigInteger.Pow(10, scale);
                return positive ? v : -v;
            }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF:                              // N/VARCHAR N/CHAR
            {
                int max = U16();
                Bytes(5);
                byte[] data;
                if (max == 0xFFFF) data = Plp();
                else { int len = U16(); data = len == 0xFFFF ? null : Bytes(len); }
                return Decode(type, data);
            }
            case 0x63: case 0x23:                                                    // NTEXT TEXT
            {
                I32();
                Bytes(5);
                int len = I32();
                return Decode(type, len < 0 ? null : Bytes(len));
            }
            // Other types, such as varbinary, datetime2, money or uniqueidentifier, throw here,
            // while SQL Server accepts them as RPC parameters.
            default: throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported.");
        }
    }

    byte[] Plp()
    {
        if (I64() == -1) return null;
        var ms = new MemoryStream();
        for (int n; (n = I32()) != 0;) ms.Write(Bytes(n));
        return ms.ToArray();
    }

    static object Decode(byte type, byte[] data) =>
        data == null ? DBNull.Value : (type is 0xE7 or 0xEF or 0x63 ? Encoding.Unicode : Encoding.Latin1).GetString(data);
}

enum ColKind { Int, BigInt, Bit, Float, Decimal, NVarChar, NVarCharMax, DateTime }

sealed class Col
{
    public string Name;
    public ColKind Kind;
    public int Size;          // NVarChar length in characters
    public byte Prec, Scale;
}

static class Tds
{
    public static readonly DateTime Epoch = new(1900, 1, 1);
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

    public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
    public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;

    // ---- simple tokens
    public static void BVarChar(this BinaryWriter w, string s) { s ??= ""; if (s.Length > 255) s = s[..255]; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
    public static void UsVarChar(this BinaryWriter w, string s) { s ??= ""; w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

    public static void Done(this BinaryWriter w, byte token, ushort status, ushort cmd, long count)
    {
        w.Write(token); w.Write(status); w.Write(cmd); w.Write(count);
    }

    public static void EnvChange(this BinaryWriter w, byte type, string value, string old)
    {
        var body = new MemoryStream();
        var bw = new BinaryWriter(body);
        bw.Write(type); bw.BVarChar(value); bw.BVarChar(old);
        w.Write((byte)0xE3); w.Write((ushort)body.Length); w.Write(body.ToArray());
    }

    public static void EnvChange(this BinaryWriter w, byte type, byte[] value, byte[] old)
    {
        w.Write((byte)0xE3); w.Write((ushort)(3 + value.Length + old.Length));
        w.Write(type); w.Write((byte)value.Length); w.Write(value); w.Write((byte)old.Length); w.Write(old);
    }

    public static void Error(this BinaryWriter w, int number, byte cls, string message, string server, string proc, int line)
    {
        var body = new MemoryStream();
        var bw = new BinaryWriter(body);
        // State is always 1 here, while SQL Server sends a state that depends on the error.
        bw.Write(number); bw.Write((byte)1); bw.Write(cls);
        bw.UsVarChar(message); bw.BVarChar(server); bw.BVarChar(proc); bw.Write(line);
        w.Write((byte)0xAA); w.Write((ushort)body.Length); w.Write(body.ToArray());
    }

    public static void LoginAck(this BinaryWriter w, string progName)
    {
        var name = Encoding.Unicode.GetBytes(progName);
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + name.Length + 4));
        w.Write((byte)1);                                   // SQL interface
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });     // TDS 7.4
        w.Write((byte)progName.Length); w.Write(name);
        // The version is fixed, where SQL Server reports its own build.
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });          // version 15.0.2000
    }

    // ---- result sets
    // Picks a TDS type for each column. Expressions MariaDB types BIGINT or DECIMAL(n,0) (COUNT, SUM, 1+1)
    // are sent as int when every value fits, as SQL Server types them.
    public static Col[] Describe(IReadOnlyList<DbColumn> schema, List<object[]> rows)
    {
        var cols = new Col[schema.Count];
        for (int i = 0; i < cols.Length; i++)
        {
            var c = schema[i];
            var values = rows.Select(r => r[i]).Where(v => v is not DBNull).ToList();
            var t = c.DataType ?? typeof(string);
            bool expr = string.IsNullOrEmpty(c.BaseColumnName);
            // An expression without an alias has no column name in SQL Server (MariaDB names it by its text).
            bool named = !expr || System.Text.RegularExpressions.Regex.IsMatch(c.ColumnName, @"^[\p{L}_@#][\p{L}\p{N}_@#$]*$");
            var col = cols[i] = new Col { Name = named ? c.ColumnName : "", Kind = ColKind.NVarChar };
            bool fitsInt() => values.All(v => (v is ulong u ? u : Convert.ToDecimal(v)) is >= int.MinValue and <= int.MaxValue);
            if (t == typeof(int) || t == typeof(short) || t == typeof(sbyte) || t == typeof(byte) || t == typeof(ushort)) col.Kind = ColKind.Int;
            else if (t == typeof(long) || t == typeof(uint) || t == typeof(ulong)) col.Kind = expr && fitsInt() ? ColKind.Int : ColKind.BigInt;
            else if (t == typeof(bool)) col.Kind = ColKind.Bit;
            else if (t == typeof(float) || t == typeof(double)) col.Kind = ColKind.Float;
            else if (t == typeof(decimal))
            {
                col.Scale = (byte)Math.Min(c.NumericScale ?? 0, 38);
                col.Prec = (byte)Math.Clamp(c.NumericPrecision ?? 38, col.Scale + 1, 38);
                col.Kind = expr && col.Scale == 0 && fitsInt() ? ColKind.Int : ColKind.Decimal;
            }
            else if (t == typeof(DateTime)) col.Kind = ColKind.DateTime;
            else
            {
                // Types not handled above, byte arrays among them, go out as nvarchar text, where
                // SQL Server would send binary and other native types.
                int longest = values.Select(v => Text(v).Length).DefaultIfEmpty(0).Max();
                col.Size = Math.Max(1, Math.Max(c.ColumnSize ?? 0, longest));
                col.Kind = col.Size <= 4000 ? ColKind.NVarChar : ColKind.NVarCharMax;
            }
        }
        return cols;
    }

    static string Text(object v) => v switch
    {
        string s => s,
        byte[] b => Encoding.UTF8.GetString(b),
        DateTimeOffset d => d.ToString("yyyy-MM-dd HH:mm:ss.fffffff zzz"),
        IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
        _ => v.ToString(),
    };

    public static void ColMetadata(this BinaryWriter w, Col[] cols)
    {
        w.Write((byte)0x81); w.Write((ushort)cols.Length);
        foreach (var c in cols)
        {
            w.Write(0);                       // user type
            // Every column is marked nullable, where SQL Server reports each column's real
            // nullability.
            w.Write((ushort)0x0009);          // nullable, updatability unknown
            switch (c.Kind)
            {
                case ColKind.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                case ColKind.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                case ColKind.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                case ColKind.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                case ColKind.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write(c.Prec); w.Write(c.Scale); break;
                case ColKind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                // Each text column gets the one fixed collation, where SQL Server sends that
                // column's own collation.
                case ColKind.NVarChar: w.Write((byte)0xE7); w.Write((ushort)(c.Size * 2)); w.Write(Collation); break;
                case ColKind.NVarCharMax: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
            }
            w.BVarChar(c.Name);
        }
    }

    public static void Row(this BinaryWriter w, Col[] cols, object[] values)
    {
        w.Write((byte)0xD1);
        for (int i = 0; i < cols.Length; i++) w.Value(cols[i], values[i]);
    }

    static void Value(this BinaryWriter w, Col c, object v)
    {
        bool isNull = v is DBNull || v == null;
        switch (c.Kind)
        {
            case ColKind.NVarChar:
                if (isNull) w.Write((ushort)0xFFFF);
                else { var b = Encoding.Unicode.GetBytes(Text(v)); w.Write((ushort)b.Length); w.Write(b); }
                return;
            case ColKind.NVarCharMax:                                   // PLP: total length, chunks, terminator
                if (isNull) { w.Write(-1L); return; }
                var data = Encoding.Unicode.GetBytes(Text(v));
                w.Write((long)data.Length);
                if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                w.Write(0);
                return;
        }
        if (isNull) { w.Write((byte)0); return; }
        switch (c.Kind)
        {
            case ColKind.Int: w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
            case ColKind.BigInt: w.Write((byte)8); w.Write(v is ulong u ? unchecked((long)u) : Convert.ToInt64(v)); break;
            case ColKind.Bit: w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
            case ColKind.Float: w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
            case ColKind.DateTime:
            {
                var d = (DateTime)v;
                int days = (d.Date - Epoch).Days;
                long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300m / TimeSpan.TicksPerSecond);
                if (ticks >= 300L * 86400) { days++; ticks = 0; }
                w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                break;
            }
            case ColKind.Decimal:
            {
                var d = Convert.ToDecimal(v);
                int[] bits = decimal.GetBits(d);
                int s = (bits[3] >> 16) & 0xFF;
                var mant = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                var scaled = c.Scale >= s ? mant * BigInteger.Pow(10, c.Scale - s) : mant / BigInteger.Pow(10, s - c.Scale);
                var mag = new byte[16];
                scaled.TryWriteBytes(mag, out _, isUnsigned: true);
                w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1)); w.Write(mag);
                break;
            }
        }
    }
}
