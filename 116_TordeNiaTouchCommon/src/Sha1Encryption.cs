using System;
using System.Security.Cryptography;
using System.Text;

namespace TordeNia.Touch.Common
{
    /// <summary>
    /// Signs packet text for the cloud: Base64 HMAC-SHA1 of the UTF-8 data keyed by the UTF-8 seed.
    /// </summary>
    public class Sha1Encryption
    {
        public string Encode(string data, string seed)
        {
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(seed)))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(data)));
        }
    }
}
