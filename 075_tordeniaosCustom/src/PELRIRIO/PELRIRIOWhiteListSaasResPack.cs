/*
 * Builds the reply packet for a whitelist and blacklist download. The caller sets Code, ReqMsgId,
 * RequestDataStrRev and ExecResult; PackBody then copies them into a
 * DownWhiteListSaasResponseData, serializes it to JSON, passes it through
 * BJNetComm.encString_RC4_2 and UTF-8 encodes the result. PackData also stores the plain JSON in
 * SendStr, which ToXml uses for its readable log text, so ToXml shows the content only after
 * PackBody has run. If an exception occurs, a fixed failure reply with result "2" is packed
 * instead.
 */
using System;
using System.Text;
using tordenia.os.Pub;
using tordenia.os.Util;
using tordenia.os.Acss;
using tordenia.os.Park;

namespace tordenia.os.Custom.PELRIRIO
{
    public class PELRIRIOWhiteListSaasResPack : PELRIRIOWhiteListSaasReqPack
    {
        public PELRIRIOWhiteListSaasResPack()
        {

        }
        /// <summary>
        /// 结果0成功，其他失败
        /// </summary>
        private string _code;
        /// <summary>
        /// Must be set before PackBody when ExecResult is non-null: Code.Equals on a null Code
        /// throws, which sends PackBody to its failure reply.
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// 发送出去的内容
        /// </summary>
        private string _sendStr;
        /// <summary>
        /// Set only by PackData, so it stays null until a body has been packed.
        /// </summary>
        private string SendStr
        {
            get { return _sendStr; }
            set { _sendStr = value; }
        }
        /// <summary>
        /// 请求的消息ID
        /// </summary>
        private string _reqMsgId;
        /// <summary>
        /// Echoed into request_key, so the reply carries the request's message id.
        /// </summary>
        public string ReqMsgId
        {
            get { return _reqMsgId; }
            set { _reqMsgId = value; }
        }
        private string _requestDataStrRev;
        /// <summary>
        /// Echoed unchanged into request_data in both the normal and the failure reply.
        /// </summary>
        public string RequestDataStrRev
        {
            get { return _requestDataStrRev; }
            set { _requestDataStrRev = value; }
        }

        /// <summary>
        /// When null, PackBody builds nothing and returns null.
        /// </summary>
        private ExecResultData _execResult;

        public ExecResultData ExecResult
        {
            get { return _execResult; }
            set { _execResult = value; }
        }

        protected override byte[] PackBody()
        {
            byte[] data = null;
            DownWhiteListSaasResponseData rep = null;

            try
            {
                if (_execResult != null)
                {
                    rep = new DownWhiteListSaasResponseData();

                    rep.response_data = new ExecResultData();

                    rep.request_data = RequestDataStrRev;

                    rep.biz_type = PELRIRIOConfig.FuncName_DownWhiteListSaas;

                    rep.request_key = ReqMsgId;

                    rep.park_id = PELRIRIOConfig.ParkId.ToString();

                    // Any Code other than "0" maps to response_code "1" and message "fail"; for
                    // example, "3" gives "1" and "fail".
                    rep.response_code = (Code.Equals("0")) ? "0" : "1";

                    rep.response_message = (Code.Equals("0")) ? "success" : "fail";

                    // Millisecond precision with a comma before the milliseconds; the failure path
                    // uses the same format.
                    rep.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");

                    // The result fields are copied one by one into a fresh ExecResultData instead
                    // of reusing _execResult.
                    rep.response_data.msg = _execResult.msg;

                    rep.response_data.parkid = _execResult.parkid;

                    rep.response_data.recordId = _execResult.recordId;

                    rep.response_data.result = _execResult.result;

                    data = PackData(rep);
                }
            }
            catch (Exception e)
            {
                // Rebuilt from scratch so a partly filled rep is discarded. The failure reply uses
                // response_code "1", the configured park id in place of the caller's parkid, an
                // empty recordId and result "2".
                rep = new DownWhiteListSaasResponseData();

                rep.response_data = new ExecResultData();

                rep.request_data = RequestDataStrRev;

                rep.biz_type = PELRIRIOConfig.FuncName_DownWhiteListSaas;

                rep.park_id = PELRIRIOConfig.ParkId.ToString();

                rep.request_key = ReqMsgId;

                rep.response_code = "1";

                rep.response_message = "fail";

                rep.response_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");

                rep.response_data.msg = "下发黑白名单数据更新失败";

                rep.response_data.parkid = PELRIRIOConfig.ParkId.ToString();

                rep.response_data.recordId = string.Empty;

                rep.response_data.result = "2";

                // This second PackData call is outside any try, so an error in serialization or
                // encoding here propagates to PackBody's caller.
                data = PackData(rep);

                Logger.GetRoot().Error(string.Format("应答黑白名单下发报文时出错:......[{0}]", e.Message));
            }

            return data;
        }

        /// <summary>
        /// Serializes the model with Newtonsoft.Json, trims brackets, stores the plain text in
        /// SendStr, and returns the UTF-8 bytes of encString_RC4_2's output.
        /// </summary>
        private byte[] PackData(DownWhiteListSaasResponseData model)
        {

            string sendStr = Newtonsoft.Json.JsonConvert.SerializeObject(model);

            // TrimStart and TrimEnd remove every leading '[' and trailing ']', not just one of
            // each.
            sendStr = sendStr.TrimStart('[').TrimEnd(']');

            SendStr = sendStr;

            return Encoding.UTF8.GetBytes(BJNetComm.encString_RC4_2(sendStr));
        }

        public override string GetPackageName()
        {
            return "黑白名单下发应答报文";
        }

        /// <summary>
        /// Returns plain text lines, not XML. SendStr prints empty if PackBody has not run, and the
        /// time shown is when ToXml is called, not the response_time that was sent.
        /// </summary>
        public override string ToXml()
        {
            string s = string.Empty;
            s += string.Format("{0}: \r\n", GetPackageName());
            s += string.Format("{0} = {1}\r\n", "应答消息Id:", ReqMsgId);
            s += string.Format("{0} = {1}\r\n", "应答内容:", SendStr);
            s += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return s;
        }

        /// <summary>
        /// Plain properties with no attributes, so Newtonsoft.Json writes them under their exact
        /// snake_case names, with response_data as a nested object.
        /// </summary>
        public class DownWhiteListSaasResponseData
        {
            private string _biz_type;
            private string _response_code;
            private string _response_message;
            private string _response_time;
            private string _request_key;
            private string _request_data;
            private string _park_id;
            private ExecResultData _response_data;

            public string biz_type
            {
                get { return _biz_type; }
                set { _biz_type = value; }
            }

            public string response_code
            {
                get { return _response_code; }
                set { _response_code = value; }
            }

            public string response_message
            {
                get { return _response_message; }
                set { _response_message = value; }
            }

            public string response_time
            {
                get { return _response_time; }
                set { _response_time = value; }
            }

            public string request_key
            {
                get { return _request_key; }
                set { _request_key = value; }
            }

            public string request_data
            {
                get { return _request_data; }
                set { _request_data = value; }
            }

            public string park_id
            {
                get { return _park_id; }
                set { _park_id = value; }
            }

            public ExecResultData response_data
            {
                get { return _response_data; }
                set { _response_data = value; }
            }
        }

        public class ExecResultData
        {
            /// <summary>
            /// 结果信息
            /// </summary>
            private string _msg;
            /// <summary>
            /// 停车场Id
            /// </summary>
            private string _parkid;
            /// <summary>
            /// 记录Id
            /// </summary>
            private string _recordId;
            /// <summary>
            /// The failure reply sets "2" here; in normal replies the value comes from the caller's
            /// ExecResult.
            /// </summary>
            private string _result;

            public string msg
            {
                get { return _msg; }
                set { _msg = value; }
            }
            public string parkid
            {
                get { return _parkid; }
                set { _parkid = value; }
            }
            public string recordId
            {
                get { return _recordId; }
                set { _recordId = value; }
            }
            public string result
            {
                get { return _result; }
                set { _result = value; }
            }

        }
    }
}
