// Stand-in for SQL Server (can't be had here): the TDS 7.4 wire layer (packets, tokens) of the stand-in server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reads and writes whole TDS messages (one or more packets).</summary>
    public class TdsStream
    {
        public const byte SqlBatch = 1, Rpc = 3, Reply = 4, Attention = 6, TransactionManager = 14, Login7 = 16, PreLogin = 18;
        readonly Stream _s;
        public int PacketSize = 4096;
        public TdsStream(Stream s) { _s = s; }

        void ReadExact(byte[] b, int off, int n)
        {
            while (n > 0)
            {
                int r = _s.Read(b, off, n);
                if (r <= 0) throw new EndOfStreamException();
                off += r; n -= r;
            }
        }

        /// <summary>Returns the message type and payload; status carries the first packet's status bits.</summary>
        public byte[] ReadMessage(out byte type, out byte status)
        {
            var ms = new MemoryStream();
            var h = new byte[8];
            type = 0; status = 0;
            bool first = true;
            while (true)
            {
                ReadExact(h, 0, 8);
                if (first) { type = h[0]; status = h[1]; first = false; }
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                ReadExact(body, 0, body.Length);
                ms.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0) break;
            }
            return ms.ToArray();
        }

        public void WriteMessage(byte type, byte[] payload)
        {
            int max = PacketSize - 8;
            int off = 0;
            byte id = 1;
            do
            {
                int n = Math.Min(max, payload.Length - off);
                bool last = off + n >= payload.Length;
                var pkt = new byte[n + 8];
                pkt[0] = type; pkt[1] = (byte)(last ? 1 : 0);
                pkt[2] = (byte)((n + 8) >> 8); pkt[3] = (byte)(n + 8);
                // Bytes 4 and 5 of the header, which SQL Server fills with the session's process
                // id, stay zero in every packet this stub writes.
                pkt[6] = id++;
                Buffer.BlockCopy(payload, off, pkt, 8, n);
                _s.Write(pkt, 0, pkt.Length);
                off += n;
            } while (off < payload.Length);
            _s.Flush();
        }
    }

    /// <summary>Little-endian reader over a message payload.</summary>
    public class TdsReader
    {
        public readonly byte[] B; public int Pos;
        public TdsReader(byte[] b, int pos = 0) { B = b; Pos = pos; }
        public bool End => Pos >= B.Length;
        public byte U8() => B[Pos++];
        public ushort U16() { var v = BitConverter.ToUInt16(B, Pos); Pos += 2; return v; }
        public short I16() { var v = BitConverter.ToInt16(B, Pos); Pos += 2; return v; }
        public int I32() { var v = BitConverter.ToInt32(B, Pos); Pos += 4; return v; }
        public uint U32() { var v = BitConverter.ToUInt32(B, Pos); Pos += 4; return v; }
        public long I64() { var v = BitConverter.ToInt64(B, Pos); Pos += 8; return v; }
        public ulong U64() { var v = BitConverter.ToUInt64(B, Pos); Pos += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(B, Pos, r, 0, n); Pos += n; return r; }
        public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(B, Pos, chars * 2); Pos += chars * 2; return s; }
        public string BVarChar() => Ucs2(U8());
        public string UsVarChar() => Ucs2(U16());
        /// <summary>Partially length-prefixed bytes (MAX types); null for a NULL value.</summary>
        public byte[] Plp()
        {
            ulong total = U64();
            if (total == 0xFFFFFFFFFFFFFFFFUL) return null;
            var ms = new MemoryStream();
            while (true)
            {
                int n = I32();
                if (n == 0) break;
                ms.Write(B, Pos, n); Pos += n;
            }
            return ms.ToArray();
        }
    }

    /// <summary>Little-endian token writer for replies.</summary>
    public class TdsWriter
    {
        public readonly MemoryStream Ms = new MemoryStream();
        public void U8(int v) => Ms.WriteByte((byte)v);
        public void U16(int v) { U8(v); U8(v >> 8); }
        public void I32(int v) => Ms.Write(BitConverter.GetBytes(v), 0, 4);
        public void I64(long v) => Ms.Write(BitConverter.GetBytes(v), 0, 8);
        public void Bytes(byte[] b) => Ms.Write(b, 0, b.Length);
        public void Ucs2(string s) => Bytes(Encoding.Unicode.GetBytes(s ?? ""));
        public void BVarChar(string s) { s = s ?? ""; if (s.Length > 255) s = s.Substring(0, 255); U8(s.Length); Ucs2(s); }
        public void UsVarChar(string s) { s = s ?? ""; U16(s.Length); Ucs2(s); }
        public byte[] ToArray() => Ms.ToArray();

        public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
        public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;

        public void Done(byte token, int status, long count)
        {
            // The current-command field is fixed by token kind, with one value for DONEPROC and
            // DONEINPROC and another for DONE, where SQL Server reports the command that actually
            // ran.
            U8(token); U16(status); U16(token == TokDoneProc || token == TokDoneInProc ? 0xE0 : 0xC1); I64(count);
        }

        /// <summary>An ERROR (0xAA) or INFO (0xAB) token.</summary>
        public void Message(bool error, int number, byte state, byte cls, string text, string proc = "", int line = 1)
        {
            var t = new TdsWriter();
            // The server-name field is always the fixed text STANDIN, and the line number defaults
            // to 1, where SQL Server sends its own instance name and the line of the failing
            // statement.
            t.I32(number); t.U8(state); t.U8(cls); t.UsVarChar(text); t.BVarChar("STANDIN"); t.BVarChar(proc); t.I32(line);
            var b = t.ToArray();
            U8(error ? 0xAA : 0xAB); U16(b.Length); Bytes(b);
        }

        public void EnvChange(int type, byte[] newVal, byte[] oldVal)
        {
            U8(0xE3); U16(1 + 1 + newVal.Length + 1 + oldVal.Length); U8(type);
            U8(newVal.Length); Bytes(newVal); U8(oldVal.Length); Bytes(oldVal);
        }

        public void EnvChangeString(int type, string newVal, string oldVal)
        {
            var t = new TdsWriter(); t.U8(type); t.BVarChar(newVal); t.BVarChar(oldVal);
            var b = t.ToArray(); U8(0xE3); U16(b.Length); Bytes(b);
        }

        public void ReturnStatus(int v) { U8(0x79); I32(v); }
    }
}
