/*
 * Builds the heartbeat upload message for an MQ client. PackBody fills a model with the configured
 * business type, group id and park id, a fresh request key and the current time. PackData
 * serializes the model to JSON, keeps the plaintext, encrypts it with BJNetComm.encString_RC4_2
 * and returns the UTF-8 bytes. The request key is also stored as the package ObjectID and as the
 * message id that ToXml prints next to the plaintext.
 */
using System;
using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.PELRIRIO
{
    public class UploadLastHeartBeatReqPack : ClientReqPackageMq
    {
        /// <summary>
        /// Plaintext JSON saved by PackData before encryption, so that ToXml can show what was
        /// sent.
        /// </summary>
        private string reqPackText;
        /// <summary>
        /// 心跳接口内容原文(加密前)
        /// </summary>
        private string ReqPackText
        {
            get { return reqPackText; }
            set { reqPackText = value; }
        }

        /// <summary>
        /// Copy of the request key; it stays null, and prints empty in ToXml, until PackBody has
        /// run.
        /// </summary>
        private string sendMsgId;
        /// <summary>
        /// 发送消息Id
        /// </summary>
        private string SendMsgId
        {
            get { return sendMsgId; }
            set { sendMsgId = value; }
        }

        public override void SetBody(byte[] body)
        {

        }

        protected override byte[] PackBody()
        {
            byte[] data = null;

            try
            {
                PELRIRIOHealthUploadData model = new PELRIRIOHealthUploadData();
                model.request_data = new RequestData();
                model.biz_type = PELRIRIOConfig.FuncName_UploadHeath;
                model.group_id = PELRIRIOConfig.GroupId;
                model.park_id = PELRIRIOConfig.ParkId;
                // Park id, a hyphen and a new GUID, so for park 12 it reads "12-" followed by 36
                // GUID characters; each packing makes a new key.
                model.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                // Milliseconds come after a comma, as in 08:30:15,123.
                model.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                model.request_data.park_id = PELRIRIOConfig.ParkId;
                
                // ObjectID and SendMsgId both take the key, so the id in ToXml matches the
                // request_key in the body.
                this.ObjectID = model.request_key;
                this.SendMsgId = this.ObjectID;

                data = PackData(model);
            }
            catch (Exception ex)
            {
                // The catch rebuilds the same model with a new key and time and packs again; if
                // that also throws, the exception leaves PackBody uncaught.
                PELRIRIOHealthUploadData model = new PELRIRIOHealthUploadData();
                model.request_data = new RequestData();
                model.biz_type = PELRIRIOConfig.FuncName_UploadHeath;
                model.group_id = PELRIRIOConfig.GroupId;
                model.park_id = PELRIRIOConfig.ParkId;
                model.request_key = PELRIRIOConfig.ParkId + "-" + Guid.NewGuid().ToString();
                model.request_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss,fff");
                model.request_data.park_id = PELRIRIOConfig.ParkId;
                
                this.ObjectID = model.request_key;
                this.SendMsgId = this.ObjectID;

                data = PackData(model);

                // The error is logged only after the second packing has succeeded.
                Logger.GetRoot().Error(string.Format("打包心跳上传请求报文时出错:......[{0}]", ex.Message));
            }
            return data;
        }
        private byte[] PackData(PELRIRIOHealthUploadData model)
        {           
            string json = (JsonConvert.SerializeObject(model));
            // Strips every leading '[' and trailing ']'; a single object serializes as {...}, so
            // the text changes only when it was wrapped in brackets.
            json = json.TrimStart('[').TrimEnd(']');
            this.ReqPackText = json;
            Logger.GetRoot().Debug(string.Format("发送心跳上传请求报文-加密前内容:......[{0}]", this.ReqPackText));
            
            //加密
            json = BJNetComm.encString_RC4_2(json);
            // The encrypted text is sent as UTF-8 bytes in the MQ body.
            return System.Text.Encoding.UTF8.GetBytes(json);
        }

        public override string GetPackageName()
        {
            return "心跳上传请求报文";
        }

        /// <summary>
        /// Property names are written exactly as they appear here and become the JSON keys, so
        /// renaming one changes the message format.
        /// </summary>
        class PELRIRIOHealthUploadData
        {
            public string biz_type
            {
                set; get;
            }
            public string group_id
            {
                set; get;
            }
            public Int32 park_id
            {
                set; get;
            }
            public string request_time
            {
                set; get;
            }
            public string request_key
            {
                set; get;
            }

            public RequestData request_data
            {
                set; get;
            }
        }

        class RequestData
        {
            public Int32 park_id
            {
                set; get;
            }
        }

        public override string ToXml()
        {
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", this.GetPackageName());
            xml += string.Format("{0} = {1}\r\n", "请求消息Id:", this.SendMsgId);
            xml += string.Format("{0} = {1}\r\n", "请求内容:", this.ReqPackText);
            // The time printed is when ToXml runs, not the request_time stored in the body.
            xml += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return xml;
        }
    }
}
