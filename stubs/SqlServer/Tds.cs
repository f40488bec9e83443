// Stand-in for SQL Server (TDS in front of MariaDB), used because SQL Server cannot be had here.
// This file: the TDS data types - reading the parameters the site sends (int, bigint, bit,
// datetime, nvarchar), writing result columns and output parameters back.

using System;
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
        // The nullable types of the site's parameters, and DECIMALN for decimal columns.
        public const byte INTN = 0x26, BITN = 0x68, DATETIMN = 0x6F, DECIMALN = 0x6A, NVARCHAR = 0xE7;

        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, flags, sort id 52.
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        static readonly DateTime Epoch1900 = new DateTime(1900, 1, 1);

        public static bool IsShortLen(byte t) => t == NVARCHAR;

        // ---- reading parameters ----

        public static TypeInfo ReadType(Reader r)
        {
            var t = new TypeInfo { Type = r.U8() };
            switch (t.Type)
            {
                case INTN: case BITN: case DATETIMN:
                    t.Len = r.U8(); break;
                case NVARCHAR:
                    t.Len = r.U16(); t.Coll = r.Take(5); break;
                // Only these four parameter types are read. A parameter of any other type, such as
                // varchar, decimal, float, varbinary or uniqueidentifier, makes the whole RPC
                // message fail here, whereas SQL Server takes them.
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
                    return b.Length == 4 ? BitConverter.ToInt32(b) : (object)BitConverter.ToInt64(b);
                case BITN:
                    return b[0] != 0;
                case DATETIMN:
                    return Epoch1900.AddDays(BitConverter.ToInt32(b))
                        .AddTicks((long)(BitConverter.ToUInt32(b, 4) / 0.3 + 0.5) * TimeSpan.TicksPerMillisecond);
                default:
                    return Encoding.Unicode.GetString(b);
            }
        }

        // ---- writing columns and output values ----

        // The type a MariaDB result column is sent as.
        public static TypeInfo ColumnType(DbColumn c)
        {
            var t = c.DataType;
            int size = c.ColumnSize ?? 0;
            if (t == typeof(bool))
                return new TypeInfo { Type = BITN, Len = 1 };
            if (t == typeof(sbyte) || t == typeof(byte) || t == typeof(short) || t == typeof(ushort) || t == typeof(int))
                return new TypeInfo { Type = INTN, Len = 4 };
            if (t == typeof(uint) || t == typeof(long))
                return new TypeInfo { Type = INTN, Len = 8 };
            if (t == typeof(decimal))
            {
                int p = Math.Clamp(c.NumericPrecision ?? 38, 1, 38);
                return new TypeInfo { Type = DECIMALN, Len = 17, Prec = (byte)p, Scale = (byte)Math.Clamp(c.NumericScale ?? 0, 0, p) };
            }
            if (t == typeof(DateTime))
                return new TypeInfo { Type = DATETIMN, Len = 8 };
            // Every other column type, floating point, binary and GUID included, is sent as
            // nvarchar text. Its maximum length is 8000 bytes for any declared size up to 4000,
            // whereas SQL Server sends each column's own type and twice its declared length.
            return new TypeInfo { Type = NVARCHAR, Len = size > 0 && size <= 4000 ? 8000 : 0xFFFF, Coll = Collation };
        }

        public static void WriteType(Writer w, TypeInfo t)
        {
            w.U8(t.Type);
            switch (t.Type)
            {
                case INTN: case BITN: case DATETIMN:
                    w.U8(t.Len); break;
                case DECIMALN:
                    w.U8(t.Len); w.U8(t.Prec); w.U8(t.Scale); break;
                case NVARCHAR:
                    w.U16(t.Len); w.Bytes(t.Coll); break;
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
                    if (t.Len == 4) w.U32(Convert.ToInt32(v));
                    else w.U64((ulong)Convert.ToInt64(v));
                    break;
                case BITN:
                    w.U8(1); w.U8(Convert.ToBoolean(v) ? 1 : 0);
                    break;
                case DATETIMN:
                    {
                        var d = (DateTime)v;
                        int days = (d.Date - Epoch1900).Days;
                        long ticks = (long)(d.TimeOfDay.Ticks * 0.3 / TimeSpan.TicksPerMillisecond + 0.5);
                        if (ticks >= 300L * 86400) { days++; ticks = 0; }
                        w.U8(8); w.U32(days); w.U32(ticks);
                        break;
                    }
                case DECIMALN:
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
                        byte[] b = Encoding.Unicode.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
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
