/*
 * Holds a response envelope of status, code, message, optional time, data and paging counts, and
 * converts it to and from a JObject with lowercase keys. Create reads the keys that ToJObject
 * writes, but a round trip can change values: an empty Time is not written, and scalar or empty
 * data comes back as null.
 */
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    public class ResJsonPacket : JsonPacket
    {
        /// <summary>
        /// 请求状态
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// 返回的消息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 返回的状态码
        /// </summary>
        public int Code { get; set; }

        public string Time { get; set; }

        

        /// <summary>
        /// 数据
        /// </summary>
        public override JToken Data { get; set; }
        /// <summary>
        /// 行索引
        /// </summary>
        public int RowIndex { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public int Total { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ResJsonPacket()
        {
            // A default packet reads as a failure, with Status false and Code 500, until its
            // fields are set.
            Code = 500;
            Status = false;
        }

        /// <summary>
        /// RowIndex and Total stay 0 and Data stays null with this constructor.
        /// </summary>
        public ResJsonPacket(bool status, int code, string message)
        {
            Status = status;
            Code = code;
            Message = message;
        }

        /// <summary>
        /// 转换成JOBject
        /// </summary>
        /// <returns></returns>
        public override JObject ToJObject()
        {
            JObject obj = new JObject();
            obj["status"] = Status;
            obj["message"] = Message;
            obj["code"] = Code;
            obj["data"] = Data;
            obj["rowindex"] = RowIndex;
            obj["total"] = Total;
            // Leaving the key out means Create leaves Time null when it reads this object back.
            if (!string.IsNullOrEmpty(Time))
            {
                obj["time"] = Time;
            }
            return obj;
        }

        public static ResJsonPacket Create(JObject jObject)
        {
            // A null input, such as DefaultHttpCommunicate.Send returns for an empty reply, yields
            // null rather than throwing.
            if (jObject == null)
            {
                return null;
            }

            ResJsonPacket packet = new ResJsonPacket();


            // "status", "message" and "code" must be present; a missing one throws.
            packet.Status = jObject["status"].ToObject<bool>();
            packet.Message = jObject["message"].ToString();
            packet.Code = jObject["code"].ToObject<int>();

            if (jObject["time"] != null)
            {
                packet.Time = jObject["time"].ToString();
            }
            // HasValues is true only for a non-empty object or array, so data of 5, "abc", {} or
            // [] all become null.
            if (jObject["data"] != null && jObject["data"].HasValues)
            {
                packet.Data = jObject["data"];
            }
            else
            {
                packet.Data = null;
            }
            if (jObject["rowindex"] != null)
            {
                // The value is parsed from its text, so 1.5 or a JSON null throws FormatException.
                packet.RowIndex = int.Parse(jObject["rowindex"].ToString());
            }

            if(jObject["total"] != null)
            {
                packet.Total = int.Parse(jObject["total"].ToString());
            }

            return packet;
        }
    }
}
