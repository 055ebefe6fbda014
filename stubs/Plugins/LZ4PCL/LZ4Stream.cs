// Stand-in for LZ4PCL (portable lz4net): LZ4Stream with lz4net's chunk framing
// (varint flags, varint original length, varint compressed length if compressed, data),
// the block codec handed on to K4os.Compression.LZ4.
using System;
using System.IO;
using K4os.Compression.LZ4;

namespace LZ4PCL
{
    public enum CompressionMode { Decompress = 0, Compress = 1 }

    public class LZ4Stream : Stream
    {
        const int FlagCompressed = 1, FlagHigh = 2;
        readonly Stream inner;
        readonly CompressionMode mode;
        readonly bool high;
        readonly int blockSize;
        byte[] buffer;
        int pos, len;

        /// <summary>
        /// interactiveRead is ignored here: Read keeps decoding blocks until count bytes are filled
        /// or the stream ends, while lz4net with interactiveRead returns as soon as one chunk
        /// yields data.
        /// </summary>
        public LZ4Stream(Stream innerStream, CompressionMode compressionMode, bool highCompression = false, bool interactiveRead = false, int blockSize = 1024 * 1024)
        {
            inner = innerStream; mode = compressionMode; high = highCompression; this.blockSize = blockSize;
        }

        public override bool CanRead { get { return mode == CompressionMode.Decompress; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return mode == CompressionMode.Compress; } }
        public override long Length { get { return -1; } }
        public override long Position { get { return -1; } set { throw new NotSupportedException(); } }
        public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
        public override void SetLength(long value) { throw new NotSupportedException(); }

        public override void Write(byte[] data, int offset, int count)
        {
            if (buffer == null) buffer = new byte[blockSize];
            while (count > 0)
            {
                int n = Math.Min(count, blockSize - pos);
                Buffer.BlockCopy(data, offset, buffer, pos, n);
                pos += n; offset += n; count -= n;
                if (pos == blockSize) FlushBlock();
            }
        }

        void FlushBlock()
        {
            if (pos == 0) return;
            byte[] dst = new byte[LZ4Codec.MaximumOutputSize(pos)];
            int c = LZ4Codec.Encode(buffer, 0, pos, dst, 0, dst.Length, high ? LZ4Level.L09_HC : LZ4Level.L00_FAST);
            bool compressed = c > 0 && c < pos;
            WriteVarInt((ulong)((compressed ? FlagCompressed : 0) | (high ? FlagHigh : 0)));
            WriteVarInt((ulong)pos);
            if (compressed) { WriteVarInt((ulong)c); inner.Write(dst, 0, c); }
            else inner.Write(buffer, 0, pos);
            pos = 0;
        }

        public override void Flush()
        {
            if (mode == CompressionMode.Compress) { FlushBlock(); inner.Flush(); }
        }

        public override int Read(byte[] data, int offset, int count)
        {
            int total = 0;
            while (count > 0)
            {
                if (pos >= len && !ReadBlock()) break;
                int n = Math.Min(count, len - pos);
                Buffer.BlockCopy(buffer, pos, data, offset, n);
                pos += n; offset += n; count -= n; total += n;
            }
            return total;
        }

        bool ReadBlock()
        {
            ulong flags;
            if (!TryReadVarInt(out flags)) return false;
            int original = (int)ReadVarInt();
            int stored = (flags & FlagCompressed) != 0 ? (int)ReadVarInt() : original;
            byte[] src = new byte[stored];
            ReadFully(src, stored);
            if ((flags & FlagCompressed) != 0)
            {
                buffer = new byte[original];
                if (LZ4Codec.Decode(src, 0, stored, buffer, 0, original) != original) throw new InvalidDataException("LZ4 block is corrupt");
            }
            else buffer = src;
            pos = 0; len = original;
            return true;
        }

        void ReadFully(byte[] b, int n)
        {
            int o = 0;
            while (o < n)
            {
                int r = inner.Read(b, o, n - o);
                if (r <= 0) throw new EndOfStreamException();
                o += r;
            }
        }

        void WriteVarInt(ulong v)
        {
            do
            {
                byte b = (byte)(v & 0x7F);
                v >>= 7;
                inner.WriteByte(v != 0 ? (byte)(b | 0x80) : b);
            } while (v != 0);
        }

        bool TryReadVarInt(out ulong v)
        {
            v = 0;
            int shift = 0;
            while (true)
            {
                int b = inner.ReadByte();
                if (b < 0) { if (shift == 0) return false; throw new EndOfStreamException(); }
                v |= (ulong)(b & 0x7F) << shift;
                if ((b & 0x80) == 0) return true;
                shift += 7;
            }
        }

        ulong ReadVarInt()
        {
            ulong v;
            if (!TryReadVarInt(out v)) throw new EndOfStreamException();
            return v;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && inner != null)
            {
                if (mode == CompressionMode.Compress && inner.CanWrite) Flush();
                inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
