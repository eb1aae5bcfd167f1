/*
 * Represents a signed JSON request. A new instance stamps the local time and a random nonce. Signs
 * and Verify hash From, Timestamp and Nonce in sorted order, plus the compact Data JSON, with a
 * key. Create rebuilds a packet from its wire form, FromCloud wraps a cloud message under sender
 * UT, and ToJObject writes the wire form back out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TordeNia.ParkLotSystem.Common;


namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    public class ReqJsonPacket :  ReqJsonPacketBase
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
            // Local time at second precision; it takes part in the signature, so a received packet
            // keeps its own value through Create.
            Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Nonce = NextNonce().ToString();
        }

        private static int NextNonce()
        {
            var bytes = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            // Masks off the sign bit, so the nonce is a random non-negative int.
            return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
        }

        public void Signs(string privateKey)
        {
            Sign = ComputeSign(privateKey);
        }

        /// <summary>
        /// Recomputes the signature over the current fields and compares it with the stored Sign
        /// using ordinal string equality.
        /// </summary>
        public bool Verify(string privateKey)
        {
            var computed = ComputeSign(privateKey);
            var isValid = computed == Sign;
            return isValid;
        }


        /// <summary>
        /// The three header strings are sorted before joining, so the signed text depends on their
        /// values and not their field order; BranchNo and QueryFormat are not signed. Data is
        /// appended unindented, and a null Data signs the header text alone.
        /// </summary>
        private string ComputeSign(string privateKey)
        {
            var list = new List<string>();
            list.Add((From));
            list.Add(Timestamp);
            list.Add(Nonce);
            list.Sort();
            var queryString = String.Join("", list);
            if (Data != null)
                queryString += Data.ToString(Formatting.None);

            var enc = new Sha1Encryption();
            return enc.Encode(queryString, privateKey);
        }


        /// <summary>
        /// 获取一个表示数据包实例
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket Create(JObject jObject)
        {
            var p = new ReqJsonPacket();
            // The from, nonce, sign, branchno and timestamp keys must all be present, since a
            // missing key yields null and ToString then throws.
            p.From = jObject["from"].ToString();
            p.Nonce = jObject["nonce"].ToString();
            p.Sign = jObject["sign"].ToString();


            p.BranchNo = jObject["branchno"].ToString();

            p.Timestamp = jObject["timestamp"].ToString();


            // Data is kept only when it has child values, so {} becomes null; a non-empty value
            // that is not an object makes the cast throw.
            if (jObject["data"] != null && jObject["data"].HasValues)
                p.Data = (JObject)jObject["data"];
            else
                p.Data = null;


            if (jObject["queryFormat"] != null && jObject["queryFormat"].HasValues)
            {
                p.QueryFormat = (JObject)jObject["queryFormat"];
            }
            else
            {
                p.QueryFormat = null;
            }
            return p;
        }

        /// <summary>
        /// 获取来自云平台的数据实例
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket FromCloud(JObject jObject)
        {
            var p = new ReqJsonPacket();
            // Cloud packets bring no sign, nonce or timestamp; the latter two come from the
            // constructor, and Sign stays null until Signs is called.
            p.From = "UT";
            p.BranchNo = jObject["parkId"].ToString();
            p.Data = GetDataFromCloud(jObject);
            // A rowindex key needs a matching pagesize key, and a non-blank queryFormat later
            // replaces this paging object.
            if (jObject["rowindex"] != null && jObject["rowindex"].ToString().Trim() != String.Empty)
            {
                p.QueryFormat = new JObject
                {
                    {"rowindex", jObject["rowindex"].ToString().Trim()},
                    {"pagesize", jObject["pagesize"].ToString().Trim()},
                };
            }

            if (jObject["queryFormat"] != null && jObject["queryFormat"].ToString().Trim() != string.Empty)
            {
                p.QueryFormat = jObject["queryFormat"];
            }
            return p;
        }

        /// <summary>
        /// 返回一个JPacket
        /// </summary>
        /// <returns></returns>
        public override JObject ToJObject()
        {
            var o = new JObject();
            o["from"] = From;
            o["sign"] = Sign;
            o["nonce"] = Nonce;
            o["branchno"] = BranchNo;

            o["timestamp"] = Timestamp;

            o["data"] = Data;

            o["queryFormat"] = QueryFormat;
            return o;
        }
        //_____________________________
        //| Data   |  对象（JSON格式）|
        //------------------------------

        private static JObject GetDataFromCloud(JObject jObject)
        {
            var o = new JObject();
            bool hasData = false;
            // Every key except ID and key is copied, parkId and paging keys included; for example,
            // {"parkId":"P1","ID":"7"} gives {"parkId":"P1"}, and a message holding only ID or key
            // gives null.
            foreach (var kv in jObject)
            {

                if (kv.Key == "ID" || kv.Key == "key")
                    continue;

                o[kv.Key] = kv.Value;
                hasData = true;
            }

            return hasData ? o : null;
        }
    }
}
