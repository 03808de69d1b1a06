/*
 * Turns a string into the lowercase hex form of its SHA-256 digest, used to fingerprint feed items
 * and whole message lists.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GarbeVel.Client.Extension
{
    public static class HashIdGenerator
    {
        public static string GetSha256Hash(this string rawData)
        {
            using (SHA256 sha256Hash = SHA256.Create())
            {
                byte[] bytes = sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(rawData));

                // Convert byte array to a string
                StringBuilder builder = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Each byte becomes two hex digits, so the result is always 64 characters
                    // long.
                    builder.Append(bytes[i].ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
