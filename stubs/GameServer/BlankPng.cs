// Stand-in for the game's server (not the real one): the blank picture it sends for an image path that has no file.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace GameServer
{
    /// <summary>A valid 64x64 fully transparent RGBA PNG (IHDR, IDAT, IEND, each with its CRC).</summary>
    public static class BlankPng
    {
        public const int Size = 64;
        public static readonly byte[] Bytes = Make(Size, Size);

        public static byte[] Make(int width, int height)
        {
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);

            var ihdr = new byte[13];
            WriteBigEndian(ihdr, 0, (uint)width);
            WriteBigEndian(ihdr, 4, (uint)height);
            ihdr[8] = 8;  // bit depth
            ihdr[9] = 6;  // colour type RGBA
            // compression 0, filter 0, interlace 0
            Chunk(png, "IHDR", ihdr);

            var raw = new byte[height * (1 + width * 4)]; // each row: filter byte 0, then zero pixels
            var z = new MemoryStream();
            using (var zlib = new ZLibStream(z, CompressionLevel.Optimal, true)) zlib.Write(raw, 0, raw.Length);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[4];
            WriteBigEndian(head, 0, (uint)data.Length);
            s.Write(head, 0, 4);
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            s.Write(typeBytes, 0, 4);
            s.Write(data, 0, data.Length);
            uint crc = Crc32(typeBytes, 0xFFFFFFFFu);
            crc = Crc32(data, crc) ^ 0xFFFFFFFFu;
            WriteBigEndian(head, 0, crc);
            s.Write(head, 0, 4);
        }

        private static uint Crc32(byte[] data, uint crc)
        {
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return crc;
        }

        private static void WriteBigEndian(byte[] buffer, int offset, uint value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }
    }
}
