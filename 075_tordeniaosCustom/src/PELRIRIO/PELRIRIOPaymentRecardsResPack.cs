/*
 * Builds the encoded reply to a download of payment records. PackBody turns ReqMsgId, Code,
 * RequestDataStrRev and DownResponseDataList into a PaymentRecardsResponseData object, and
 * PackData serializes it to JSON, passes it through BJNetComm.encString_RC4_2 and returns UTF-8
 * bytes. ToXml prints a text summary for logs. The nested classes define the JSON shape of the
 * reply, and the caller must set the public properties before packing, since PackBody reads them
 * all.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 缴费数据应答报文
    /// </summary>
    public class PELRIRIOPaymentRecardsResPack : PELRIRIOPaymentRecardsReqPack
    {
        /// <summary>
        /// 响应代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 发送的消息报文
        /// </summary>
        private string SendStr { set; get; }
        /// <summary>
        /// 请求消息Id
        /// </summary>
        public string ReqMsgId { get; set; }
        /// <summary>
        /// 请求消息体
        /// </summary>
        public string RequestDataStrRev { set; get; }
        /// <summary>
        /// 需要下发的信息
        /// </summary>
        public List<DownPaymentDatas> DownResponseDataList { get; set; }

        /// <summary>
        /// 封包
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            // Stays null when the list is null or empty, so PackBody then returns null and no body
            // is produced.
            byte[] buff = null;
            PaymentRecardsResponseData model = null;
            try
            {
                if (DownResponseDataList != null && DownResponseDataList.Count > 0)
                {
                    //正确的返回okResponse
                    model = new PaymentRecardsResponseData();
                    model.response_data = new DownPaymentResponseData();
                    model.request_data = this.RequestDataStrRev;
                    model.biz_type = PELRIRIOConfig.Download_PaymentRecards;
                    model.request_key = ReqMsgId;
                    model.park_id = PELRIRIOConfig.ParkId.ToString();
                    // Code "0" maps to response code "0" and "success", while any other value,
                    // e.g. "3", maps to "1" and "fail". A null Code throws here and falls into the
                    // catch branch, which builds the failure reply instead.
                    model.response_code = Code.Equals("0") ? "0" : "1";
                    model.response_message = Code.Equals("0") ? "success" : "fail";
                    // Local time with milliseconds after a comma, so 14 h 5 min 9 s and 30 ms ends
                    // in "14:05:09,030".
                    model.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                    if (DownResponseDataList != null)
                        model.response_data.count = DownResponseDataList.Count.ToString();
                    else
                        model.response_data.count = "0";
                    // The received result objects are passed through as given, and count above is
                    // their number as text, so three records give "3".
                    model.response_data.data = DownResponseDataList;
                    model.response_data.parkId = PELRIRIOConfig.ParkId;
                    buff = PackData(model);
                }
            }
            catch (Exception ex)
            {
                //出错应答1
                model = new PaymentRecardsResponseData();
                model.response_data = new DownPaymentResponseData();
                model.request_data = this.RequestDataStrRev;
                model.biz_type = PELRIRIOConfig.Download_PaymentRecards;
                model.park_id = PELRIRIOConfig.ParkId.ToString();
                model.request_key = ReqMsgId;
                model.response_code = "1";
                model.response_message = "fail";
                model.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                if (DownResponseDataList != null)
                    model.response_data.count = DownResponseDataList.Count.ToString();
                else
                    model.response_data.count = "0";
                model.response_data.parkId = PELRIRIOConfig.ParkId;
                // The received records are replaced by one entry with empty index and orderId and
                // result "1". count still reports the size of DownResponseDataList, e.g. "3" for
                // three records.
                model.response_data.data = new List<DownPaymentDatas>();
                DownPaymentDatas dd = new DownPaymentDatas();
                dd.index = string.Empty;
                dd.orderId = string.Empty;
                dd.result = "1";
                model.response_data.data.Add(dd);
                buff = PackData(model);
                // Logged only after the failure reply is packed; if PackData throws again here,
                // that exception leaves PackBody.
                Logger.GetRoot().Info(string.Format("应答下发缴费数据报文时出错:......[{0}]", ex.Message));
            }
            return buff;
        }

        /// <summary>
        /// 通过相关数据包装
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private byte[] PackData(PaymentRecardsResponseData model)
        {
            // Uses Json.NET default settings, so the JSON property names match the nested classes
            // exactly, e.g. biz_type and response_data.
            string json = JsonConvert.SerializeObject(model);//序列化
            // Trim removes only leading '[' and trailing ']' characters. A single serialized
            // object starts with '{' and ends with '}', so here the body is normally unchanged.
            string body = json.TrimStart('[').TrimEnd(']');
            // Keeps the plain JSON before encoding, which ToXml shows. Before PackBody has run it
            // is still null.
            SendStr = body;
            // The encoded string, not the JSON itself, is what becomes the UTF-8 payload.
            return Encoding.UTF8.GetBytes(BJNetComm.encString_RC4_2(body));
        }

        /// <summary>
        /// 返回包名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "下发缴费数据应答报文";
        }

        /// <summary>
        /// 输出XML格式
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            string result = string.Empty;
            // Despite the method name, this builds plain text lines separated by CRLF rather than
            // XML.
            result += string.Format("{0}: \r\n", GetPackageName());
            result += string.Format("{0} = {1}\r\n", "应答消息Id:", ReqMsgId);
            result += string.Format("{0} = {1}\r\n", "应答内容:", SendStr);
            // Reports the moment ToXml is called, which can differ from response_time inside the
            // packed body.
            result += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return result;
        }

        //保存类
        public class PaymentRecardsResponseData
        {
            /// <summary>
            /// 业务类型
            /// </summary>
            public string biz_type { get; set; }
            /// <summary>
            /// 响应状态码
            /// </summary>
            public string response_code { get; set; }
            /// <summary>
            /// 响应描述消息
            /// </summary>
            public string response_message { get; set; }
            /// <summary>
            /// 响应时间
            /// </summary>
            public string response_time { get; set; }
            /// <summary>
            /// 请求流水号
            /// </summary>
            public string request_key { get; set; }
            /// <summary>
            /// 请求消息数据
            /// </summary>
            public string request_data { get; set; }
            /// <summary>
            /// 停车场Id
            /// </summary>
            public string park_id { get; set; }
            /// <summary>
            /// 缴费数据应答
            /// </summary>
            public DownPaymentResponseData response_data { get; set; }
        }

        //保存类
        public class DownPaymentResponseData
        {
            /// <summary>
            /// 停车场Id
            /// </summary>
            public int parkId { get; set; }
            /// <summary>
            /// 收费记录条数
            /// </summary>
            public string count { get; set; }
            /// <summary>
            /// 下发的数据列表
            /// </summary>
            public List<DownPaymentDatas> data { get; set; }
        }
        //保存类
        public class DownPaymentDatas
        {
            /// <summary>
            /// 下发缴费数据
            /// </summary>
            public string result { get; set; }
            /// <summary>
            /// 订单编号
            /// </summary>
            public string index { get; set; }
            /// <summary>
            /// 请求订单编号
            /// </summary>
            public string orderId { get; set; }
        }
    }
}
