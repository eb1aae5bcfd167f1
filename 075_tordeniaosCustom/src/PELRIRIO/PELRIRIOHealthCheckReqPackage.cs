/*
 * Builds the heartbeat upload request for the MQ client package base. PackBody fills a small JSON
 * envelope from PELRIRIOConfig with a unique request key and a millisecond timestamp. PackData
 * serializes the envelope, keeps the plain text, passes it through BJNetComm.encString_RC4_2 and
 * returns the result as UTF-8 bytes. ToXml later reads the kept text and key for logging, so it
 * only shows content after PackBody has run.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 心跳上传请求报文
    /// </summary>
    public class PELRIRIOHealthCheckReqPackage : ClientReqPackageMq
    {
        /// <summary>
        /// This text and the message id below are private state, filled only while packing and read
        /// only by ToXml; before packing, both are empty strings.
        /// </summary>
        string reqPackText = string.Empty;
        string ReqPackText { get => reqPackText; set => reqPackText = value; }
        string sendMsgId = string.Empty;
        string SendMsgId { get => sendMsgId; set => sendMsgId = value; }
        public override void SetBody(byte[] body)
        {

        }
        protected override byte[] PackBody()
        {
            byte[] result = null;
            PELRIRIOHealthUploadData jsonReq = null;
            try
            {
                jsonReq = new PELRIRIOHealthUploadData();
                jsonReq.request_data = new RequestData();
                jsonReq.biz_type = PELRIRIOConfig.FuncName_UploadHeath;
                jsonReq.group_id = PELRIRIOConfig.GroupId;
                jsonReq.park_id = PELRIRIOConfig.ParkId;
                // The key is the park id, a dash and a new GUID, for example 1001-<guid> for park
                // 1001, so every heartbeat gets a distinct key.
                jsonReq.request_key = string.Empty + PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                // The milliseconds follow a comma, as in 12:30:05,123, so receivers must parse
                // this exact pattern.
                jsonReq.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                jsonReq.request_data.park_id = PELRIRIOConfig.ParkId;
                this.ObjectID = "HeathPack";
                this.SendMsgId = jsonReq.request_key;
                result = PackData(jsonReq);
            }
            catch (Exception ex)
            {
                // The catch path builds the same envelope again and packs it a second time. If
                // that attempt also throws, the exception leaves PackBody uncaught, and the error
                // is logged only when the second attempt succeeds.
                jsonReq = new PELRIRIOHealthUploadData();
                jsonReq.request_data = new RequestData();
                jsonReq.biz_type = PELRIRIOConfig.FuncName_UploadHeath;
                jsonReq.group_id = PELRIRIOConfig.GroupId;
                jsonReq.park_id = PELRIRIOConfig.ParkId;
                jsonReq.request_key = string.Empty + PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                jsonReq.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                jsonReq.request_data.park_id = PELRIRIOConfig.ParkId;
                this.ObjectID = "HeathPack";
                this.SendMsgId = jsonReq.request_key;
                result = PackData(jsonReq);
                Logger.GetRoot().Error(string.Format("打包心跳上传请求报文时出错:......[{0}]", ex.Message));
            }
            return result;
        }
        private byte[] PackData(PELRIRIOHealthUploadData model)
        {
            string jsonBody = JsonConvert.SerializeObject(model);
            // A serialized object starts with a brace, so these trims change nothing here; they
            // would only strip the outer brackets of a serialized array.
            jsonBody = jsonBody.TrimStart('[').TrimEnd(']');

            ReqPackText = jsonBody;
            Logger.GetRoot().Debug(string.Format("发送心跳上传请求报文-加密前内容:......[{0}]", ReqPackText));
            // The body is first logged in plain form, and the string returned by encString_RC4_2
            // is what goes on the wire as UTF-8.
            string tmp = BJNetComm.encString_RC4_2(jsonBody);
            return System.Text.Encoding.UTF8.GetBytes(tmp);
        }

        public override string GetPackageName()
        {
            return "心跳上传请求报文";
        }

        public override string ToXml()
        {
            string ret = string.Empty;
            ret += string.Format("{0}: \r\n", GetPackageName());
            ret += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            ret += string.Format("{0} = {1}\r\n", "请求内容:", ReqPackText);
            // This timestamp is taken when ToXml is called, not when the request was packed.
            ret += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return ret;
        }

        #region 心跳上传请求参数
        private class PELRIRIOHealthUploadData
        {
            public string biz_type { get; set; }
            public string group_id { get; set; }
            public int park_id { get; set; }
            public string request_time { get; set; }
            public string request_key { get; set; }
            public RequestData request_data { get; set; }


        }
        private class RequestData
        {
            public int park_id { get; set; }

        }
        #endregion



    }



}
