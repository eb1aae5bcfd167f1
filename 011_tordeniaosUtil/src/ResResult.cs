/*
 * A service result whose DataContract members travel over WCF. Data, a raw JToken, is not a data
 * member and moves only through the JSON helpers. Success is never derived from ErrCode, because
 * the constructors set only ErrCode and ErrMsg. Create reads back just ErrCode, ErrMsg, Success
 * and Data, so Data2, List, Array, Total and RowIndex do not survive a round trip through
 * ToJObject2 and Create.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Util
{
    /// <summary>
    /// 服务返回结果：ErrCode 0 表示成功；Data2 为单个对象，List 为列表，Array 为字符串列表，Total/RowIndex 为分页信息
    /// </summary>
    [DataContract]
    public class ResResult
    {
        [DataMember]
        public int ErrCode { get; set; }

        [DataMember]
        public string ErrMsg { get; set; }

        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public ResultData Data2 { get; set; }

        [DataMember]
        public List<ResultData> List { get; set; }

        [DataMember]
        public string[] Array { get; set; }

        /// <summary>
        /// JSON 数据(第三方接口的应答数据)；不参与 WCF 序列化
        /// </summary>
        public JToken Data { get; set; }

        [DataMember]
        public int Total { get; set; }

        [DataMember]
        public long RowIndex { get; set; }

        public ResResult()
        {
        }

        /// <summary>
        /// Success stays false even when errCode is 0.
        /// </summary>
        public ResResult(int errCode, string errMsg)
        {
            ErrCode = errCode;
            ErrMsg = errMsg;
        }

        public ResResult(int errCode, string errMsg, ResultData data2)
            : this(errCode, errMsg)
        {
            Data2 = data2;
        }

        /// <summary>
        /// 结果的 JSON 形式：ErrCode、ErrMsg、Success，有数据时加 Data(第三方应答数据)、Data2、List、Array、Total、RowIndex
        /// </summary>
        public JObject ToJObject2()
        {
            JObject jo = new JObject();
            jo["ErrCode"] = ErrCode;
            jo["ErrMsg"] = ErrMsg;
            jo["Success"] = Success;
            if (Data != null) jo["Data"] = Data;
            // Data2 and List go through Json.NET's default serializer.
            if (Data2 != null) jo["Data2"] = JToken.FromObject(Data2);
            if (List != null) jo["List"] = JToken.FromObject(List);
            if (Array != null) jo["Array"] = new JArray(Array);
            // A Total or RowIndex of 0 is left out, so readers cannot tell 0 from absent.
            if (Total != 0) jo["Total"] = Total;
            if (RowIndex != 0) jo["RowIndex"] = RowIndex;
            return jo;
        }

        /// <summary>
        /// A ResResult read back from its JSON form (ErrCode, ErrMsg, Success, Data).
        /// </summary>
        public static ResResult Create(Newtonsoft.Json.Linq.JObject jObject)
        {
            ResResult result = new ResResult();
            // Missing keys keep their defaults. A non-numeric ErrCode or non-boolean Success
            // throws.
            if (jObject["ErrCode"] != null) result.ErrCode = jObject["ErrCode"].ToObject<int>();
            if (jObject["ErrMsg"] != null) result.ErrMsg = jObject["ErrMsg"].ToString();
            if (jObject["Success"] != null) result.Success = jObject["Success"].ToObject<bool>();
            // A missing Data key leaves Data null.
            result.Data = jObject["Data"];
            return result;
        }
    }
}
