/*
 * Models a response packet made of status, message, code, an optional time, a data token and row
 * index/total counts, and converts it to and from a JObject. ToJObject writes every field and adds
 * time only when it is set. Create reads a JObject back. It requires status, message and code,
 * keeps data only when it has child values, and reads the counts when they are present.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TordeNia.Touch.Common
{
    public class ResJsonPacket:JsonPacket
    {
        private bool _status;
        private string _message;
        private int _code;
        private string _time;
        private JToken _data;
        private int _rowIndex;
        private int _total;

        public bool Status
        {
            get { return _status; }
            set { _status = value; }
        }
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        public int Code
        {
            get { return _code; }
            set { _code = value; }
        }
        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }
        public override JToken Data
        {
            get { return _data; }
            set { _data = value; }
        }

         public int RowIndex
        {
            get { return _rowIndex; }
            set { _rowIndex = value; }
        }

        public int Total
        {
            get { return _total; }
            set { _total = value; }
        }

        public ResJsonPacket() { }

        public ResJsonPacket(bool status, int code, string message)
        {
            this.Status = status;
            this.Code = code;
            this.Message = message;
        }

        public override JObject ToJObject()
        {
            JObject o = new JObject();
            o["status"] = Status;
            o["message"] = Message;
            o["code"]=Code;
            o["data"]=Data;
            o["rowindex"] = RowIndex;
            o["total"] = Total;
            // Leaving out an empty Time matches Create, which leaves Time null when the key is
            // absent.
            if (!string.IsNullOrEmpty(Time)) { o["time"] = Time; }
            return o;
        }

        public static ResJsonPacket Create(JObject jObject)
        {
            ResJsonPacket res = new ResJsonPacket();
            // A missing status, message or code key yields a null token, so these calls throw a
            // NullReferenceException.
            res.Status = jObject["status"].ToObject<bool>();
            res.Message = jObject["message"].ToString();
            res.Code = jObject["code"].ToObject<int>();
            if (jObject["time"] != null) { res.Time = jObject["time"].ToString(); }
            // HasValues is true only for containers with children, so {"id":1} is kept, while [],
            // {} or a plain value like "ok" all become null.
            if (jObject["data"] != null && jObject["data"].HasValues)
            {
                res.Data = jObject["data"];
            }
            else { res.Data = null; }

            //获取记录与总记录数
            if (jObject["rowindex"] != null) {
                // Going through ToString accepts both 5 and "5", but a non-numeric value makes
                // int.Parse throw.
                res.RowIndex =  int.Parse(jObject["rowindex"].ToString());
            }
            if (jObject["total"] != null)
            {
                res.Total = int.Parse(jObject["total"].ToString());
            }
            
            return res;
        }
    }
}
