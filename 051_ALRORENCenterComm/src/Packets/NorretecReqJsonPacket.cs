/*
 * Request packet that signs and verifies its Data with a keyed MD5 digest. Create wraps an
 * incoming JObject as Data. Signs computes the digest and stores it in signature, while Verify
 * recomputes it and compares it with signature. ComputeSign walks the top-level properties of
 * Data, so Data must be a JObject. ToJObject nests Data under a "Request" key.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ALROREN.Center.Comm.Packets
{
    /// <summary>
    /// Segi的请求json数据包
    /// </summary>
    public class NorretecReqJsonPacket : ReqJsonPacketBase
    {
        /// <summary>
        /// 签名串
        /// </summary>
        private string _signature = null;
        public string signature
        {
            get { return _signature; }
            set { _signature = value; }
        }

        /// <summary>
        /// Data json数据
        /// </summary>
        private JToken _data = null;
        public override JToken Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// _queryFormat
        /// </summary>
        private JToken _queryFormat = null;
        public override JToken QueryFormat
        {
            get { return _queryFormat; }
            set { _queryFormat = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public NorretecReqJsonPacket()
        {
        }

        /// <summary>
        /// 加盐密码md5加密
        /// </summary>
        public void Signs(string privateKey)
        {
            signature = ComputeSign(privateKey);
        }

        /// <summary>
        /// 密码验证
        /// </summary>
        public bool Verify(string privateKey)
        {
            var sign = ComputeSign(privateKey);
            // ComputeSign runs first and, when Data holds a "signature" property, overwrites the
            // signature property with it, so the comparison is against the signature carried in
            // the data.
            var isValid = FixedTimeEquals(sign, signature);
            return isValid;
        }

        private static bool FixedTimeEquals(string a, string b)
        {
            if (a == null || b == null) return a == b;
            // Folding the length difference into diff makes unequal lengths fail, and the loop
            // checks every shared position without stopping early. For "AB" against "ABC", 2 ^ 3 =
            // 1, so the result is false.
            var diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }
            return diff == 0;
        }

        private string ComputeSign(string privateKey)
        {
            var signList = new List<string>();
            foreach (var jToken in Data)
            {
                var item = (JProperty)jToken;
                if (item.Name != "signature")
                {
                    // Each pair is rendered as name=value using the token's text; the signature
                    // property itself is left out of the digest.
                    signList.Add(item.Name + "=" + item.Value);
                }
                else
                {
                    signature = item.Value.ToString();
                }
            }

            signList.Sort();

            var data = string.Join("&", signList);
            // For Data {"b":2,"a":1} and key k the digested text is "a=1&b=2&k"; the sort uses
            // default string comparison.
            data = data + "&" + privateKey;
            var md5 = new MD5CryptoServiceProvider();

            var result = md5.ComputeHash(Encoding.Default.GetBytes(data));
            // BitConverter yields uppercase hex pairs separated by dashes, such as "0A-1B-...",
            // and that exact form is what gets stored and compared.
            var r = BitConverter.ToString(result);

            return r;
        }

        /// <summary>
        /// create
        /// </summary>
        public static NorretecReqJsonPacket Create(Newtonsoft.Json.Linq.JObject jObject)
        {
            return new NorretecReqJsonPacket { Data = jObject };
        }

        public override Newtonsoft.Json.Linq.JObject ToJObject()
        {
            Newtonsoft.Json.Linq.JObject jObject = new Newtonsoft.Json.Linq.JObject();
            jObject["Request"] = Data;
            return jObject;
        }
    }
}
