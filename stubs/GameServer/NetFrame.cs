// Stands in for the JiangHu game server: the TCP message framing the client's QNetMng and MsgHepler read and write.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace JiangHuServer
{
    /// <summary>
    /// One message on the wire is a 2-byte little-endian length and that many bytes of UTF-8 text.
    /// Client -> server the text is JSON; server -> client it is Base64(gzip(UTF-8 JSON)),
    /// which the client's GZipHelper.DecodeGZipString turns back into JSON.
    /// </summary>
    public static class NetFrame
    {
        /// <summary>Largest text a frame can carry (the length is a ushort).</summary>
        public const int MaxLength = ushort.MaxValue;

        /// <summary>Frames a text: length (little-endian ushort) + UTF-8 bytes.</summary>
        public static byte[] Pack(string _Text)
        {
            byte[] body = Encoding.UTF8.GetBytes(_Text);
            if (MaxLength < body.Length)
            {
                throw new ArgumentException("message too long for one frame: " + body.Length + " bytes");
            }
            byte[] frame = new byte[body.Length + 2];
            frame[0] = (byte)(body.Length & 0xff);
            frame[1] = (byte)(body.Length >> 8);
            Array.Copy(body, 0, frame, 2, body.Length);
            return frame;
        }

        /// <summary>
        /// Takes every whole frame off the front of the buffer and returns their texts;
        /// a partial frame stays in the buffer until more bytes arrive.
        /// </summary>
        public static List<string> Unpack(List<byte> _Buffer)
        {
            List<string> texts = new List<string>();
            while (2 <= _Buffer.Count)
            {
                int size = _Buffer[0] | (_Buffer[1] << 8);
                if (_Buffer.Count < size + 2)
                {
                    break;
                }
                byte[] body = _Buffer.GetRange(2, size).ToArray();
                _Buffer.RemoveRange(0, size + 2);
                texts.Add(Encoding.UTF8.GetString(body));
            }
            return texts;
        }

        /// <summary>Server -> client text: Base64 of the gzipped UTF-8 JSON.</summary>
        public static string Encode(string _Json)
        {
            byte[] raw = Encoding.UTF8.GetBytes(_Json);
            using (MemoryStream output = new MemoryStream())
            {
                using (GZipStream gzip = new GZipStream(output, CompressionLevel.Optimal))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                return Convert.ToBase64String(output.ToArray());
            }
        }
    }
}
