/*
 * Models the signed request envelope exchanged with the central server: source tag, timestamp,
 * random nonce, branch number, optional data and optional query format. A new packet gets a fresh
 * timestamp and nonce. Senders set the fields, call Signs, then call ToJObject. A receiver
 * rebuilds the packet with Create and checks it with Verify using the same key. FromCloud turns a
 * flat cloud message into the same shape but does not sign it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace NORLALIX.Business.SDK.CaCenter
{
    /// <summary>
    /// 请求Json包
    /// </summary>
    public class ReqJsonPacket: ReqJsonPacketBase
    {
        public string From { get; set; }
        public string Nonce { get; set; }
        public string Timestamp { get; set; }
        public string Sign { get; protected set; }
        public string BranchNo { get; set; }
        public override JToken Data { get; set; }
        public override JToken QueryFormat { get; set; }

        public ReqJsonPacket()
        {
            // Local time to the second. It is part of the signature, so the receiver's copy must
            // match this text exactly.
            this.Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // Four bytes from the cryptographic generator, read as an unsigned integer, give a
            // decimal nonce from 0 to 4294967295.
            byte[] nonceBytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(nonceBytes);
            }
            this.Nonce = BitConverter.ToUInt32(nonceBytes, 0).ToString();
        }
        /// <summary>
        /// 生成签名
        /// </summary>
        /// <param name="privateKey"></param>
        public void Signs(string privateKey)
        {
            // The signature covers the current From, Timestamp, Nonce and Data, so Signs must run
            // after those are set. BranchNo and QueryFormat are not covered.
            this.Sign = ComputeSign(privateKey);
        }
        /// <summary>
        /// 认证签名
        /// </summary>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public bool Verify(string privateKey)
        {
            // Recomputes the signature from the packet's own fields, which Create loads from the
            // message, and compares it as exact text.
            var sign = ComputeSign(privateKey);
            bool bSucceed = (sign == this.Sign);
            return bSucceed;
        }
        /// <summary>
        /// 计算签名
        /// </summary>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        private string ComputeSign(string privateKey)
        {
            List<string> parm = new List<string>();
            parm.Add(this.From);
            parm.Add(this.Timestamp);
            parm.Add(this.Nonce);
            // The three strings are sorted with the default string comparer and joined with no
            // separator. Compact Data JSON is appended when present, and the result goes to
            // Sha1Encryption.Encode together with the key.
            parm.Sort();
            var str = string.Join("", parm);
            if (this.Data != null) str += Data.ToString(Formatting.None);
            Sha1Encryption sha1 = new Sha1Encryption();
            return sha1.Encode(str, privateKey);
        }

        /// <summary>
        /// 创建从Json对象
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket Create(JObject jObject)
        {
            var instance = new ReqJsonPacket();
            // from, nonce, sign, branchno and timestamp must all be present. A missing key makes
            // the indexer return null, and the ToString call then throws.
            instance.From = jObject["from"].ToString();
            instance.Nonce = jObject["nonce"].ToString();
            instance.Sign = jObject["sign"].ToString();
            instance.BranchNo = jObject["branchno"].ToString();
            instance.Timestamp = jObject["timestamp"].ToString();
            // Data is kept only when it has child tokens. An empty object, an empty array or a
            // plain value becomes null and is left out of the signature.
            if (jObject["data"] != null && jObject["data"].HasValues)
                instance.Data = jObject["data"];
            else
                instance.Data = null;

            if (jObject["queryFormat"] != null && jObject["queryFormat"].HasValues)
            {
                // A non-empty queryFormat is cast to JObject, so a non-empty array there throws.
                instance.QueryFormat = (JObject)jObject["queryFormat"];
            }
            else
            {
                instance.QueryFormat = null;
            }
            return instance;
        }
        /// <summary>
        /// 来至云认证中心
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket FromCloud(JObject jObject)
        {
            var instance = new ReqJsonPacket();
            instance.From = "UT";
            // parkId is required and becomes BranchNo. It is also copied into Data, along with
            // every other field except ID and key.
            instance.BranchNo = jObject["parkId"].ToString();
            instance.Data = GetDataFromCloud(jObject);
            // When rowindex is non-blank, rowindex and pagesize are copied as trimmed strings, and
            // pagesize must then be present. A non-blank queryFormat replaces that object
            // entirely.
            if (jObject["rowindex"] != null && jObject["rowindex"].ToString().Trim() != "")
            {
                JObject queryFormatObject = new JObject();
                queryFormatObject["rowindex"] = jObject["rowindex"].ToString().Trim();
                queryFormatObject["pagesize"] = jObject["pagesize"].ToString().Trim();
                instance.QueryFormat = queryFormatObject;
            }
            if (jObject["queryFormat"] != null && jObject["queryFormat"].ToString().Trim() != "") {
                instance.QueryFormat = jObject["queryFormat"];
            }
            // Sign stays unset here, and the timestamp and nonce come from the constructor.
            return instance;
        }
        public override JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject["from"] = this.From;
            jObject["sign"] = this.Sign;
            jObject["nonce"] = this.Nonce;
            jObject["branchno"] = this.BranchNo;
            jObject["timestamp"] = this.Timestamp;
            // Every key is written on each call, even when its value is null.
            jObject["data"] = this.Data;
            jObject["queryFormat"] = this.QueryFormat;
            return jObject;
        }

        private static JObject GetDataFromCloud(JObject jObject)
        {
            JObject jData = new JObject();
            bool isContinue = false;
            foreach (var item in jObject)
            {
                if (item.Key == "ID" || item.Key == "key")
                    continue;
                jData[item.Key] = item.Value;
                isContinue = true;
            }
            
            // Returns null rather than an empty object when only ID or key were present, which
            // keeps Data out of the signature in that case.
            return isContinue ? jData : null;
        }
    }
}
