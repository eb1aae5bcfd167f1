/*
 * A JSON response packet carrying a numeric code, a message and a data token. ToJObject writes
 * them under the keys code, data and info. Create reads a different shape: the keys message,
 * status (a boolean mapped to 1 or 0) and data.
 */
using Newtonsoft.Json.Linq;

using tordenia.os.Util.CaCenter;

namespace tordenia.Util.Packets
{
    public class EltaRoResJsonPacket : JsonPacket
    {
        /// <summary>
        /// 响应代码
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// 响应信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 数据
        /// </summary>
        public override JToken Data { get; set; }

        public EltaRoResJsonPacket()
        {

        }

        public EltaRoResJsonPacket(int code, string message)
        {
            this.Code = code;
            this.Message = message;
        }

        public override JObject ToJObject()
        {
            JObject json = new JObject();
            json["code"] = this.Code;
            json["data"] = this.Data;
            json["info"] = this.Message;
            return json;
        }

        public static EltaRoResJsonPacket Create(JObject jObject)
        {
            EltaRoResJsonPacket packet = new EltaRoResJsonPacket();
            packet.Message = jObject["message"].ToString();
            // All three keys must be present in the input: a missing key yields null, and calling
            // ToString, ToObject or HasValues on that null throws.
            packet.Code = jObject["status"].ToObject<bool>() ? 1 : 0;
            // HasValues is false for scalars and for empty arrays or objects, so "data": 5 or
            // "data": [] both leave Data null; only a non-empty object or array is kept.
            if (jObject["data"].HasValues)
            {
                packet.Data = jObject["data"];
            }
            else
            {
                packet.Data = null;
            }
            return packet;
        }
    }
}
