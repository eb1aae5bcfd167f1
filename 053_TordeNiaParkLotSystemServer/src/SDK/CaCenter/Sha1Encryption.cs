/*
 * Computes an HMAC-SHA1 of UTF-8 data keyed by the UTF-8 seed, and returns the 20-byte digest
 * Base64-encoded (28 characters).
 */
using System;
using System.Text;
using System.Security.Cryptography;
namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    public class Sha1Encryption
    {
        public string Encode(string data, string seed)
        {
            byte[] key = Encoding.UTF8.GetBytes(seed);
            HMACSHA1 hmac = new HMACSHA1(key);
            byte[] message = Encoding.UTF8.GetBytes(data);
            byte[] hash = hmac.ComputeHash(message);
            return Convert.ToBase64String(hash);
        }
    }
}
