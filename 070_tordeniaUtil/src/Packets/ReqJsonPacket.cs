/*
 * Models a signed JSON request packet with source, nonce, timestamp, branch number, optional data
 * and query format. Create builds a packet from a full signed envelope that includes sign.
 * FromCloud wraps a flat UT object and sets no signature. Signs and Verify both go through
 * ComputeSign, which hashes From, Timestamp and Nonce in sorted order, followed by Data, with a
 * private key. BranchNo and QueryFormat are not part of the signature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ALROREN.Center.Comm.Packets;

namespace tordenia.os.Util.CaCenter
{
    /// <summary>
    /// 请求包
    /// </summary>
    public class ReqJsonPacket:ReqJsonPacketBase
    {
        /// <summary>
        /// 请求包来源
        /// </summary>
        public string From
        {
            get;
            set;
        }

        /// <summary>
        /// 随机数
        /// </summary>
        public string Nonce
        {
            get;
            set;
        }

        /// <summary>
        /// 请求的时间
        /// </summary>
        public string Timestamp
        {
            get;
            set;
        }

        /// <summary>
        /// 签名
        /// </summary>
        public string Sign
        {
            get;
            protected set;
        }

        /// <summary>
        /// 停车场的编号
        /// </summary>
        public string BranchNo
        {
            get;
            set;
        }

        private JToken _data;
        /// <summary>
        /// 数据
        /// </summary>
        public override JToken Data
        {
            get { return _data; }
            set { _data = value; }
        }

        private JToken _queryFormat;
        /// <summary>
        /// 【查询参数】
        /// </summary>
        public override JToken QueryFormat
        {
            get { return _queryFormat; }
            set { _queryFormat = value; }
        }

        public ReqJsonPacket()
        {
            // A fresh packet gets the current local time and a random nonce taken from the first
            // four bytes of a new GUID, written as an unsigned decimal. Create overwrites both
            // with the received values.
            Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Nonce = BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0).ToString();
        }

        /// <summary>
        /// 根据“private key”对包签名
        /// </summary>
        /// <param name="privateKey"></param>
        public void Signs(string privateKey)
        {
            Sign = ComputeSign(privateKey);
        }

        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public bool Verify(string privateKey)
        {
            string sign = ComputeSign(privateKey);
            // The signature is recomputed from the current field values, so it matches only if
            // From, Timestamp, Nonce and Data are exactly what the sender signed.
            return FixedTimeEquals(sign, Sign);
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

        /// <summary>
        /// 计算签名
        /// <remarks>
        /// from+timestamp+nonce按ASCII码排序后连接起来，再拼接data,并用Sha1Encryption加密
        /// </remarks>
        /// </summary>
        /// <returns></returns>
        private string ComputeSign(string privateKey)
        {
            List<string> signParams = new List<string>();
            signParams.Add(this.From);
            signParams.Add(this.Timestamp);
            signParams.Add(this.Nonce);

            // Sorting uses the default string comparer, so the order depends on the values and not
            // on which field they came from. For example, From "UT", Timestamp "9" and Nonce "123"
            // join as "1239UT". A null From sorts first and joins as empty.
            signParams.Sort();
            string signString = string.Join("", signParams);
            // A null Data adds nothing, so a packet whose data was absent signs the same as one
            // whose data was an empty object.
            if (Data != null)
                signString += Data.ToString(Newtonsoft.Json.Formatting.None);

            Sha1Encryption s = new Sha1Encryption();
            return s.Encode(signString, privateKey);
        }

        /// <summary>
        /// 创建请求包
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket Create(JObject jObject)
        {
            ReqJsonPacket packet = new ReqJsonPacket();
            // The JObject indexer returns null for a missing key, so from, nonce, sign, branchno
            // and timestamp are all required; if any is absent, a NullReferenceException is
            // thrown.
            packet.From = jObject["from"].ToString();
            packet.Nonce = jObject["nonce"].ToString();
            packet.Sign = jObject["sign"].ToString();
            packet.BranchNo = jObject["branchno"].ToString();
            packet.Timestamp = jObject["timestamp"].ToString();
            // data must be a JSON object when it has values, because it is cast to JObject. An
            // empty object or empty array becomes null.
            if (jObject["data"] != null && jObject["data"].HasValues)
                packet.Data = (JObject)(jObject["data"]);
            else
                packet.Data = null;

            if (jObject["queryFormat"] != null && jObject["queryFormat"].HasValues)
            {
                packet._queryFormat = (JObject)jObject["queryFormat"];
            }
            else
            {
                packet._queryFormat = null;
            }

            return packet;
        }

        /// <summary>
        /// 将UT发送的请求包对象转换为请求包
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket FromCloud(JObject jObject)
        {
            return FromCloud(jObject, false);
        }

        /// <summary>
        /// 将UT发送的请求包对象转换为请求包
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket FromCloud(JObject jObject, bool existsData)
        {
            ReqJsonPacket packet = new ReqJsonPacket();
            // Cloud packets carry no signature: Sign stays null, and Timestamp and Nonce keep the
            // values the constructor generated.
            packet.From = "UT";
            packet.BranchNo = jObject["parkId"].ToString();
            if (existsData)
            {
                if (jObject["data"] != null && jObject["data"].HasValues)
                {
                    packet.Data = jObject["data"];
                }
                else
                {
                    packet.Data = null;
                }
            }
            else
            {
                // Without existsData the whole flat object except ID and key becomes Data. For
                // example, {"parkId":"7","name":"x","ID":1} gives Data {"parkId":"7","name":"x"}.
                packet.Data = GetDataFromCloud(jObject);
            }

            // A non-blank rowindex builds a query format from rowindex and pagesize, so pagesize
            // must then be present. Both values are kept as trimmed strings.
            if (jObject["rowindex"] != null && jObject["rowindex"].ToString().Trim() != "")
            {
                JObject qf = new JObject();
                qf["rowindex"] = jObject["rowindex"].ToString().Trim();
                qf["pagesize"] = jObject["pagesize"].ToString().Trim();
                packet.QueryFormat = qf;
            }

            // An explicit queryFormat replaces the one built from rowindex and pagesize when both
            // are present.
            if (jObject["queryFormat"] != null && jObject["queryFormat"].ToString().Trim() != "")
            {
                packet.QueryFormat = jObject["queryFormat"];
            }
            return packet;
        }

        /// <summary>
        /// 转换为JObject
        /// </summary>
        /// <returns></returns>
        public override JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject["from"] = From;
            jObject["sign"] = Sign;
            jObject["nonce"] = Nonce;
            jObject["branchno"] = BranchNo;
            jObject["timestamp"] = Timestamp;
            jObject["data"] = Data;
            jObject["queryFormat"] = QueryFormat;
            return jObject;
        }

        /// <summary>
        /// 从UT接收的包中提取表单数据
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        private static JObject GetDataFromCloud(JObject jObject)
        {
            JObject data = new JObject();

            bool hasKey = false;
            foreach (var key_value in jObject)
            {
                // 过滤参数
                if (key_value.Key == "ID" || key_value.Key == "key")
                    continue;

                data[key_value.Key] = key_value.Value;
                hasKey = true;
            }

            // Returns null rather than an empty object when only ID and key were present, or the
            // object was empty, so Data and the signature treat the data as absent.
            return hasKey ? data : null;
        }
    }
}
