/*
 * Turns strings into a compact text form and back: UTF-8 bytes are deflated and then
 * Base64-encoded, and InflateBase64String reverses each step. CopyTo pumps one stream into another
 * in 4096-byte chunks until Read returns 0.
 */
using System.IO;
using System.Text;
using Unity.IO.Compression;

namespace SOLVEDEX
{
    public static class StringCompressor
    {
        private static void CopyTo(Stream src, Stream dest)
        {
            byte[] bytes = new byte[4096];

            int cnt;

            while ((cnt = src.Read(bytes, 0, bytes.Length)) != 0)
            {
                dest.Write(bytes, 0, cnt);
            }
        }

        public static string DeflateBase64String(string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);

            using (var msi = new MemoryStream(bytes))
            using (var mso = new MemoryStream())
            {
                // The DeflateStream is disposed before ToArray so that it writes its final
                // compressed block into mso; reading any earlier would give truncated data.
                using (var ds = new DeflateStream(mso, CompressionMode.Compress))
                {
                    CopyTo(msi, ds);
                }

                var deflatedBytes = mso.ToArray();

                return System.Convert.ToBase64String(deflatedBytes);
            }
        }

        public static string InflateBase64String(string compressedText)
        {
            // Input that is not valid Base64 makes FromBase64String throw FormatException.
            using (MemoryStream msi = new MemoryStream(System.Convert.FromBase64String(compressedText)))
            using (MemoryStream mso = new MemoryStream())
            {
                using (var ds = new DeflateStream(msi, CompressionMode.Decompress))
                {
                    CopyTo(ds, mso);
                }

                return Encoding.UTF8.GetString(mso.ToArray());
            }
        }
    }
}
