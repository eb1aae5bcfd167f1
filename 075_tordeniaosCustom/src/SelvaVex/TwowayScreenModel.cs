/*
 * Wraps two-screen guidance data as one "TwowayScreen" property in a thing.event.property.post
 * message, reusing ScreenModel.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace tordenia.os.Custom.SelvaVex
{
    //"TwowayScreen":
    //{
    //    "value":[
    //      {
    //          "ScreenDirection":0,
    //          "ArrowDirection":0,
    //          "FreeBerthNum":"2",
    //          "ControlMode":1
    //      },
    //      {
    //          "ScreenDirection":1,
    //          "ArrowDirection":1,
    //          "FreeBerthNum":"3",
    //          "ControlMode":1
    //      }]
    //}
    public class TwowayScreenModel
    {
        public List<ScreenModel> ScreenModels { get; set; }
        public TwowayScreenModel()
        {
            ScreenModels = new List<ScreenModel>();
        }

        /// <summary>
        /// Same layout as the three-way message with version "1.0.0", only the property name
        /// differs; each ScreenModel becomes one element of the value array.
        /// </summary>
        public string ToAlink(string reqId)
        {
           string jsonMsg= string.Format("{{\"id\":\"{0}\",\"version\":\"1.0.0\",\"params\":{{\"TwowayScreen\":{{\"value\":{1},\"time\":{2}}}}},\"method\":\"thing.event.property.post\"}}"
                                , reqId, JsonConvert.SerializeObject(ScreenModels), DateUtil.CreateTimestampMs());
            return jsonMsg;
        }
    }
}
