/*
 * Response packet holding an error code, an error message and an optional result token. Create
 * reads these from a received JObject, and ToJObject writes them back under the keys errorCode,
 * errorMsg and result.
 */
using Newtonsoft.Json.Linq;

namespace ALROREN.Center.Comm.Packets
{
    /// <summary>
    /// Segi响应Json包
    /// </summary>
    public class NorretecResJsonPacket : JsonPacket
    {
        /// <summary>
        /// errorCode
        /// </summary>
        private string _errorCode = null;
        public string ErrorCode
        {
            get { return _errorCode; }
            set { _errorCode = value; }
        }

        /// <summary>
        /// errorMsg
        /// </summary>
        private string _errorMsg = null;
        public string ErrorMsg
        {
            get { return _errorMsg; }
            set { _errorMsg = value; }
        }

        /// <summary>
        /// _errorData
        /// </summary>
        private JToken _errorData = null;
        public override JToken Data
        {
            get { return _errorData; }
            set { _errorData = value; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public NorretecResJsonPacket()
        { }

        /// <summary>
        /// 创建响应json信息
        /// </summary>
        public NorretecResJsonPacket(string Code, string Msg)
        {
            // Data stays null with this constructor, so ToJObject emits a null result.
            ErrorCode = Code;
            ErrorMsg = Msg;
        }

        /// <summary>
        /// 转换成json数据
        /// </summary>
        public override JObject ToJObject()
        {
            JObject resJsonObj = new JObject();
            resJsonObj["errorCode"] = this.ErrorCode;
            resJsonObj["errorMsg"] = this.ErrorMsg;
            resJsonObj["result"] = this.Data;
            return resJsonObj;
        }

        /// <summary>
        /// create
        /// </summary>
        public static NorretecResJsonPacket Create(Newtonsoft.Json.Linq.JObject jObject)
        {
            NorretecResJsonPacket norretecRes = new NorretecResJsonPacket();
            // All three keys must be present: a missing one makes the indexer return null, and the
            // following call then throws.
            norretecRes.ErrorCode = jObject["errorCode"].ToObject<string>();
            norretecRes.ErrorMsg = jObject["errorMsg"].ToString();
            // HasValues is true only for a container with children, so an empty object or array,
            // or a plain value such as a string or number, is stored as null Data.
            if (jObject["result"].HasValues)
            {
                norretecRes.Data = jObject["result"];
            }
            else
                norretecRes.Data = null;

            return norretecRes;
        }
    }
}
