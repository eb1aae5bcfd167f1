/*
 * Models a response packet with status, code, message, optional time, data and paging counts.
 * ToJObject writes it to JSON and Create parses the same keys back, so the key names in the two
 * methods must stay matched.
 */
using Newtonsoft.Json.Linq;

namespace ALROREN.Monitor.CaCenter
{
    /// <summary>
    /// CaCenter数据响应包
    /// </summary>
    public class ResJsonPacket : JsonPacket
    {
        /// <summary>
        /// Defaults to false, so a packet built with the parameterless constructor reads as a
        /// failure until Status is set.
        /// </summary>
        private bool status;
        /// <summary>
        /// 成功标识;true-为成功;false-为失败
        /// </summary>
        public bool Status
        {
            get { return status; }
            set { status = value; }
        }

        private string message;
        /// <summary>
        /// 错误描述
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        private int code;
        /// <summary>
        /// 错误编码;在查询请求中返回总记录条数;4000-已通知其它微服务操作,5000-已缓存本次操作,5201-有查询参数,但无数据
        /// </summary>
        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        private string time;
        /// <summary>
        /// 时间戳;在广播通知响应中使用(格式yyyy-MM-dd HH:mm:ss)
        /// </summary>
        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        private JToken data;
        /// <summary>
        /// 数据域
        /// </summary>
        public override JToken Data
        {
            get { return data; }
            set { data = value; }
        }

        private int rowIndex;
        /// <summary>
        /// 查询记录起始位置
        /// </summary>
        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }
        private int total;
        /// <summary>
        /// 总条数
        /// </summary>
        public int Total
        {
            get { return total; }
            set { total = value; }
        }

        /// <summary>
        /// CaCenter数据响应包
        /// </summary>
        public ResJsonPacket()
            : base()
        {

        }

        /// <summary>
        /// CaCenter数据响应包
        /// </summary>
        /// <param name="status"></param>
        /// <param name="code"></param>
        /// <param name="message"></param>
        public ResJsonPacket(bool status, int code, string message)
            : base()
        {
            // Data, Time, RowIndex and Total keep their defaults of null, null, 0 and 0.
            this.Status = status;
            this.Code = code;
            this.Message = message;
        }


        /// <summary>
        /// 转换为JSON
        /// </summary>
        /// <returns></returns>
        public override JObject ToJObject()
        {
            var j = new JObject();
            j.Add("status", this.Status);
            j.Add("message", this.Message);
            j.Add("code", this.Code);
            // A null Data is still written, as a JSON null value.
            j.Add("data", this.Data);
            j.Add("rowindex", this.RowIndex);
            j.Add("total", this.Total);
            // Time is left out when null or empty, while rowindex and total are always written, as
            // 0 when unset.
            if (!string.IsNullOrEmpty(this.Time))
            {
                j.Add("time", this.Time);
            }
            return j;
        }

        public static ResJsonPacket Create(JObject jObject)
        {
            var resPackage = new ResJsonPacket();
            // status, message and code must exist: a missing one makes the indexer return null,
            // and the conversion that follows throws.
            resPackage.Status = jObject["status"].ToObject<bool>();
            resPackage.Message = jObject["message"].ToString();
            resPackage.Code = jObject["code"].ToObject<int>();
            // time is optional and stays null when absent.
            if (jObject["time"] != null)
            {
                resPackage.Time = jObject["time"].ToString();
            }
            // An empty container or a plain value is stored as null, the same rule the request
            // packet applies.
            if (jObject["data"] != null && jObject["data"].HasValues)
            {
                resPackage.Data = jObject["data"];
            }
            else
            {
                resPackage.Data = null;
            }
            if (jObject["rowindex"] != null)
            {
                // The value is parsed from its text form, so both a number and a numeric string
                // work. A missing key leaves 0, and non-numeric text throws FormatException.
                resPackage.RowIndex = int.Parse(jObject["rowindex"].ToString());
            }
             if (jObject["total"] != null)
            {
                resPackage.Total = int.Parse(jObject["total"].ToString());
            }
            return resPackage;
        }
    }
}
