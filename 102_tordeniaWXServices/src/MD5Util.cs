/*
 * Computes MD5 digests as 32-character uppercase hex strings with the dashes removed, and builds
 * request signatures from them. CreateMD5Sign sorts the parameter names and joins the non-empty
 * values as name=value&. It then appends the secret as key=... and hashes the whole string with
 * GetMD5 in the given charset.
 */
using tordenia.Util;
using System;
using System.Text;
using System.Collections;
using System.Security.Cryptography;


namespace tordenia.WXServices
{
    public class MD5Util
    {
        /// <summary>
        /// 生成MD5摘要
        /// </summary>
        /// <param name="encypStr">原文</param>
        /// <param name="charset">编码</param>
        /// <returns></returns>
        public static string GetMD5(string encypStr, string charset)
        {
            //创建MD5CSP对象
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] inputBytes;
            //获取原文字节流
            try
            {
                // An unknown charset name makes GetEncoding throw, so the text is encoded with
                // GB2312 instead.
                inputBytes = Encoding.GetEncoding(charset).GetBytes(encypStr);
            }
            catch (Exception)
            {   //采用默认GB2312编码
                inputBytes = Encoding.GetEncoding("GB2312").GetBytes(encypStr);
            }
            //生成加密后的字节流
            var outputBytes = md5.ComputeHash(inputBytes);
            //转化为字符串，并复原"-"为""
            return BitConverter.ToString(outputBytes).Replace("-", "");
        }
        /// <summary>
        /// 参数排序.参数签名
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="charset"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string CreateMD5Sign(Hashtable parameters, String charset, String key)
        {
            StringBuilder sb = new StringBuilder();
            //所有参数名 升序
            ArrayList akeys = new ArrayList(parameters.Keys);
            // Names are sorted with the default comparer into ascending string order, e.g. appid,
            // mch_id, nonce_str.
            akeys.Sort();
            foreach (string k in akeys)
            {
                // Every value must be a string or null; a value of another type makes this cast
                // throw.
                string v = (string)parameters[k];
                // Empty values and the entries named sign or key are skipped, so {b="2", a="1",
                // c="", sign="x"} yields "a=1&b=2&".
                if (!  string.IsNullOrEmpty(v) //空值不参与签名
                    && !"sign".Equals(k) //sign不参与签名
                    && !"key".Equals(k))//key 不参与签名
                {
                    //key=value&key=value
                    sb.Append(k + "=" + v + "&");
                }
            }
            // The string is captured before the secret is appended, so the debug line below shows
            // what was signed with the key masked.
            string signSource = sb.ToString();
            // The trailing & left by the loop separates the last pair from key=..., giving e.g.
            // "a=1&b=2&key=K".
            sb.Append("key=" + key);
            var vv= GetMD5(sb.ToString(), charset);
            Logger.GetRoot().Debug(signSource + "key=*** => sign:"+vv);
            return vv;
        }
    }
}
