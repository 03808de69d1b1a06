using System;
using System.Diagnostics.CodeAnalysis;

namespace Access.SG.GST.Core.Utils
{
    /// <summary>
    /// Hex string converter using lookup tables.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class HexConverter
    {
        /// <summary>
        /// Converts a byte array to hex string using lookup table.
        /// </summary>
        /// <param name="bytes">Byte array to convert</param>
        /// <returns>Hex string (lowercase)</returns>
        public static string ToHexString(byte[] bytes)
        {
            // Each input byte becomes exactly two characters, so an empty array gives an empty
            // string. A null array throws before any work is done.
            var result = new char[bytes.Length * 2];
            
            for (var i = 0; i < bytes.Length; i++)
            {
                // Each table entry packs both hex digits of a byte into one value: the first digit
                // in the low 16 bits, the second in the high 16 bits. One lookup per byte replaces
                // two formatting calls.
                var val = LookupTable[bytes[i]];
                result[2 * i] = (char)val;
                // Shifting right by 16 brings the second digit down, and the char cast keeps only
                // its low 16 bits. For byte 0xAB this writes 'a' and then 'b'.
                result[2 * i + 1] = (char)(val >> 16);
            }
            
            return new string(result);
        }

        /// <summary>
        /// Generates signature HMAC-SHA256(secret, request_id + timestamp + payload)
        /// </summary>
        /// <param name="secret">Secret key for HMAC</param>
        /// <param name="requestId">Request ID</param>
        /// <param name="timestamp">Timestamp</param>
        /// <param name="payload">Payload data</param>
        /// <returns>HMAC-SHA256 signature as hex string</returns>
        public static string GenerateSignature(string secret, string requestId, string timestamp, string payload)
        {
            var encoding = new System.Text.UTF8Encoding();
            var key = encoding.GetBytes(secret);
            // The parts are joined with no separator, so the boundary between them is not encoded.
            // Both sides of a signature check must concatenate in this same order: request id,
            // then timestamp, then payload.
            var stringToSign = requestId + timestamp + payload;
            
            using (var hmac = new System.Security.Cryptography.HMACSHA256(key))
            {
                // The key and the message are both encoded as UTF-8. A verifier using another
                // encoding for non-ASCII text would compute a different hash. The result is always
                // 64 lowercase hex characters.
                return ToHexString(hmac.ComputeHash(encoding.GetBytes(stringToSign)));
            }
        }

        private static uint[] CreateLookupTable()
        {
            var result = new uint[256];
            
            for (var i = 0; i < 256; i++)
            {
                var s = i.ToString("x2");
                // The x2 format always yields two lowercase digits, including a leading zero, so
                // s[1] always exists. For i = 10 the string is "0a", stored as '0' + ('a' << 16).
                result[i] = s[0] + ((uint)s[1] << 16);
            }
            
            return result;
        }

        /// <summary>
        /// The table is built once, when the type is initialised, and is only read afterwards. Its
        /// 256 entries cover every possible byte value, so indexing by a byte cannot go out of
        /// range.
        /// </summary>
        private static readonly uint[] LookupTable = CreateLookupTable();
    }
}
