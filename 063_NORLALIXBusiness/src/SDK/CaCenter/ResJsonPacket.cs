/*
 * Models the server's reply envelope and converts it to and from JSON: status flag, message,
 * numeric code, optional time, optional data and paging counts. Create is how callers read a reply
 * after the HTTP sender has parsed it.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NORLALIX.Business.SDK.CaCenter
{
    /// <summary>
    /// 请求响应包
    /// </summary>
    public class ResJsonPacket : JsonPacket
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public int Code { get; set; }
        public string Time { get; set; }
        public override JToken Data { get; set; }
        public int RowIndex { get; set; }
        public int Total { get; set; }

        public ResJsonPacket()
        {

        }

        public ResJsonPacket(bool status, int code, string message)
        {
            this.Status = status;
            this.Code = code;
            this.Message = message;
        }

        public override JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject["status"] = this.Status;
            jObject["message"] = this.Message;
            jObject["code"] = this.Code;
            jObject["data"] = this.Data;
            // rowindex and total are always written, as 0 when unset, while time is written only
            // when it is non-empty.
            jObject["rowindex"] = this.RowIndex;
            jObject["total"] = this.Total;
            if (!string.IsNullOrEmpty(this.Time))
            {
                jObject["time"] = this.Time;
            }
            return jObject;
        }
        public static ResJsonPacket Create(JObject jObject)
        {
            var instance = new ResJsonPacket();
            // status, message and code are required; a missing one throws because the indexer
            // returns null.
            instance.Status = jObject["status"].ToObject<bool>();
            instance.Message = jObject["message"].ToString();
            instance.Code = jObject["code"].ToObject<int>();
            if (jObject["time"] != null)
                instance.Time = jObject["time"].ToString();
            var data = jObject["data"];
            // Unlike the request side, a non-null plain value is kept as Data, not only objects or
            // arrays that have content.
            if (data != null && (data.HasValues || (data is JValue && data.Type != JTokenType.Null)))
                instance.Data = data;
            else
                instance.Data = null;
            if (jObject["rowindex"] != null)
                instance.RowIndex = int.Parse(jObject["rowindex"].ToString());
            if (jObject["total"] != null)
                instance.Total = int.Parse(jObject["total"].ToString());
            return instance;
        }
    }
}
