// Stand-in for SQL Server (TDS in front of MariaDB), used because SQL Server cannot be had here.
// This file: the TDS data types - reading the parameters SqlClient sends, writing result columns
// and output parameters back. Only the types SqlClient uses for ordinary values are known.

using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    // Type of a parameter or a column, as in TDS's TYPE_INFO.
    sealed class TypeInfo
    {
        public byte Type;
        public int Len;
        public byte Prec, Scale;
        public byte[] Coll;

        public bool Plp => Len == 0xFFFF && Tds.IsShortLen(Type);
    }

    // One RPC parameter.
    sealed class Param
    {
        public string Name;
        public byte Status;  // 1 = output, 2 = default value
        public TypeInfo Type;
        public object Value;
        public MySqlParameter My;
    }

    static class Tds
    {
        // The nullable types SqlClient sends for ordinary values (money, uniqueidentifier,
        // datetimeoffset, xml, sql_variant and table types are not taken).
        public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, DATETIMN = 0x6F,
            DECIMALN = 0x6A, NUMERICN = 0x6C, DATEN = 0x28, TIMEN = 0x29,
            DATETIME2N = 0x2A, BIGVARBIN = 0xA5, BIGVARCHR = 0xA7,
            BIGBINARY = 0xAD, BIGCHAR = 0xAF, NVARCHAR = 0xE7, NCHAR = 0xEF,
            TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22;

        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, flags, sort id 52.
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);

        public static bool IsShortLen(byte t) =>
            t == BIGVARBIN || t == BIGBINARY || t == BIGVARCHR || t == BIGCHAR || t == NVARCHAR || t == NCHAR;

        static bool IsUnicode(byte t) => t == NVARCHAR || t == NCHAR || t == NTEXT;

        // ---- reading parameters ----

        public static TypeInfo ReadType(Reader r)
        {
            var t = new TypeInfo { Type = r.U8() };
            switch (t.Type)
            {
                case INTN: case BITN: case FLTN: case DATETIMN:
                    t.Len = r.U8(); break;
                case DECIMALN: case NUMERICN:
                    t.Len = r.U8(); t.Prec = r.U8(); t.Scale = r.U8(); break;
                case DATEN:
                    break;
                case TIMEN: case DATETIME2N:
                    t.Scale = r.U8(); break;
                case BIGVARBIN: case BIGBINARY:
                    t.Len = r.U16(); break;
                case BIGVARCHR: case BIGCHAR: case NVARCHAR: case NCHAR:
                    t.Len = r.U16(); t.Coll = r.Take(5); break;
                case TEXT: case NTEXT:
                    t.Len = (int)r.U32(); t.Coll = r.Take(5); break;
                case IMAGE:
                    t.Len = (int)r.U32(); break;
                default:
                    throw new NotSupportedException($"The SQL Server stand-in does not take TDS type 0x{t.Type:X2}.");
            }
            return t;
        }

        public static object ReadValue(Reader r, TypeInfo t)
        {
            byte[] b;
            if (t.Plp)
                b = ReadPlp(r);
            else if (IsShortLen(t.Type))
            {
                int n = r.U16();
                b = n == 0xFFFF ? null : r.Take(n);
            }
            else if (t.Type == TEXT || t.Type == NTEXT || t.Type == IMAGE)
            {
                uint n = r.U32();
                b = n == 0xFFFFFFFF ? null : r.Take((int)n);
            }
            else
            {
                int n = r.U8();
                b = n == 0 ? null : r.Take(n);
            }
            return b == null ? DBNull.Value : Decode(t, b);
        }

        static byte[] ReadPlp(Reader r)
        {
            if (r.U64() == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n; (n = (int)r.U32()) != 0;)
                ms.Write(r.Take(n));
            return ms.ToArray();
        }

        static object Decode(TypeInfo t, byte[] b)
        {
            switch (t.Type)
            {
                case INTN:
                    return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b) :
                        b.Length == 4 ? BitConverter.ToInt32(b) : (object)BitConverter.ToInt64(b);
                case BITN:
                    return b[0] != 0;
                case FLTN:
                    return b.Length == 4 ? BitConverter.ToSingle(b) : (object)BitConverter.ToDouble(b);
                case DATETIMN:
                    if (b.Length == 4)
                        return Epoch1900.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2));
                    return Epoch1900.AddDays(BitConverter.ToInt32(b))
                        .AddTicks((long)(BitConverter.ToUInt32(b, 4) / 0.3 + 0.5) * TimeSpan.TicksPerMillisecond);
                case DECIMALN: case NUMERICN:
                    {
                        var mag = new BigInteger(b.AsSpan(1), isUnsigned: true);
                        string s = mag.ToString().PadLeft(t.Scale + 1, '0');
                        if (t.Scale > 0) s = s.Insert(s.Length - t.Scale, ".");
                        if (b[0] == 0) s = "-" + s;
                        return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : (object)s;
                    }
                case DATEN:
                    return DateTime.MinValue.AddDays(Int24(b, 0));
                case TIMEN:
                    return new TimeSpan(TimeTicks(b, b.Length, t.Scale));
                case DATETIME2N:
                    return DateTime.MinValue.AddDays(Int24(b, b.Length - 3)).AddTicks(TimeTicks(b, b.Length - 3, t.Scale));
                case NVARCHAR: case NCHAR: case NTEXT:
                    return Encoding.Unicode.GetString(b);
                case BIGVARCHR: case BIGCHAR: case TEXT:
                    return Encoding.Latin1.GetString(b);
                default:
                    return b;
            }
        }

        static int Int24(byte[] b, int off) => b[off] | b[off + 1] << 8 | b[off + 2] << 16;

        static long TimeTicks(byte[] b, int n, int scale)
        {
            long v = 0;
            for (int i = n - 1; i >= 0; i--) v = v << 8 | b[i];
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }

        // ---- writing columns and output values ----

        // The type a MariaDB result column is sent as.
        public static TypeInfo ColumnType(DbColumn c)
        {
            var t = c.DataType;
            var pt = (c as MySqlDbColumn)?.ProviderType;
            int size = c.ColumnSize ?? 0;
            if (t == typeof(bool) || (t == typeof(ulong) && pt == MySqlDbType.Bit && size == 1))
                return new TypeInfo { Type = BITN, Len = 1 };
            if (t == typeof(sbyte) || t == typeof(byte) || t == typeof(short) || t == typeof(ushort) || t == typeof(int))
                return new TypeInfo { Type = INTN, Len = 4 };
            if (t == typeof(uint) || t == typeof(long))
                return new TypeInfo { Type = INTN, Len = 8 };
            if (t == typeof(ulong))
                return new TypeInfo { Type = NUMERICN, Len = 17, Prec = 20, Scale = 0 };
            if (t == typeof(float))
                return new TypeInfo { Type = FLTN, Len = 4 };
            if (t == typeof(double))
                return new TypeInfo { Type = FLTN, Len = 8 };
            if (t == typeof(decimal))
            {
                int p = Math.Clamp(c.NumericPrecision ?? 38, 1, 38);
                return new TypeInfo { Type = DECIMALN, Len = 17, Prec = (byte)p, Scale = (byte)Math.Clamp(c.NumericScale ?? 0, 0, p) };
            }
            if (t == typeof(DateTime) || t == typeof(DateOnly))
                return pt == MySqlDbType.Date || pt == MySqlDbType.Newdate || t == typeof(DateOnly)
                    ? new TypeInfo { Type = DATEN } : new TypeInfo { Type = DATETIMN, Len = 8 };
            if (t == typeof(TimeSpan))
                return new TypeInfo { Type = TIMEN, Scale = 7 };
            if (t == typeof(byte[]))
                return new TypeInfo { Type = BIGVARBIN, Len = size > 0 && size <= 8000 ? 8000 : 0xFFFF };
            return new TypeInfo { Type = NVARCHAR, Len = size > 0 && size <= 4000 ? 8000 : 0xFFFF, Coll = Collation };
        }

        // The type an output parameter goes back as: the one SqlClient declared, in a form
        // this writer knows.
        public static TypeInfo OutputType(TypeInfo t)
        {
            if (t.Type == NTEXT) return new TypeInfo { Type = NVARCHAR, Len = 0xFFFF, Coll = Collation };
            if (t.Type == TEXT) return new TypeInfo { Type = BIGVARCHR, Len = 0xFFFF, Coll = Collation };
            if (t.Type == IMAGE) return new TypeInfo { Type = BIGVARBIN, Len = 0xFFFF };
            if (t.Type == DATETIME2N) return new TypeInfo { Type = DATETIMN, Len = 8 };
            if (t.Type == DECIMALN || t.Type == NUMERICN) return new TypeInfo { Type = t.Type, Len = 17, Prec = t.Prec, Scale = t.Scale };
            return t;
        }

        public static void WriteType(Writer w, TypeInfo t)
        {
            w.U8(t.Type);
            switch (t.Type)
            {
                case INTN: case BITN: case FLTN: case DATETIMN:
                    w.U8(t.Len); break;
                case DECIMALN: case NUMERICN:
                    w.U8(t.Len); w.U8(t.Prec); w.U8(t.Scale); break;
                case TIMEN:
                    w.U8(t.Scale); break;
                case BIGVARBIN: case BIGBINARY:
                    w.U16(t.Len); break;
                case BIGVARCHR: case BIGCHAR: case NVARCHAR: case NCHAR:
                    w.U16(t.Len); w.Bytes(t.Coll ?? Collation); break;
            }
        }

        public static void WriteValue(Writer w, TypeInfo t, object v)
        {
            if (v == null || v is DBNull)
            {
                if (t.Plp) w.U64(ulong.MaxValue);
                else if (IsShortLen(t.Type)) w.U16(0xFFFF);
                else w.U8(0);
                return;
            }
            switch (t.Type)
            {
                case INTN:
                    w.U8(t.Len);
                    if (t.Len == 1) w.U8(Convert.ToByte(v));
                    else if (t.Len == 2) w.U16(Convert.ToInt16(v));
                    else if (t.Len == 4) w.U32(Convert.ToInt32(v));
                    else w.U64((ulong)Convert.ToInt64(v));
                    break;
                case BITN:
                    w.U8(1); w.U8(Convert.ToBoolean(v) ? 1 : 0);
                    break;
                case FLTN:
                    w.U8(t.Len);
                    w.Bytes(t.Len == 4 ? BitConverter.GetBytes(Convert.ToSingle(v)) : BitConverter.GetBytes(Convert.ToDouble(v)));
                    break;
                case DATETIMN:
                    {
                        var d = ToDateTime(v);
                        int days = (d.Date - Epoch1900).Days;
                        if (t.Len == 4) { w.U8(4); w.U16(days); w.U16((int)d.TimeOfDay.TotalMinutes); break; }
                        long ticks = (long)(d.TimeOfDay.Ticks * 0.3 / TimeSpan.TicksPerMillisecond + 0.5);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        w.U8(8); w.U32(days); w.U32(ticks);
                        break;
                    }
                case DATEN:
                    w.U8(3); w.Int(ToDateTime(v).Date.Ticks / TimeSpan.TicksPerDay, 3);
                    break;
                case TIMEN:
                    {
                        var ts = v is TimeSpan s ? s : ToDateTime(v).TimeOfDay;
                        int n = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        long ticks = ts.Ticks;
                        for (int i = t.Scale; i < 7; i++) ticks /= 10;
                        w.U8(n); w.Int(ticks, n);
                        break;
                    }
                case DECIMALN: case NUMERICN:
                    {
                        decimal d = Math.Round(Convert.ToDecimal(v), Math.Min((int)t.Scale, 28), MidpointRounding.AwayFromZero);
                        int[] bits = decimal.GetBits(d);
                        var m = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
                        m *= BigInteger.Pow(10, t.Scale - ((bits[3] >> 16) & 0xFF));
                        var mag = new byte[16];
                        m.ToByteArray(isUnsigned: true).CopyTo(mag, 0);
                        w.U8(17); w.U8(d < 0 ? 0 : 1); w.Bytes(mag);
                        break;
                    }
                default:
                    {
                        byte[] b = v as byte[] ?? (IsUnicode(t.Type) || t.Type == BIGVARBIN || t.Type == BIGBINARY
                            ? Encoding.Unicode : Encoding.Latin1).GetBytes(Text(v));
                        if (t.Plp)
                        {
                            w.U64((ulong)b.Length);
                            if (b.Length > 0) { w.U32(b.Length); w.Bytes(b); }
                            w.U32(0);
                        }
                        else
                        {
                            int n = Math.Min(b.Length, t.Len);
                            w.U16(n); w.S.Write(b, 0, n);
                        }
                        break;
                    }
            }
        }

        static DateTime ToDateTime(object v) =>
            v is DateTime d ? d : v is DateOnly x ? x.ToDateTime(TimeOnly.MinValue) : DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);

        static string Text(object v) =>
            v is DateTime d ? d.ToString(d.TimeOfDay.Ticks % TimeSpan.TicksPerSecond == 0 ? "yyyy-MM-dd HH:mm:ss" : "yyyy-MM-dd HH:mm:ss.fffffff", CultureInfo.InvariantCulture)
            : v is bool b ? (b ? "1" : "0")
            : Convert.ToString(v, CultureInfo.InvariantCulture);
    }

    // Reads little-endian values from a TDS message.
    sealed class Reader
    {
        public readonly byte[] B;
        public int P;
        public Reader(byte[] b, int p) { B = b; P = p; }
        public bool More => P < B.Length;
        public byte U8() => B[P++];
        public int U16() { int v = B[P] | B[P + 1] << 8; P += 2; return v; }
        public uint U32() { uint v = BitConverter.ToUInt32(B, P); P += 4; return v; }
        public ulong U64() { ulong v = BitConverter.ToUInt64(B, P); P += 8; return v; }
        public byte[] Take(int n) { var r = new byte[n]; Buffer.BlockCopy(B, P, r, 0, n); P += n; return r; }
        public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
    }

    // Builds a TDS response (a stream of tokens) in memory.
    sealed class Writer
    {
        public readonly MemoryStream S = new MemoryStream();
        public void U8(int v) => S.WriteByte((byte)v);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void U32(long v) { U16((int)v); U16((int)(v >> 16)); }
        public void U64(ulong v) { U32((long)(v & 0xFFFFFFFF)); U32((long)(v >> 32)); }
        public void Int(long v, int bytes) { for (int i = 0; i < bytes; i++) U8((int)(v >> (8 * i))); }
        public void Bytes(byte[] b) => S.Write(b, 0, b.Length);
        public void BVarChar(string s) { s = s.Length > 255 ? s.Substring(0, 255) : s; U8(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

        // A token whose body is preceded by its length (USHORT).
        public void Token(byte type, Action body)
        {
            U8(type);
            long at = S.Position;
            U16(0);
            body();
            long end = S.Position;
            S.Position = at;
            U16((int)(end - at - 2));
            S.Position = end;
        }
    }
}
