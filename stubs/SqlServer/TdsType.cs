// Stand-in for SQL Server (can't be had here): TDS TYPE_INFO and values (parameters in, columns and output values out).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    public class TdsType
    {
        public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, MONEYN = 0x6E, DATETIMN = 0x6F, DECIMALN = 0x6A, NUMERICN = 0x6C,
            GUID = 0x24, DATEN = 0x28, TIMEN = 0x29, DATETIME2N = 0x2A, DATETIMEOFFSETN = 0x2B,
            BIGVARCHAR = 0xA7, BIGCHAR = 0xAF, NVARCHAR = 0xE7, NCHAR = 0xEF, BIGVARBINARY = 0xA5, BIGBINARY = 0xAD,
            XML = 0xF1, TVP = 0xF3, TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22, SSVARIANT = 0x62,
            INT1 = 0x30, BIT = 0x32, INT2 = 0x34, INT4 = 0x38, INT8 = 0x7F, FLT4 = 0x3B, FLT8 = 0x3E, MONEY = 0x3C, MONEY4 = 0x7A,
            DATETIME = 0x3D, DATETIM4 = 0x3A;
        public static readonly byte[] DefaultCollation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        public byte Type;
        public int Len;          // max length (bytes) or fixed size; 0xFFFF = MAX (PLP)
        public byte Precision, Scale;
        public byte[] Collation = DefaultCollation;
        public string TvpTypeName;        // schema.name of a table type
        public List<TdsColumn> TvpColumns; // filled when reading a TVP value

        public bool IsPlp => (Type == NVARCHAR || Type == BIGVARCHAR || Type == BIGVARBINARY) && Len == 0xFFFF || Type == XML;

        // ---------- reading ----------
        public static TdsType Read(TdsReader r)
        {
            var t = new TdsType { Type = r.U8() };
            switch (t.Type)
            {
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID: t.Len = r.U8(); break;
                case DECIMALN: case NUMERICN: t.Len = r.U8(); t.Precision = r.U8(); t.Scale = r.U8(); break;
                case DATEN: t.Len = 3; break;
                case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: t.Scale = r.U8(); break;
                case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR: t.Len = r.U16(); t.Collation = r.Bytes(5); break;
                case BIGVARBINARY: case BIGBINARY: t.Len = r.U16(); break;
                case XML:
                    if (r.U8() != 0) { r.BVarChar(); r.BVarChar(); r.UsVarChar(); }
                    t.Len = 0xFFFF; break;
                case TEXT: case NTEXT: t.Len = r.I32(); t.Collation = r.Bytes(5); break;
                case IMAGE: t.Len = r.I32(); break;
                case SSVARIANT: t.Len = r.I32(); break;
                case TVP:
                    {
                        var db = r.BVarChar(); var schema = r.BVarChar(); var name = r.BVarChar();
                        t.TvpTypeName = (schema.Length > 0 ? schema + "." : "") + name;
                        break;
                    }
                case INT1: case BIT: t.Len = 1; break;
                case INT2: t.Len = 2; break;
                case INT4: case FLT4: case MONEY4: case DATETIM4: t.Len = 4; break;
                case INT8: case FLT8: case MONEY: case DATETIME: t.Len = 8; break;
                default: throw new NotSupportedException("TDS type 0x" + t.Type.ToString("X2"));
            }
            return t;
        }

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        public object ReadValue(TdsReader r)
        {
            switch (Type)
            {
                case INT1: case BIT: case INT2: case INT4: case INT8: case FLT4: case FLT8: case MONEY: case MONEY4: case DATETIME: case DATETIM4:
                    return Fixed(r, Type, Len);
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN:
                    {
                        int n = r.U8(); if (n == 0) return null;
                        byte ft = Type == INTN ? (n == 1 ? INT1 : n == 2 ? INT2 : n == 4 ? INT4 : INT8)
                            : Type == BITN ? BIT : Type == FLTN ? (n == 4 ? FLT4 : FLT8) : Type == MONEYN ? (n == 4 ? MONEY4 : MONEY) : (n == 4 ? DATETIM4 : DATETIME);
                        return Fixed(r, ft, n);
                    }
                case GUID: { int n = r.U8(); return n == 0 ? null : (object)new Guid(r.Bytes(16)); }
                case DECIMALN: case NUMERICN:
                    {
                        int n = r.U8(); if (n == 0) return null;
                        bool pos = r.U8() == 1;
                        var mag = new BigInteger(r.Bytes(n - 1), isUnsigned: true);
                        if (!pos) mag = -mag;
                        return (decimal)mag / (decimal)BigInteger.Pow(10, Scale);
                    }
                case DATEN: { int n = r.U8(); return n == 0 ? null : (object)Date(r); }
                case TIMEN: { int n = r.U8(); return n == 0 ? null : (object)Time(r, n); }
                case DATETIME2N:
                    {
                        int n = r.U8(); if (n == 0) return null;
                        var t = Time(r, n - 3); return Date(r).Add(t);
                    }
                case DATETIMEOFFSETN:
                    {
                        int n = r.U8(); if (n == 0) return null;
                        var t = Time(r, n - 5); var d = Date(r).Add(t); short off = r.I16();
                        return new DateTimeOffset(d.AddMinutes(off).Ticks, TimeSpan.FromMinutes(off));
                    }
                case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR: case BIGVARBINARY: case BIGBINARY: case XML:
                    {
                        byte[] b;
                        if (IsPlp) b = r.Plp();
                        else { int n = r.U16(); b = n == 0xFFFF ? null : r.Bytes(n); }
                        if (b == null) return null;
                        if (Type == BIGVARBINARY || Type == BIGBINARY) return b;
                        // Varchar and char bytes are always decoded as Latin-1 here, whatever the
                        // column's collation says; SQL Server encodes this data in the code page
                        // of that collation.
                        if (Type == BIGVARCHAR || Type == BIGCHAR) return Encoding.Latin1.GetString(b);
                        var s = Encoding.Unicode.GetString(b);
                        return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
                    }
                case TEXT: case NTEXT: case IMAGE:
                    {
                        int n = r.I32(); if (n == -1) return null;
                        var b = r.Bytes(n);
                        return Type == IMAGE ? (object)b : Type == NTEXT ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
                    }
                case SSVARIANT:
                    {
                        int n = r.I32(); if (n == 0) return null;
                        int end = r.Pos + n;
                        byte bt = r.U8(); int props = r.U8();
                        var vt = new TdsType { Type = bt };
                        object v;
                        switch (bt)
                        {
                            case DECIMALN: case NUMERICN: vt.Precision = r.U8(); vt.Scale = r.U8(); break;
                            case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: vt.Scale = r.U8(); break;
                            case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR: r.Bytes(5); r.U16(); break;
                            case BIGVARBINARY: case BIGBINARY: r.U16(); break;
                        }
                        int dataLen = end - r.Pos;
                        switch (bt)
                        {
                            case BIGVARCHAR: case BIGCHAR: v = Encoding.Latin1.GetString(r.Bytes(dataLen)); break;
                            case NVARCHAR: case NCHAR: v = Encoding.Unicode.GetString(r.Bytes(dataLen)); break;
                            case BIGVARBINARY: case BIGBINARY: v = r.Bytes(dataLen); break;
                            case GUID: v = new Guid(r.Bytes(16)); break;
                            case DECIMALN: case NUMERICN:
                                {
                                    bool pos = r.U8() == 1; var mag = new BigInteger(r.Bytes(dataLen - 1), isUnsigned: true);
                                    v = (decimal)(pos ? mag : -mag) / (decimal)BigInteger.Pow(10, vt.Scale); break;
                                }
                            case DATEN: v = Date(r); break;
                            case TIMEN: v = Time(r, dataLen); break;
                            case DATETIME2N: { var t = Time(r, dataLen - 3); v = Date(r).Add(t); break; }
                            default: v = Fixed(r, bt, dataLen); break;
                        }
                        r.Pos = end;
                        return v;
                    }
                case TVP:
                    {
                        // TVP_COLMETADATA, optional order tokens, then rows until TVP_END_TOKEN
                        TvpColumns = new List<TdsColumn>();
                        int count = r.U16();
                        if (count != 0xFFFF)
                            for (int i = 0; i < count; i++)
                            {
                                r.U32(); int flags = r.U16(); var ct = Read(r); var name = r.BVarChar();
                                TvpColumns.Add(new TdsColumn { Name = name, Type = ct, IsDefault = (flags & 0x200) != 0 });
                            }
                        while (true)
                        {
                            byte tok = r.U8();
                            if (tok == 0x00) break;
                            // The order (0x10) and unique-key (0x11) hint tokens are stepped over
                            // by their column counts and never kept, so a sort order sent with a
                            // table-valued parameter has no effect in this stub, unlike SQL
                            // Server, which can use these hints.
                            if (tok == 0x10) { int n = r.U16(); r.Pos += n * 3; }
                            else if (tok == 0x11) { int n = r.U16(); r.Pos += n * 3; }
                        }
                        var rows = new List<object[]>();
                        while (r.U8() == 0x01)
                        {
                            var row = new object[TvpColumns.Count];
                            for (int i = 0; i < row.Length; i++)
                                if (!TvpColumns[i].IsDefault) row[i] = TvpColumns[i].Type.ReadValue(r);
                            rows.Add(row);
                        }
                        return rows;
                    }
            }
            throw new NotSupportedException("TDS type 0x" + Type.ToString("X2"));
        }

        static object Fixed(TdsReader r, byte t, int n)
        {
            switch (t)
            {
                case INT1: return r.U8();
                case BIT: return r.U8() != 0;
                case INT2: return r.I16();
                case INT4: return r.I32();
                case INT8: return r.I64();
                case FLT4: { var v = BitConverter.ToSingle(r.B, r.Pos); r.Pos += 4; return v; }
                case FLT8: { var v = BitConverter.ToDouble(r.B, r.Pos); r.Pos += 8; return v; }
                case MONEY4: return r.I32() / 10000m;
                case MONEY: { long hi = r.I32(); long lo = r.U32(); return ((hi << 32) | lo) / 10000m; }
                case DATETIM4: { int d = r.U16(); int m = r.U16(); return Base1900.AddDays(d).AddMinutes(m); }
                case DATETIME: { int d = r.I32(); uint ticks = r.U32(); return Base1900.AddDays(d).AddTicks((long)Math.Round(ticks * (10000000m / 300m))); }
            }
            throw new NotSupportedException();
        }

        static DateTime Date(TdsReader r)
        {
            int days = r.U8() | (r.U8() << 8) | (r.U8() << 16);
            return DateTime.MinValue.AddDays(days);
        }

        TimeSpan Time(TdsReader r, int n)
        {
            long v = 0;
            for (int i = 0; i < n; i++) v |= (long)r.U8() << (8 * i);
            return TimeSpan.FromTicks(v * TimeScaleTicks(n));
        }

        long TimeScaleTicks(int n)
        {
            long div = 1; for (int i = Scale; i < 7; i++) div *= 10; return div;
        }

        // ---------- writing ----------
        public void Write(TdsWriter w)
        {
            w.U8(Type);
            switch (Type)
            {
                case INTN: case BITN: case FLTN: case MONEYN: case DATETIMN: case GUID: w.U8(Len); break;
                case DECIMALN: case NUMERICN: w.U8(Len); w.U8(Precision); w.U8(Scale); break;
                case DATEN: break;
                case TIMEN: case DATETIME2N: case DATETIMEOFFSETN: w.U8(Scale); break;
                case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR: w.U16(Len); w.Bytes(Collation); break;
                case BIGVARBINARY: case BIGBINARY: w.U16(Len); break;
                case XML: w.U8(0); break;
                default: throw new NotSupportedException("write TDS type 0x" + Type.ToString("X2"));
            }
        }

        /// <summary>The output form of a parameter's declared type (fixed types become their nullable kind).</summary>
        public TdsType ForOutput()
        {
            switch (Type)
            {
                case INT1: return new TdsType { Type = INTN, Len = 1 };
                case INT2: return new TdsType { Type = INTN, Len = 2 };
                case INT4: return new TdsType { Type = INTN, Len = 4 };
                case INT8: return new TdsType { Type = INTN, Len = 8 };
                case BIT: return new TdsType { Type = BITN, Len = 1 };
                case FLT4: case FLT8: return new TdsType { Type = FLTN, Len = Len };
                case MONEY: case MONEY4: return new TdsType { Type = MONEYN, Len = Len };
                case DATETIME: case DATETIM4: return new TdsType { Type = DATETIMN, Len = Len };
                case TEXT: return new TdsType { Type = BIGVARCHAR, Len = 0xFFFF, Collation = Collation };
                case NTEXT: return new TdsType { Type = NVARCHAR, Len = 0xFFFF, Collation = Collation };
                case IMAGE: return new TdsType { Type = BIGVARBINARY, Len = 0xFFFF };
                case SSVARIANT: return new TdsType { Type = NVARCHAR, Len = 0xFFFF };
                case DECIMALN: case NUMERICN: return new TdsType { Type = Type, Len = 17, Precision = Precision == 0 ? (byte)38 : Precision, Scale = Scale };
            }
            return this;
        }

        public void WriteValue(TdsWriter w, object v)
        {
            if (v is DBNull) v = null;
            switch (Type)
            {
                case INTN:
                    if (v == null) { w.U8(0); return; }
                    w.U8(Len);
                    long l = Convert.ToInt64(v, CultureInfo.InvariantCulture);
                    if (Len == 1) w.U8((byte)l); else if (Len == 2) w.U16((int)l); else if (Len == 4) w.I32((int)l); else w.I64(l);
                    return;
                case BITN:
                    if (v == null) { w.U8(0); return; }
                    w.U8(1); w.U8(ToBool(v) ? 1 : 0); return;
                case FLTN:
                    if (v == null) { w.U8(0); return; }
                    w.U8(Len);
                    if (Len == 4) w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v, CultureInfo.InvariantCulture)));
                    else w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v, CultureInfo.InvariantCulture)));
                    return;
                case MONEYN:
                    {
                        if (v == null) { w.U8(0); return; }
                        long m = (long)Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture) * 10000m);
                        w.U8(Len);
                        if (Len == 4) w.I32((int)m); else { w.I32((int)(m >> 32)); w.I32((int)m); }
                        return;
                    }
                case DATETIMN:
                    {
                        if (v == null) { w.U8(0); return; }
                        var d = ToDateTime(v);
                        // Dates before 1753-01-01 are raised to that day in this stub, while SQL
                        // Server rejects a datetime outside its range with an error.
                        if (d < new DateTime(1753, 1, 1)) d = new DateTime(1753, 1, 1);
                        w.U8(Len);
                        if (Len == 4) { w.U16((int)(d - Base1900).TotalDays); w.U16((int)d.TimeOfDay.TotalMinutes); }
                        else { w.I32((int)Math.Floor((d.Date - Base1900).TotalDays)); w.I32((int)Math.Round(d.TimeOfDay.Ticks * 300m / 10000000m)); }
                        return;
                    }
                case GUID:
                    if (v == null) { w.U8(0); return; }
                    w.U8(16); w.Bytes((v is Guid g ? g : new Guid(v is byte[] gb ? Convert.ToHexString(gb) : v.ToString())).ToByteArray()); return;
                case DECIMALN: case NUMERICN:
                    {
                        if (v == null) { w.U8(0); return; }
                        decimal dv = Math.Round(Convert.ToDecimal(v, CultureInfo.InvariantCulture), Scale);
                        var bi = BigInteger.Parse(dv.ToString("F" + Scale, CultureInfo.InvariantCulture).Replace(".", "").Replace("-", ""));
                        var mag = bi.ToByteArray(isUnsigned: true);
                        var buf = new byte[16]; Buffer.BlockCopy(mag, 0, buf, 0, Math.Min(16, mag.Length));
                        w.U8(17); w.U8(dv < 0 ? 0 : 1); w.Bytes(buf);
                        return;
                    }
                case DATEN:
                    if (v == null) { w.U8(0); return; }
                    w.U8(3); WriteDate(w, ToDateTime(v)); return;
                case TIMEN:
                    {
                        if (v == null) { w.U8(0); return; }
                        var ts = v is TimeSpan t ? t : ToDateTime(v).TimeOfDay;
                        int n = TimeLen(); w.U8(n); WriteTime(w, ts, n); return;
                    }
                case DATETIME2N:
                    {
                        if (v == null) { w.U8(0); return; }
                        var d = ToDateTime(v); int n = TimeLen();
                        w.U8(n + 3); WriteTime(w, d.TimeOfDay, n); WriteDate(w, d); return;
                    }
                case DATETIMEOFFSETN:
                    {
                        if (v == null) { w.U8(0); return; }
                        var dto = v is DateTimeOffset o ? o : new DateTimeOffset(ToDateTime(v), TimeSpan.Zero);
                        var u = dto.UtcDateTime; int n = TimeLen();
                        w.U8(n + 5); WriteTime(w, u.TimeOfDay, n); WriteDate(w, u); w.U16((int)dto.Offset.TotalMinutes); return;
                    }
                case BIGVARCHAR: case BIGCHAR: case NVARCHAR: case NCHAR: case BIGVARBINARY: case BIGBINARY: case XML:
                    {
                        byte[] b = null;
                        if (v != null)
                        {
                            if (Type == BIGVARBINARY || Type == BIGBINARY) b = v as byte[] ?? (v is Guid gg ? gg.ToByteArray() : Encoding.UTF8.GetBytes(ToText(v)));
                            else if (Type == BIGVARCHAR || Type == BIGCHAR) b = Encoding.Latin1.GetBytes(ToText(v));
                            else b = Encoding.Unicode.GetBytes(ToText(v));
                            if (!IsPlp && b.Length > Len && Len > 0) Array.Resize(ref b, Len);
                        }
                        if (IsPlp)
                        {
                            if (b == null) { w.I64(-1); return; }
                            w.I64(b.Length);
                            if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); }
                            w.I32(0);
                        }
                        else
                        {
                            if (b == null) { w.U16(0xFFFF); return; }
                            w.U16(b.Length); w.Bytes(b);
                        }
                        return;
                    }
            }
            throw new NotSupportedException("write value of TDS type 0x" + Type.ToString("X2"));
        }

        int TimeLen() => Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;

        void WriteTime(TdsWriter w, TimeSpan t, int n)
        {
            long div = 1; for (int i = Scale; i < 7; i++) div *= 10;
            long v = t.Ticks / div;
            for (int i = 0; i < n; i++) w.U8((int)(v >> (8 * i)));
        }

        static void WriteDate(TdsWriter w, DateTime d)
        {
            int days = (int)(d.Date - DateTime.MinValue).TotalDays;
            w.U8(days); w.U8(days >> 8); w.U8(days >> 16);
        }

        static bool ToBool(object v)
        {
            if (v is bool b) return b;
            if (v is string s) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;
        }

        static DateTime ToDateTime(object v)
        {
            if (v is DateTime d) return d;
            if (v is DateTimeOffset o) return o.DateTime;
            return DateTime.Parse(v.ToString(), CultureInfo.InvariantCulture);
        }

        public static string ToText(object v)
        {
            if (v is string s) return s;
            if (v is byte[] b) return Encoding.UTF8.GetString(b);
            if (v is bool bo) return bo ? "1" : "0";
            if (v is DateTime d) return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>The TDS type for a MariaDB result column.</summary>
        public static TdsType ForColumn(Type clr, string dbTypeName, int size, int precision, int scale)
        {
            dbTypeName = (dbTypeName ?? "").ToUpperInvariant();
            if (clr == typeof(bool) || dbTypeName == "BIT" && size <= 1) return new TdsType { Type = BITN, Len = 1 };
            if (clr == typeof(byte)) return new TdsType { Type = INTN, Len = 1 };
            if (clr == typeof(sbyte) || clr == typeof(short)) return new TdsType { Type = INTN, Len = 2 };
            if (clr == typeof(ushort) || clr == typeof(int)) return new TdsType { Type = INTN, Len = 4 };
            if (clr == typeof(uint) || clr == typeof(long) || clr == typeof(ulong)) return new TdsType { Type = INTN, Len = 8 };
            if (clr == typeof(float)) return new TdsType { Type = FLTN, Len = 4 };
            if (clr == typeof(double)) return new TdsType { Type = FLTN, Len = 8 };
            if (clr == typeof(decimal))
            {
                byte p = (byte)Math.Clamp(precision <= 0 ? 38 : precision, 1, 38);
                byte s = (byte)Math.Clamp(scale, 0, p);
                return new TdsType { Type = DECIMALN, Len = 17, Precision = p, Scale = s };
            }
            if (clr == typeof(DateTime)) return dbTypeName == "DATE" || dbTypeName == "NEWDATE" ? new TdsType { Type = DATEN, Len = 3 } : new TdsType { Type = DATETIMN, Len = 8 };
            if (clr == typeof(DateTimeOffset)) return new TdsType { Type = DATETIMEOFFSETN, Scale = 7 };
            if (clr == typeof(TimeSpan)) return new TdsType { Type = TIMEN, Scale = 7 };
            if (clr == typeof(Guid)) return new TdsType { Type = GUID, Len = 16 };
            if (clr == typeof(byte[]))
                return new TdsType { Type = BIGVARBINARY, Len = size > 0 && size <= 8000 ? size : 0xFFFF };
            return new TdsType { Type = NVARCHAR, Len = size > 0 && size <= 4000 ? size * 2 : 0xFFFF };
        }
    }

    public class TdsColumn
    {
        public string Name; public TdsType Type; public bool IsDefault;
    }
}
