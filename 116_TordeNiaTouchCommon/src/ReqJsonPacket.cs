/*
 * Wraps a signed JSON request in which From, Timestamp, Nonce and BranchNo travel beside a Data
 * token and an optional QueryFormat. The constructor stamps a fresh timestamp and random nonce.
 * Signs stores a signature computed from those fields and Data with a shared key, and Verify
 * recomputes it to compare with the received Sign. Create parses the lower-case wire keys that
 * ToJObject writes, while FromCloud maps a flat cloud object, moving every field except ID and key
 * into Data.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using TordeNia.ParkLotSystem.Server.SDK.CaCenter;

namespace TordeNia.Touch.Common
{
    /// <summary>
    /// 客户端 接收/发送 json数据包
    /// </summary>
    public class ReqJsonPacket : ReqJsonPacketBase
    {

        /// <summary>
        /// 来源标识
        /// </summary>
        public string From { get; set; }
        /// <summary>
        /// 消息唯一ID
        /// </summary>
        public string Nonce { get; set; }
        /// <summary>
        /// 消息未加密，时间戳
        /// </summary>
        public string Timestamp { get; set; }
        /// <summary>
        /// 数据签名信息
        /// </summary>
        public string Sign { get; protected set; }

        /// <summary>
        /// 停车场编号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 数据json
        /// </summary>
        private JToken _data;

        /// <summary>
        /// Data is part of the signed message, so changing it after Signs means Verify on the
        /// receiving side fails unless Signs is called again.
        /// </summary>
        public override JToken Data { get { return _data; } set { _data = value; } }

        private JToken _queryFormat;
        public override JToken QueryFormat
        {
            get { return _queryFormat; }
            set { _queryFormat = value; }
        }

        public ReqJsonPacket()
            : base()
        {
            // Local time with milliseconds, and one of the signed fields. Create replaces it and
            // the nonce with the received values, while FromCloud keeps these fresh ones.
            Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
            Nonce = CreateNonce();
        }

        private static string CreateNonce()
        {
            // Four random bytes read as an unsigned integer give a decimal nonce between 0 and
            // 4294967295.
            var bytes = new byte[4];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            return BitConverter.ToUInt32(bytes, 0).ToString();
        }

        /// <summary>
        /// 进行加密后生成签名后的信息
        /// </summary>
        /// <param name="privateKey">三方约定好的密钥信息</param>
        public void Signs(string privateKey)
        {
            // Call only after From, Timestamp, Nonce and Data are final, since all of them enter
            // the signature.
            Sign = ComputeSign(privateKey);
        }

        /// <summary>
        /// 验证签名信息
        /// </summary>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public bool Verify(string privateKey)
        {
            var sign = ComputeSign(privateKey);
            // Compares the recomputed value with the Sign that Create read from the incoming
            // object, using plain string equality.
            var result = sign == Sign;
            return result;
        }

        private string ComputeSign(string privateKey)
        {
            var list = new List<string>();
            list.Add(From);
            list.Add(Timestamp);
            list.Add(Nonce);
            // The three header values are sorted with the default string comparer before joining,
            // so the signature does not depend on their field order; null entries join as empty
            // text.
            list.Sort();
            var message = string.Join("", list);
            // Data is appended as compact JSON after the sorted values, so both sides must
            // serialize it identically; a null Data adds nothing. BranchNo and QueryFormat are not
            // signed.
            if (Data != null)
                message += Data.ToString(Formatting.None);

            var shaEncry = new Sha1Encryption();
            var sign = shaEncry.Encode(message, privateKey);
            return sign;
        }



        public static ReqJsonPacket Create(JObject jObject)
        {
            var packet = new ReqJsonPacket();
            // Every header key must be present: a missing key makes the indexer return null, and
            // the ToString call throws.
            packet.From = jObject["from"].ToString();
            packet.Nonce = jObject["nonce"].ToString();
            packet.Sign = jObject["sign"].ToString();
            packet.BranchNo = jObject["branchno"].ToString();
            packet.Timestamp = jObject["timestamp"].ToString();
            // An absent or valueless data token becomes null. Non-empty data must be a JSON
            // object, or the cast throws.
            if (jObject["data"]!=null && jObject["data"].HasValues)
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


        /// <summary>
        /// 云端转客户端ReqJson数据包
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket FromCloud(JObject jObject)
        {
            var packet = new ReqJsonPacket();
            // Cloud packets get a fixed From value and keep the constructor's timestamp and nonce;
            // no Sign is set.
            packet.From = "UT";
            packet.BranchNo = jObject["parkId"].ToString();
            packet.Data = GetDataFromCloud(jObject);
            // When rowindex is present, pagesize must be too, since it is read without a null
            // check.
            if (jObject["rowindex"] != null && jObject["rowindex"].ToString().Trim() != "")
            {
                var queryFormat = new JObject();
                queryFormat["rowindex"] = jObject["rowindex"].ToString().Trim();
                queryFormat["pagesize"] = jObject["pagesize"].ToString().Trim();
                packet.QueryFormat = queryFormat;
            }
            // An explicit queryFormat replaces the one built from rowindex and pagesize.
            if (jObject["queryFormat"] != null && jObject["queryFormat"].ToString().Trim() != "")
            {
                packet.QueryFormat = jObject["queryFormat"];
            }
            return packet;
        }


        #region
        /// <summary>
        /// Writes the same keys that Create reads; null members are written as JSON null values.
        /// </summary>
        public override JObject ToJObject()
        {
            var jObject = new JObject();
            jObject["from"] = From;
            jObject["sign"] = Sign;
            jObject["nonce"] = Nonce;
            jObject["branchno"] = BranchNo;
            jObject["timestamp"] = Timestamp;
            jObject["data"] = Data;
            jObject["queryFormat"] = QueryFormat;
            return jObject;
        }
        #endregion

        /// <summary>
        /// 获取数据信息
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        private static JObject GetDataFromCloud(JObject jObject)
        {
            var data = new JObject();
            var isData = false;
            foreach (var key in jObject)
            {
                // Only ID and key are dropped, so parkId, rowindex, pagesize and queryFormat are
                // copied into Data as well. An object holding nothing but those two keys yields
                // null.
                if (key.Key == "ID" || key.Key == "key")
                {

                    continue;
                }
                else
                {
                    data[key.Key] = key.Value;
                    isData = true;
                }
            }
            if (isData)
            {
                return data;
            }
            return null;
        }
    }
}
