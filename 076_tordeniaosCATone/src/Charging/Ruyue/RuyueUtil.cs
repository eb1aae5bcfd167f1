/*
 * Sends signed JSON POST requests to the Ruyue service. Each call makes a timestamp and a random
 * nonce and signs them with HMAC-SHA256 keyed by the secret. The access key, timestamp, nonce and
 * signature go in X- headers, and the call returns the response body or null when no response
 * arrives.
 */
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace tordenia.os.CATone.Charging.Ruyue
{
    public class RuyueUtil
    {
        private static Dictionary<string, string> _timeStamps = new Dictionary<string, string>(3);

        /// <summary>
        /// timeout is in the unit HttpHelper expects and defaults to 10000; the body is sent as
        /// application/json.
        /// </summary>
        public static string CreatePostHttpResponse(string posturl, string data, string key,string secret ,  int timeout = 10000)
        {
            string time = DateUtil.GetTimestamp(DateTime.Now).ToString();
           
            // The nonce is a new GUID with its hyphens removed, which gives 32 hex characters, so
            // each request carries a different signature.
            string noncestr = Guid.NewGuid().ToString().Replace("-", "");

            string signature = Sign(noncestr, time, secret);

            System.Net.WebHeaderCollection headerCollection = new System.Net.WebHeaderCollection
            {
                { "X-Access-Key", key },
                { "X-Timestamp", time },
                { "X-Nonce", noncestr },
                { "X-Signature", signature }
            };


            HttpWebResponse result = HttpHelper.CreatePostHttpResponse(posturl, data, timeout, "application/json", null, null, headerCollection, null);

            // A null response is logged and returned as null, so callers must check for null
            // before parsing.
            if (result == null)
            {
                Logger.GetRoot().Error(string.Format("无应答内容。"));
                return null;
            }

            return HttpHelper.GetResponseString(result);

        }

        /// <summary>
        /// Signs the string "nonce=N&amp;timestamp=T&amp;secretKey=S" with the same secret as the
        /// HMAC key; the server must build the string in exactly this field order to verify it.
        /// </summary>
        public static string Sign(string nonce, string timestamp, string secret)
        {
            string s = string.Format("nonce={0}&timestamp={1}&secretKey={2}", nonce, timestamp, secret);

            string signature = Sha256(s,secret);

            Logger.GetRoot().Info(string.Format("签名值={0}", signature));

            return signature;
        }


        /// <summary>
        /// HMAC-SHA256 签名，返回 Base64 字符串
        /// </summary>
        /// <param name="text"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Sha256(string text, string key)
        {
            // UTF-8 bytes of both key and text are used, so non-ASCII secrets give the same
            // signature only if the server also uses UTF-8.
            UTF8Encoding encoding = new UTF8Encoding();

            using (System.Security.Cryptography.HMACSHA256 hmac256 = new System.Security.Cryptography.HMACSHA256(encoding.GetBytes(key)))
            {
                var bt_hash = hmac256.ComputeHash(encoding.GetBytes(text));

                return Convert.ToBase64String(bt_hash);
            }

        }

    }
}
