/*
 * Signs and sends form-encoded HTTP POST requests using an MD5 signature over sorted parameters.
 * CreateSign builds the signature, and VerifySign recomputes it to check an incoming one. Post
 * adds the fixed protocol parameters and signs them. It then posts them in PostData's encoding and
 * returns the response text with the control characters other than tab, line feed and carriage
 * return removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace tordenia.Util
{
    public class TopUtil
    {
        // 生成签名信息
        public static string CreateSign(IDictionary<string, string> parameters, string data, string secret)
        {
            // Sorting a copy leaves the caller's dictionary untouched and makes the signature
            // independent of insertion order. Dropping the sign entry lets a dictionary that
            // already holds a signature sign the same as one without it.
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters);
            sortedParams.Remove("sign");
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();

            StringBuilder query = new StringBuilder(secret);
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                // Pairs with an empty key or value are skipped, as in PostData, so sending an
                // empty parameter does not change the signature. For example, secret S with
                // {b:"2", a:"1", c:""} hashes "Sa1b2S".
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            if (!string.IsNullOrEmpty(data))
            {
                query.Append(data);
            }
            query.Append(secret);
            MD5 md5 = MD5.Create();//实例化一个md5对像
            // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
            byte[] md5_result = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < md5_result.Length; i++)
            {
                // "X" gives uppercase hex without padding, so single-digit bytes get a leading 0
                // (0x0A becomes "0A"). The result is therefore always 32 uppercase characters.
                string hex = md5_result[i].ToString("X");
                if (hex.Length == 1)
                {
                    result.Append("0");
                }
                result.Append(hex);
            }
            return result.ToString();
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="sign"></param>
        /// <param name="parameters"></param>
        /// <param name="data"></param>
        /// <param name="secret"></param>
        /// <returns></returns>
        public static bool VerifySign(string sign, IDictionary<string, string> parameters, string data, string secret)
        {
            string _sign = CreateSign(parameters, data, secret);
            // The comparison is case-sensitive, so an incoming signature must use uppercase hex to
            // match.
            return FixedTimeEquals(_sign, sign);
        }

        private static bool FixedTimeEquals(string a, string b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }

            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }

        protected static string PostData(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;
            // Pairs are written in the dictionary's own enumeration order. Only values are
            // escaped; names are written as given.
            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }
                    postData.Append(name);
                    postData.Append("=");
                    postData.Append(Uri.EscapeDataString(value));
                    hasParam = true;
                }
            }
            return postData.ToString();
        }

        public static string Post(string url, string appkey, string appSecret, string method, string session, IDictionary<string, string> param)
        {
            // The caller's dictionary is modified in place, and Add throws if it already holds any
            // of these keys, so the same dictionary cannot be passed to a second Post.
            param.Add("app_key", appkey);
            param.Add("method", method);
            param.Add("session", session);
            param.Add("timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // 以下为非必须参数
            param.Add("format", "xml");
            param.Add("v", "2.0");
            param.Add("sign_method", "md5");
            // sign is added last, after the signature has been computed over every other
            // parameter, so it never covers itself.
            param.Add("sign", CreateSign(param, string.Empty, appSecret));

            string result = string.Empty;
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
            request.Method = "POST";
            request.KeepAlive = true;
            // Timeout is in milliseconds, so 300000 allows five minutes for the response.
            request.Timeout = 300000;
            request.ContentType = "application/x-www-form-urlencoded;charset=utf-8";

            byte[] postBytes = Encoding.UTF8.GetBytes(PostData(param));

            Stream requestStream = request.GetRequestStream();
            requestStream.Write(postBytes, 0, postBytes.Length);
            requestStream.Close();

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            try
            {
                // Falls back to UTF-8 when the response declares no charset.
                Encoding encoding = string.IsNullOrEmpty(response.CharacterSet) ? Encoding.UTF8 : Encoding.GetEncoding(response.CharacterSet);

                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream, encoding);
                result = reader.ReadToEnd();
                if (reader != null) reader.Close();
                if (responseStream != null) responseStream.Close();
            }
            finally
            {
                if (response != null) response.Close();
            }

            //过滤特殊字符
            return Regex.Replace(result, @"[\x00-\x08\x0b-\x0c\x0e-\x1f]", "");
        }
    }
}
