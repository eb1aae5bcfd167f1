/*
 * Shapes guidance-screen data for a thing.event.property.post message. ThreewayScreenModel
 * serializes its ScreenModel list into one "ThreewayScreen" property. ScreenModel can also post
 * its four fields as separate properties. ScreenReq and ScreenResp carry one screen's request and
 * the device's reply. The JSON is built with string.Format, using doubled braces for literal ones.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    //  "ThreewayScreen":{
    //    "value":[     
    //      {
    //          "ScreenDirection": 0,
    //          "ArrowDirection": 0,
    //          "FreeBerthNum": "3",
    //          "ControlMode": 1
    //      },
    //      {
    //         "ScreenDirection":1,
    //          "ArrowDirection":1,
    //          "FreeBerthNum":"3",
    //          "ControlMode":1
    //      },
    //      {
    //         "ScreenDirection":3,
    //          "ArrowDirection":2,
    //          "FreeBerthNum":"2",
    //          "ControlMode":1
    //      }]
    //  }
    public class ThreewayScreenModel
    {
        public List<ScreenModel> ScreenModels { get; set; }
        public ThreewayScreenModel()
        {
            ScreenModels = new List<ScreenModel>();
        }
        /// <summary>
        /// Produces
        /// {"id":reqId,"version":"1.0.0","params":{"ThreewayScreen":{"value":[...],"time":ms}},"method":"thing.event.property.post"};
        /// an empty list gives "value":[].
        /// </summary>
        public string ToAlink(string reqId)
        {
            // Json.NET writes ScreenModels as an array of objects, and the millisecond timestamp
            // is taken once for the whole message.
            string jsonMsg = string.Format("{{\"id\":\"{0}\",\"version\":\"1.0.0\",\"params\":{{\"ThreewayScreen\":{{\"value\":{1},\"time\":{2}}}}},\"method\":\"thing.event.property.post\"}}"
                                , reqId, JsonConvert.SerializeObject(ScreenModels), DateUtil.CreateTimestampMs());
            return jsonMsg;
        }
    }

    public class ScreenModel
    {
        /// <summary>
        /// 大屏方向，0表示控制主屏幕左侧显示方向，主屏幕位于道闸杆左侧，1表示控制主屏幕右侧显示方向，主屏幕位于道闸杆右侧，2表示控制三向屏幕右侧显示，3表示控制三向屏幕左侧显示。
        /// 注： 两向屏幕上，0->左侧；1->右侧 三向屏幕上，0->左侧；1->右侧；2->终点屏；3->起点屏，终点屏位于主控屏对面，起点屏位于主控屏左侧
        /// </summary>
        public int ScreenDirection { get; set; }
        /// <summary>
        ///  指示箭头，0表示直行，1表示左转
        /// </summary>
        public int ArrowDirection { get; set; }
        /// <summary>
        /// 空余车库数
        /// </summary>
        public string FreeBerthNum { get; set; }

        /// <summary>
        ///  0表示非受控，1表示受控
        /// </summary>
        public int ControlMode { get; set; }


        /// <summary>
        /// All four properties share the one timestamp in placeholder {5}; only FreeBerthNum is
        /// wrapped in quotes because it is a string, and this message uses version "1.0" rather
        /// than "1.0.0".
        /// </summary>
        public string ToAlink(string reqId)
        {
            string jsonMsg = string.Format("{{\"id\":\"{0}\",\"version\":\"1.0\",\"params\":{{\"ScreenDirection\":{{\"value\":{1},\"time\":{5}}}"
                + ",\"ArrowDirection\":{{\"value\":{2},\"time\":{5}}}"
                   + ",\"FreeBerthNum\":{{\"value\":\"{3}\",\"time\":{5}}},\"ControlMode\":{{\"value\":{4},\"time\":{5}}}}},\"method\":\"thing.event.property.post\"}}"
                   , reqId, ScreenDirection, ArrowDirection, FreeBerthNum, ControlMode, DateUtil.CreateTimestampMs());
            return jsonMsg;
        }
    }

    /// <summary>
    /// The params property uses the @ prefix because params is a C# keyword, so it maps to a JSON
    /// field named "params".
    /// </summary>
    public class ScreenReq
    {
        public string id { get; set; }
        public string method { get; set; }

        public string version { get; set; }

        /// <summary>
        /// 复杂类型，对应物模型的参数  
        /// </summary>
        public ScreenModel @params { get; set; }
    }
    /// <summary>
    /// A code from 200 to 299 means success and data may then be absent; for error codes
    /// data.ErrorMessage describes the failure.
    /// </summary>
    public class ScreenResp
    {
        /// <summary>
        /// 请求id，用于和上报消息匹配
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 整型，结果码，200 or 2xx 表示物模型调用成功——调用成功时，省略data(可选) 400 or 4xx 表示入参格式掾误或其它 5xx 表示后台处理异常
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 返回码（code）值描述信息
        /// </summary>
        public ScreenParamResp data { get; set; }
    }
    public class ScreenParamResp
    {
        /// <summary>
        /// 返回码（code）值描述信息
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
