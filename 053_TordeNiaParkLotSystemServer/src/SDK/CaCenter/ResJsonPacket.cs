/*
 * Carries a response envelope of status, message, code, optional time, data and paging fields, and
 * converts it to and from a Json.NET JObject. ToJObject writes the lower-case keys and Create
 * reads them back. Create keeps data only when it has child values, so the round trip can drop it.
 */
using Newtonsoft.Json.Linq;

namespace TordeNia.ParkLotSystem.Server.SDK.CaCenter
{
    /// <summary>
    /// 响应Json包(仅命令包支持序列化，Data只能是单个对象)。
    /// </summary>
    /// <remarks>
    /// {
    ///          "status":true,
    ///          "message":"",
    ///          "code":1,
    ///          "data":{},
    ///          "time":"2014-09-01 00:00:00"
    /// }
    /// </remarks>
    public class ResJsonPacket : JsonPacket
    {
        /// <summary>
        /// 成功默认值
        /// </summary>
        public bool Status { get; set; }

        /// <summary>
        /// 消息文案
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 响应状态
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 响应时间
        /// </summary>
        public string Time { get; set; }

        /// <summary>
        /// 响应数据
        /// </summary>
        public override JToken Data { get; set; }

        /// <summary>
        /// 行序
        /// </summary>
        public int RowIndex { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public int Total { get; set; }

        public ResJsonPacket()
        {
        }

        public ResJsonPacket(bool status, int code, string message)
            : this()
        {
            this.Status = status;
            this.Code = code;
            this.Message = message;
        }

        /// <summary>
        /// time is written only when non-empty. rowindex and total are always written, as 0 when
        /// unset.
        /// </summary>
        public override JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject["status"] = this.Status;
            jObject["message"] = this.Message;
            jObject["code"] = this.Code;
            jObject["data"] = this.Data;
            jObject["rowindex"] = this.RowIndex;
            jObject["total"] = this.Total;
            if (!string.IsNullOrEmpty(this.Time))
            {
                jObject["time"] = this.Time;
            }
            return jObject;
        }

        /// <summary>
        /// status, message and code are required; a missing key gives a null token and
        /// throws.
        /// </summary>
        public static ResJsonPacket Create(JObject jObject)
        {
            var res = new ResJsonPacket();
            res.Status = jObject["status"].ToObject<bool>();
            res.Message = jObject["message"].ToString();
            res.Code = jObject["code"].ToObject<int>();

            if (jObject["time"] != null) res.Time = jObject["time"].ToString();

            // HasValues is false for an empty object or array and for a plain value. A scalar data
            // field or {} therefore comes back as null.
            if (jObject["data"] != null && jObject["data"].HasValues)
                res.Data = jObject["data"];
            else res.Data = null;
            // Parsed from the token's text, so a non-integer value throws FormatException.
            if (jObject["rowindex"] != null) res.RowIndex = int.Parse(jObject["rowindex"].ToString());
            if (jObject["total"] != null) res.Total = int.Parse(jObject["total"].ToString());
            return res;
        }
    }
}
