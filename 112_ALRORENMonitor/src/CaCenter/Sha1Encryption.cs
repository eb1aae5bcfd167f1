/*
 * Computes an HMAC-SHA1 of the UTF-8 bytes of data, keyed with the UTF-8 bytes of seed, and
 * returns the 20-byte digest as a Base64 string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace ALROREN.Monitor.CaCenter
{
    public class Sha1Encryption
    {
        public string Encode(string data,string seed)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(seed);
            HMACSHA1 hmacsha1 = new HMACSHA1(bytes);
            byte[] dataBytes = System.Text.Encoding.UTF8.GetBytes(data);
            byte[] hashBytes = hmacsha1.ComputeHash(dataBytes);
            return Convert.ToBase64String(hashBytes);
        }
    }
}
