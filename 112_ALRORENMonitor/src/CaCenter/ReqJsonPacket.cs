/*
 * Models a signed request packet. The constructor stamps a fresh timestamp and nonce, Signs stores
 * a signature over From, Timestamp, Nonce and Data, and Verify recomputes that signature for
 * comparison. Create rebuilds a packet from received JSON, FromCloud builds one from a flat cloud
 * object, and ToJObject writes the lowercase keys that Create reads. BranchNo and QueryFormat are
 * not covered by the signature, and any change to a signed field after Signs leaves the stored
 * Sign stale.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    /// CaCenter数据请求包
    /// </summary>
    public class ReqJsonPacket : ReqJsonPacketBase
    {
        private string from;
        /// <summary>
        /// 发送包的微服务名称
        /// </summary>
        public string From
        {
            get { return from; }
            set { from = value; }
        }

        private string nonce;
        /// <summary>
        /// 随机数，满足随机数规则(int范围内)
        /// </summary>
        public string Nonce
        {
            get { return nonce; }
            set { nonce = value; }
        }

        private string timestamp;
        /// <summary>
        /// 时间戳，满足日期格式 yyyy-MM-dd HH:mm:ss(如果不是24小时，需是同一天的时间)
        /// </summary>
        public string Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        private string sign;
        /// <summary>
        /// 签名
        /// </summary>
        public string Sign
        {
            get { return sign; }
            protected set { sign = value; }
        }

        private string branchNo;
        /// <summary>
        /// 停车场编号
        /// </summary>
        public string BranchNo
        {
            get { return branchNo; }
            set { branchNo = value; }
        }

        private JToken data;
        /// <summary>
        /// 业务数据域
        /// </summary>
        public override JToken Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// 查询参数(查询时有值，增删改清空本字段)
        /// </summary>
        private JToken queryFormat;

        public override JToken QueryFormat
        {
            get { return queryFormat; }
            set { queryFormat = value; }
        }

        public ReqJsonPacket()
            : base()
        {
            this.Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The first four bytes of a new GUID are read as an unsigned 32-bit value, giving a
            // decimal string from 0 to 4294967295.
            this.Nonce = BitConverter.ToUInt32(Guid.NewGuid().ToByteArray(), 0).ToString();
        }
        /// <summary>
        /// 签名
        /// </summary>
        /// <param name="privateKey"></param>
        public void Signs(string privateKey)
        {
            this.Sign = this.ComputeSign(privateKey);
        }
        /// <summary>
        /// 验证签名
        /// </summary>
        /// <param name="privateKey"></param>
        /// <returns></returns>
        public bool Verify(string privateKey)
        {
            var sign = ComputeSign(privateKey);
            var result = sign == this.Sign;
            return result;
        }

        /// <summary>
        /// 按顺序执行SHA签名
        /// </summary>
        /// <param name="privateKey">密钥</param>
        private string ComputeSign(string privateKey)
        {
            var lt = new List<string>();
            lt.Add(this.From);
            lt.Add(this.Timestamp);
            lt.Add(this.Nonce);
            // Sorting fixes the order of the three strings in the signed text no matter which
            // field holds which value. A null field sorts first and is joined as an empty entry.
            lt.Sort();
            var str = string.Join("", lt);
            // Data is appended in compact form after the sorted fields, so whitespace in the
            // received JSON does not change the signed text. A null Data adds nothing.
            if (this.Data != null)
                str += this.Data.ToString(Newtonsoft.Json.Formatting.None);
            Sha1Encryption sha = new Sha1Encryption();
            return sha.Encode(str, privateKey);
        }
        public static ReqJsonPacket Create(JObject jObject)
        {
            var reqPackage = new ReqJsonPacket();
            // All five of these keys must be present: a missing key yields a null token, and the
            // ToString call then throws.
            reqPackage.From = jObject["from"].ToString();
            reqPackage.Nonce = jObject["nonce"].ToString();
            reqPackage.Sign = jObject["sign"].ToString();
            reqPackage.BranchNo = jObject["branchno"].ToString();
            reqPackage.Timestamp = jObject["timestamp"].ToString();
            // HasValues is false for an empty object or array and for a plain value, so such data
            // is stored as null rather than as an empty token.
            if (jObject["data"] != null && jObject["data"].HasValues)
                reqPackage.Data = jObject["data"];
            else
                reqPackage.Data = null;
            if (jObject["queryFormat"] != null && jObject["queryFormat"].HasValues)
            {
                // A queryFormat that is not a JSON object becomes null through the as cast.
                reqPackage.QueryFormat = jObject["queryFormat"] as JObject;
            }
            else
            {
                reqPackage.QueryFormat = null;
            }
            return reqPackage;
        }
        /// <summary>
        /// 将Cloud的Json转换为CaeCenter的Json
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ReqJsonPacket FromCloud(JObject jObject)
        {
            // The constructor supplies Timestamp and Nonce. Sign stays null until the caller calls
            // Signs with its key.
            var reqPackage = new ReqJsonPacket();
            reqPackage.From = "UT";
            reqPackage.BranchNo = jObject["parkId"].ToString();
            // Data receives every top-level key except ID and key, including parkId and the paging
            // or queryFormat keys that are also read below.
            reqPackage.Data = GetDataFromCloud(jObject);

            // A non-blank rowindex builds a query object from rowindex and pagesize. In that case
            // pagesize must also be present, or its ToString throws.
            if (jObject["rowindex"] != null && jObject["rowindex"].ToString().Trim() != "")
            {
                var queryFormat = new JObject();
                queryFormat["rowindex"] = jObject["rowindex"].ToString().Trim();
                queryFormat["pagesize"] = jObject["pagesize"].ToString().Trim();
                reqPackage.QueryFormat = queryFormat;
            }
            // An explicit queryFormat key is applied second and replaces any query built from
            // rowindex.
            if (jObject["queryFormat"] != null && jObject["queryFormat"].ToString().Trim() != "")
            {
                reqPackage.QueryFormat = jObject["queryFormat"];
            }
            return reqPackage;
        }
        /// <summary>
        /// 转换为JObject
        /// </summary>
        /// <returns></returns>
        public override JObject ToJObject()
        {
            var j = new JObject();
            j.Add("from", this.From);
            j.Add("sign", this.Sign);
            j.Add("nonce", this.Nonce);
            j.Add("branchno", this.BranchNo);
            j.Add("timestamp", this.Timestamp);
            j.Add("data", this.Data);
            j.Add("queryFormat", this.QueryFormat);
            return j;
        }
        private static JObject GetDataFromCloud(JObject jObject)
        {
            bool blnWasAdded = false;
            JObject j = new JObject();
            foreach (var item in jObject)
            {
                //ID不转到报文数据中
                if (item.Key == "ID" || item.Key == "key")
                    continue;
                j.Add(item.Key, item.Value);
                blnWasAdded = true;
            }
            // Returns null instead of an empty object when the input holds nothing but ID and key;
            // for example, {"ID":5} gives null Data.
            return blnWasAdded ? j : null;
        }
    }
}
