/*
 * Builds the encrypted reply to a parking-fee query. The caller fills Code, ReqMsgId,
 * RequestDataStrRev and ExecResultData. PackBody then wraps these, together with the configured
 * park id and business code, in a GetParkCostResData envelope. PackData serializes that envelope
 * to JSON, keeps the plain JSON in SendStr and returns the UTF-8 bytes of the string produced by
 * BJNetComm.encString_RC4_2. ToXml reads SendStr, so it shows the sent content only after PackBody
 * has run. The nested classes define the JSON shape, with member names taken directly from their
 * snake_case property names.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// Derives from the request pack type and overrides its body packing, its package name and its
    /// log text.
    /// </summary>
    public class PELRIRIOGetParkCostResPack : PELRIRIOGetParkCostReqPack
    {
        /// <summary>
        /// 应答结果码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 发送数据的字符串格式
        /// </summary>
        private string SendStr { get; set; }

        /// <summary>
        /// 应答消息id
        /// </summary>
        public string ReqMsgId { get; set; }

        /// <summary>
        /// 请求原始加密数据
        /// </summary>
        public string RequestDataStrRev { get; set; }

        /// <summary>
        /// 执行结果
        /// </summary>
        public ExecResult ExecResultData { get; set; }

        /// <summary>
        /// 打包报文体
        /// </summary>
        protected override byte[] PackBody()
        {
            // data stays null when ExecResultData is missing or when packing throws, so in those
            // cases callers receive null instead of a body.
            byte[] data = null;
            try
            {
                // Without an execution result, no envelope is built and nothing is encrypted.
                if (ExecResultData != null)
                {
                    GetParkCostResData resData = new GetParkCostResData();
                    resData.response_data = new ExecResult();
                    resData.request_data = RequestDataStrRev;
                    resData.biz_type = PELRIRIOConfig.Down_GetParkCost;
                    resData.request_key = ReqMsgId;
                    resData.park_id = PELRIRIOConfig.ParkId.ToString();
                    // Only a Code of exactly "0" counts as success. Any other value, for example
                    // "2", becomes response_code "1" with the message "fail". A null Code throws
                    // on Equals, the exception lands in the catch, and the body is null.
                    resData.response_code = Code.Equals("0") ? "0": "1";
                    resData.response_message = Code.Equals("0") ? "success" : "fail";
                    // Local time with milliseconds after a comma, so the time part looks like
                    // 14:05:09,123.
                    resData.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                    resData.response_data = ExecResultData;
                    data = PackData(resData);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged at Info level and then swallowed, so the method still
                // returns normally.
                Logger.GetRoot().Info(string.Format("应答停车费查询报文时出错:......[{0}]", ex.Message));
            }
            return data;
        }

        //打包应答数据
        private byte[] PackData(GetParkCostResData model)
        {
            // Default Newtonsoft settings apply: property names are written unchanged, and null
            // members appear as null.
            string tempData = JsonConvert.SerializeObject(model);
            // This strips any leading '[' and trailing ']' characters. A single object serializes
            // as text starting with '{' and ending with '}', so for this model the string passes
            // through unchanged.
            string resData = tempData.TrimStart(new char[] { '[' }).TrimEnd(new char[] { ']' });
            // The plain JSON is kept only for ToXml; the wire carries the encrypted form.
            SendStr = resData;
            return Encoding.UTF8.GetBytes(BJNetComm.encString_RC4_2(resData));
        }

        public override string GetPackageName()
        {
            return "停车费查询应答报文";
        }

        /// <summary>
        /// Despite its name, this returns plain text lines separated by CRLF, not XML. The time it
        /// shows is when this method runs, not the response_time that was sent.
        /// </summary>
        public override string ToXml()
        {
            string info = string.Empty;
            info += string.Format("{0}: \r\n", GetPackageName());
            info += string.Format("{0} = {1}\r\n", "应答消息Id:", this.ReqMsgId);
            info += string.Format("{0} = {1}\r\n", "应答内容:", this.SendStr);
            info += string.Format("{0} = {1}\r\n", "应答时间:", System.DateTime.Now);
            return info;
        }

        /// <summary>
        /// Outer envelope that is serialized and encrypted. request_data echoes the caller's
        /// original encrypted request back unchanged.
        /// </summary>
        public class GetParkCostResData
        {
            public string biz_type { get; set; }            //业务编码
            public string response_code { get; set; }       //响应代码
            public string response_message { get; set; }    //响应简述
            public string response_time { get; set; }       //响应时间
            public string request_key { get; set; }         //请求key
            public string request_data { get; set; }        //加密数据包
            public string park_id { get; set; }             //停车场ID
            public ExecResult response_data { get; set; }   //执行结果
        }

        /// <summary>
        /// Inner result nested under the outer response_data. Its own response_code and
        /// response_msg are passed through as the caller set them, independently of the outer code
        /// derived from Code.
        /// </summary>
        public class ExecResult
        {
            public string response_code { get; set; }      //响应代码
            public string response_msg { get; set; }       //响应内容
            public ExecResultRepoanDataList response_data { get; set; }  //真正执行结果
        }

        /// <summary>
        /// All amounts and times are strings, so their formatting reaches the JSON exactly as
        /// assigned. A null discount_items list is written as null rather than as an empty array.
        /// </summary>
        public class ExecResultRepoanDataList
        {
            public string in_time { get; set; }                                     //入场时间
            public string license_plate_number { get; set; }                        //车牌号
            public string amount_total { get; set; }                                //应收总额
            public string amount_receivable { get; set; }                           //待缴金额
            public string amount_received { get; set; }                             //已收金额
            public string discount_amount { get; set; }                             //已优惠金额
            public string amount_received_history { get; set; }                     //历史已收金额
            public string due_datetime { get; set; }                                //应离场时间
            public string car_park_id { get; set; }                                 //停车场id
            public string car_park_name { get; set; }                               //停车场名称
            public string old_parking_record_id { get; set; }                       //停车记录id
            public List<DiscountsListData> discount_items { get; set; }             //减免列表
        }

        /// <summary>
        /// One entry in discount_items. Every value is a string copied into the JSON as set,
        /// including the amounts, the time and the merchant and coupon fields.
        /// </summary>
        public class DiscountsListData
        {
            public string discount_code { get; set; }       //减免优惠代码
            public string discount_name { get; set; }       //减免名
            public string discount_type { get; set; }       //减免类型
            public string discount_rule_id { get; set; }    //减免规则id
            public string discount_amount { get; set; }     //减免优惠金额
            public string discount_amount_theory { get; set; }  //减免理论值
            public string discount_time { get; set; }       //减免时间
            public string discount_key { get; set; }        //商户使用商家编码    key=*十二位*
            public string discount_value { get; set; }      //商户使用商家编码的key所对应的值value 优惠减免的value, 如商户使用xx宝码作为优惠码 则key=168Code value就是停车场上传的优惠码
            public string mch_id { get; set; }              //优惠券对应的商户id
            public string mch_name { get; set; }            //优惠券对应的商户名称
            public string card_id { get; set; }             //优惠券id/优惠券编号
            public string card_name { get; set; }           //优惠券名称
        }
    }
}
