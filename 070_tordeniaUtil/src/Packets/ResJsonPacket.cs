/*
 * Models a JSON response packet with status, code, message, optional data, paging values and time.
 * ToJObject always writes the three status fields and writes the rest only when they carry
 * something. Create reads them back and requires status, message and code. Fields left out default
 * to zero or null on reading, so positive paging values and a non-empty time come back unchanged
 * after a write and a read.
 */
using Newtonsoft.Json.Linq;

namespace tordenia.os.Util.CaCenter
{
    /// <summary>
    /// 响应包
    /// </summary>
    public class ResJsonPacket:JsonPacket
    {
        /// <summary>
        /// 操作状态
        /// </summary>
        public bool Status
        {
            get;
            set;
        }

        /// <summary>
        /// 描述信息
        /// </summary>
        public string Message
        {
            get;
            set;
        }

        /// <summary>
        /// 错误代码
        /// </summary>
        public int Code
        {
            get;
            set;
        }

        /// <summary>
        /// 时间
        /// </summary>
        public string Time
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

        /// <summary>
        /// 【查询参数】
        /// </summary>
        public int RowIndex
        {
            get;
            set;
        }

        /// <summary>
        /// 【查询参数】
        /// </summary>
        public int Total
        {
            get;
            set;
        }

        public ResJsonPacket()
        {
        }

        /// <summary>
        /// 创建响应包
        /// </summary>
        /// <param name="status"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        public ResJsonPacket(bool status, int code, string message)
        {
            Status = status;
            Code = code;
            Message = message;
        }

        /// <summary>
        /// 转换为JObject
        /// </summary>
        /// <returns></returns>
        public override JObject ToJObject()
        {
            JObject jObject = new JObject();
            jObject["status"] = Status;
            jObject["message"] = Message;
            jObject["code"] = Code;
            // Null or empty data is left out entirely, so a response with data {} is written
            // without a data key.
            if (Data != null && Data.HasValues)
            {
                jObject["data"] = Data;
            }

            // Zero or negative paging values are omitted, and Create then leaves them at 0; for
            // example, Total -1 is written without a total key and reads back as 0.
            if (RowIndex > 0)
            {
                jObject["rowindex"] = RowIndex;
            }

            if (Total > 0)
            {
                jObject["total"] = Total;
            }

            if (!string.IsNullOrEmpty(Time))
            {
                jObject["time"] = Time;
            }

            return jObject;
        }

        /// <summary>
        /// 创建响应包
        /// </summary>
        /// <param name="jObject"></param>
        /// <returns></returns>
        public static ResJsonPacket Create(JObject jObject)
        {
            ResJsonPacket packet = new ResJsonPacket();
            // status, message and code must be present, because a missing key yields null and the
            // conversion call on it throws. code must also convert to an int.
            packet.Status = jObject["status"].ToObject<bool>();
            packet.Message = jObject["message"].ToString();
            packet.Code = jObject["code"].ToObject<int>();
            if (jObject["time"] != null)
            {
                packet.Time = jObject["time"].ToString();
            }

            if (jObject["data"] != null && jObject["data"].HasValues)
                packet.Data = jObject["data"];
            else
                packet.Data = null;

            if (jObject["rowindex"] != null)
            {
                // rowindex and total are parsed from their text form, so a non-integer value such
                // as "1.5" throws a FormatException.
                packet.RowIndex = int.Parse(jObject["rowindex"].ToString());
            }

            if (jObject["total"] != null)
            {
                packet.Total = int.Parse(jObject["total"].ToString());
            }

            return packet;
        }
    }
}
