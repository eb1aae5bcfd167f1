/*
 * Builds and serializes the reply to a long-term user request. The request pack fills Code,
 * ReqMsgId, RequestDataStrRev and ExecResultDataList, and PackBody wraps them in a
 * DownLongUserInfoResponseData. PackData turns that into JSON, passes it through
 * BJNetComm.encString_RC4_2 and returns the result as UTF-8 bytes. If building the reply throws, a
 * fallback reply with a single failure entry is packed instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// Derives from the request pack, so it is also a ServerReqPackageMq; its own Code and
    /// ExecResultDataList hide the base members of the same names.
    /// </summary>
    public class PELRIRIOLongUserInfoResPack : PELRIRIOLongUserInfoReqPack
    {
        #region 私有属性字段
        private string code = string.Empty;
        private string sendStr = string.Empty;
        private string reqMsgId = string.Empty;
        private string requestDataStrRev = string.Empty;
        /// <summary>
        /// Results copied from the request pack; every entry is sent back in response_data.
        /// </summary>
        private List<ExecResultData> execResultDataList = new List<ExecResultData>();//状态列表
        #endregion
        #region 公共属性

        public string Code { get { return code; } set { code = value; } }
        private string SendStr { get { return sendStr; } set { sendStr = value; } }
        public string ReqMsgId { get { return reqMsgId; } set { reqMsgId = value; } }
        public string RequestDataStrRev { get { return requestDataStrRev; } set { requestDataStrRev = value; } }
        public List<ExecResultData> ExecResultDataList
        {
            get { return execResultDataList; }
            set { execResultDataList = value; }
        }
        #endregion

        #region 响应数据处理
        /// <summary>
        /// Returns null when no result exists, for example after a rejected format, so no body is
        /// built in that case.
        /// </summary>
        protected override byte[] PackBody()
        {
            byte[] TestData = null;
            try
            {
                if (ExecResultDataList != null && ExecResultDataList.Count > 0)
                {
                    DownLongUserInfoResponseData model = new DownLongUserInfoResponseData();
                    model.response_data = new List<ExecResultData>();
                    model.request_data = RequestDataStrRev;
                    model.biz_type = PELRIRIOConfig.FuncName_DownLongUserInfo;
                    model.request_key = ReqMsgId;
                    model.park_id = PELRIRIOConfig.ParkId.ToString();
                    // Only an exact "0" maps to "0"/"success"; an empty or any other Code gives
                    // "1"/"fail".
                    model.response_code = Code.Equals("0") ? "0" : "1";
                    model.response_message = Code.Equals("0") ? "success" : "fail";
                    model.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                    foreach (var item in ExecResultDataList)
                    {
                        ExecResultData info = item;
                        model.response_data.Add(info);
                    }
                    // The entries are copied one by one into a new list, so the model does not
                    // share the list object with this instance.
                    TestData = PackData(model);
                }
            }
            catch (Exception ex)
            {
                // Fallback reply: it keeps the request id and echo, replaces all results with one
                // failure entry, and copies Code unchanged instead of mapping it.
                DownLongUserInfoResponseData model = new DownLongUserInfoResponseData();
                model.response_data = new List<ExecResultData>();
                model.request_data = RequestDataStrRev;
                model.biz_type = PELRIRIOConfig.FuncName_DownLongUserInfo;
                model.request_key = ReqMsgId;
                model.park_id = PELRIRIOConfig.ParkId.ToString();
                model.response_code = Code;
                model.response_message = Code.Equals("0") ? "success" : "fail";
                model.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                // Unlike the request side, this failure entry uses type "IssuedLongUserInfo" and
                // an empty recordId.
                ExecResultData info = new ExecResultData()
                {
                    msg = string.Format("[下发长期用户记录]数据新增失败"),
                    parkid = PELRIRIOConfig.ParkId.ToString(),
                    recordId = string.Empty,
                    result = "2",
                    type = "IssuedLongUserInfo"
                };
                model.response_data.Add(info);
                TestData = PackData(model);
                Logger.GetRoot().Info(string.Format("应答下发长期用户报文时出错:......[{0}]", ex.Message));
            }
            return TestData;
        }

        /// <summary>
        /// SendStr is set here, so ToXml shows the JSON text before it is passed to
        /// BJNetComm.encString_RC4_2.
        /// </summary>
        private byte[] PackData(DownLongUserInfoResponseData model)
        {
            string jsonStr = JsonConvert.SerializeObject(model);
            // Strips any leading '[' and trailing ']' characters; the serialized model, being one
            // object, starts and ends with braces.
            string sendJStr = jsonStr.TrimStart('[').TrimEnd(']');
            SendStr = sendJStr;
            return Encoding.UTF8.GetBytes(BJNetComm.encString_RC4_2(sendJStr));
        }
        #endregion
        public override string GetPackageName()
        {
            return "下发长期用户应答报文";
        }

        /// <summary>
        /// Labelled plain text for logging, showing the JSON sent (empty before PackData has run)
        /// and the current time.
        /// </summary>
        public override string ToXml()
        {
            string str = string.Empty;

            str += string.Format("{0}: \r\n", GetPackageName());
            str += string.Format("{0} = {1}\r\n", "应答消息Id:", ReqMsgId);
            str += string.Format("{0} = {1}\r\n", "应答内容:", SendStr);
            str += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return str;
        }
        #region 数据体类

        public class DownLongUserInfoResponseData
        {
            public string biz_type { get; set; }

            public string response_code { get; set; }

            public string response_message { get; set; }

            /// <summary>
            /// 反馈时间
            /// </summary>
            public string response_time { get; set; }

            public string request_key { get; set; }

            /// <summary>
            /// 请求数据
            /// </summary>
            public string request_data { get; set; }

            /// <summary>
            /// 回馈数据
            /// </summary>
            public List<ExecResultData> response_data { get; set; }

            public string park_id { get; set; }
        }

        /// <summary>
        /// One per processed record; result "1" means success, "2" means failure.
        /// </summary>
        public class ExecResultData
        {
            public string msg { get; set; }

            public string parkid { get; set; }
            /// <summary>
            /// 记录ID
            /// </summary>
            public string recordId { get; set; }

            /// <summary>
            /// 1 OK 2 失败
            /// </summary>
            public string result { get; set; }

            /// <summary>
            /// 长期用户同步的接口
            /// </summary>
            public string type { get; set; }
        }
        #endregion
    }
}
