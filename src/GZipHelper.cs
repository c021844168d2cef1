using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace JiangHu
{
    /// <summary>
    /// 服务器消息解压: 服务器发来 gzip 压缩的 UTF-8 json 的 Base64 文本
    /// </summary>
    public static class GZipHelper
    {
        /// <summary>
        /// 解码: Base64 -> gunzip -> UTF-8
        /// </summary>
        public static string DecodeGZipString(string _Str)
        {
            // Malformed Base64 throws FormatException here. Bytes that are not gzip throw from
            // GZipStream during CopyTo.
            byte[] zip = Convert.FromBase64String(_Str);
            using (MemoryStream input = new MemoryStream(zip))
            using (GZipStream gzip = new GZipStream(input, CompressionMode.Decompress))
            using (MemoryStream output = new MemoryStream())
            {
                gzip.CopyTo(output);
                return Encoding.UTF8.GetString(output.ToArray());
            }
        }
    }
}
