/*
 * Helpers for exchanges with the charging platform: a JSON POST carrying a bearer token,
 * per-timestamp sequence numbers, HMAC-MD5 signing and a signature check whose timing does not
 * depend on where the strings differ.
 */
namespace tordenia.os.CATone.Charging.Telaidian
{
    using tordenia.os.Util;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;

    public partial class TelaidianUtil
    {
        /// <summary>
        /// Maps each timestamp string to the last sequence number issued for it. The capacity of 3
        /// is only an initial size.
        /// </summary>
        private static Dictionary<string, string> _timeStamps = new Dictionary<string, string>(3);

        /// <summary>
        /// Returns null when HttpHelper gives no response; otherwise it returns the response body
        /// as a string.
        /// </summary>
        public static string CreatePostHttpResponse(string posturl, string token, string data, int timeout = 10000)
        {
            WebHeaderCollection headers = new WebHeaderCollection();
            headers.Add("Authorization", string.Format("Bearer {0}", token));
            Logger.GetRoot().Debug(string.Format("url: {0}, data: {1}", posturl, data));
            HttpWebResponse response = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/json", null, null, headers, null);
            if (response == null)
            {
                Logger.GetRoot().Error("无应答内容。");
                return null;
            }
            return HttpHelper.GetResponseString(response);
        }

        /// <summary>
        /// The first call for a timestamp gives "0001" and each later call adds one. Example: the
        /// stored value "0002" becomes 3 and is returned as "0003". PadLeft does not truncate, so
        /// after 9999 the result grows to five digits.
        /// </summary>
        public static string GetSeq(string timeStamp)
        {
            string seq;
            Dictionary<string, string> timeStamps;
            Monitor.Enter(timeStamps = _timeStamps);
            try
            {
                seq = "0001";
                if (_timeStamps.ContainsKey(timeStamp))
                {
                    int nextSeq = Convert.ToInt32(_timeStamps[timeStamp]) + 1;
                    seq = nextSeq.ToString().PadLeft(4, '0');
                }
                _timeStamps[timeStamp] = seq;
            }
            finally
            {
                Monitor.Exit(timeStamps);
            }
            return seq;
        }

        /// <summary>
        /// HMAC-MD5 gives 16 bytes, which become 32 uppercase hex characters. Each byte is written
        /// in lowercase hex, padded to two digits, and the whole string is upper-cased at the end;
        /// for example 0x0a becomes "0a" and then "0A".
        /// </summary>
        public static string Sign(string signMsg, string key)
        {
            StringBuilder builder = new StringBuilder(0x20);
            using (HMACMD5 hmacmd = new HMACMD5())
            {
                hmacmd.Key = Encoding.GetEncoding("utf-8").GetBytes(key);
                byte[] buffer = hmacmd.ComputeHash(Encoding.GetEncoding("utf-8").GetBytes(signMsg));
                for (int i = 0; i < buffer.Length; i++)
                {
                    builder.Append(buffer[i].ToString("x").PadLeft(2, '0'));
                }
            }
            return builder.ToString().ToUpper();
        }

        public static bool ValidateSign(TelaidianResquest data, string key)
        {
            // The fields are joined with no separators, in exactly this order, and the sender's
            // signature must have been computed over the same string.
            string signData = data.OperatorID + data.Data + data.TimeStamp + data.Seq;
            string expectedSign = Sign(signData, key);
            return FixedTimeEquals(expectedSign, data.Sig);
        }

        /// <summary>
        /// After the length check, every character is compared without stopping at the first
        /// difference. Two nulls count as equal, and exactly one null counts as unequal.
        /// </summary>
        private static bool FixedTimeEquals(string a, string b)
        {
            if ((a == null) || (b == null))
            {
                return (a == b);
            }
            if (a.Length != b.Length)
            {
                return false;
            }
            int diff = 0;
            for (int i = 0; i < a.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return (diff == 0);
        }
    }
}
