/*
 * A signed JSON request envelope carrying a sender, nonce, timestamp, branch number, data and
 * query format. A new packet gets a local timestamp and a random nonce. The sender sets From and
 * Data, calls Signs with the shared key, and serializes with ToJObject. The receiver rebuilds the
 * packet with Create and calls Verify with the same key, which recomputes the signature through
 * ComputeSign and compares it with the received Sign.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALROREN.Center.Comm.Packets
{
    /// <summary>
    /// POST
    /// </summary>
    public class ReqJsonPacket : ReqJsonPacketBase
    {
        public string From { get; set; }
        public string Nonce { get; set; }
        public string Timestamp { get; set; }
        /// <summary>
        /// Only Signs or Create assign this, so it stays null until one of them runs.
        /// </summary>
        public string Sign { get; protected set; }
        public string BranchNo { get; set; }
        private JToken data;
        /// <summary>
        /// 数据
        /// </summary>
        public override JToken Data
        {
            get => data;
            set => data = value;
        }

        private JToken queryFormat;
        /// <summary>
        /// QueryFormat
        /// </summary>
        public override JToken QueryFormat
        {
            get => queryFormat;
            set => queryFormat = value;
        }

        public ReqJsonPacket()
        {
            Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The nonce is the first four GUID bytes read as a uint, written as decimal text
            // between 0 and 4294967295.
            Nonce = BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0).ToString();
        }

        public void Signs(string privateKey)
        {
            Sign = ComputeSign(privateKey);
        }

        public bool Verify(string privateKey)
        {
            string element = ComputeSign(privateKey);

            //签名结果比较
            bool result = element == this.Sign;
            return result;
        }
        /// <summary>
        /// From, Timestamp and Nonce are sorted with the default string comparer, joined, and then
        /// compact Data JSON is appended. Example: From "app", Nonce "9" and a Timestamp starting
        /// with "2" give the order timestamp, "9", "app". BranchNo and QueryFormat are not covered,
        /// and a null From adds nothing to the string.
        /// </summary>
        private string ComputeSign(string privateKey)
        {
            List<string> element = new List<string>();
            element.Add(From);
            element.Add(Timestamp);
            element.Add(Nonce);

            //字典顺序
            element.Sort();

            string line = string.Join("", element);

            //字符串连接
            if (Data != null)
                line += Data.ToString(Formatting.None);

            //sha1加密串
            Sha1Encryption sha1 = new Sha1Encryption();
            return sha1.Encode(line, privateKey);
        }

        public static ReqJsonPacket Create(JObject jObject)
        {
            ReqJsonPacket packet = new ReqJsonPacket();
            // A missing field gives a null token, so ToString throws NullReferenceException.
            packet.From = jObject["from"].ToString();
            packet.Nonce = jObject["nonce"].ToString();
            packet.Sign = jObject["sign"].ToString();
            packet.BranchNo = jObject["branchno"].ToString();
            packet.Timestamp = jObject["timestamp"].ToString();
            // An empty or null "data" leaves Data null, so "{}" signs the same as no data. A
            // non-object value that has values, such as an array, fails the JObject cast.
            if (jObject["data"] != null && jObject["data"].HasValues)
                packet.Data = (JObject)jObject["data"];
            else
                packet.Data = null;
            if (jObject["queryFormat"] != null && jObject["queryFormat"].HasValues)
            {
                packet.QueryFormat = (JObject)jObject["queryFormat"];
            }
            else
            {
                packet.QueryFormat = null;
            }
            return packet;
        }

        public override JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject["from"] = From;
            jObject["sign"] = Sign;
            jObject["nonce"] = Nonce;
            jObject["branchno"] = BranchNo;
            jObject["timestamp"] = Timestamp;
            jObject["data"] = Data;
            jObject["queryFormat"] = this.QueryFormat;
            return jObject;
        }
    }
}
