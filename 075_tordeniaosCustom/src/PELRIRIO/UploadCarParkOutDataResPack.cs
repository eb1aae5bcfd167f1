/*
 * Receive-only reply package for an uploaded vehicle exit record. SetBody with an object id
 * decodes the body as UTF-8, passes it through BJNetComm.decString and parses it as JSON. It then
 * drops request_data, maps the rest onto CarParkOutResponseData and exposes request_key both as
 * MsgId and through objectId. ToXml builds log text from MsgId and the decoded text, and PackBody
 * returns null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Communicator.Packages;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using tordenia.os.Util;
using Newtonsoft.Json.Serialization;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 上传车辆出场数据回复报文
    /// </summary>
    public class UploadCarParkOutDataResPack : ServerResPackage
    {
        /// <summary>
        /// Holds the decoded reply text so that SetBody and ToXml can log it.
        /// </summary>
        public string RevStr { get; set; }
        /// <summary>
        /// 消息Id
        /// </summary>
        public string MsgId { get; set; }
        public CarParkOutResponseData resData { get; set; }
        /// <summary>
        /// 获取消息名称
        /// </summary>
        public override string GetPackageName()
        {
            return "上传出场记录应答报文";
        }

        #region 设置报文
        /// <summary>
        /// 将二进制转换为消息体（接收）
        /// </summary>
        public override void SetBody(byte[] body)
        {
        }
        /// <summary>
        /// Any parse error is logged and swallowed, and objectId is then left at whatever value the
        /// caller passed in.
        /// </summary>
        public override void SetBody(byte[] body, ref string objectId)
        {
            try
            {
                RevStr = BJNetComm.decString(Encoding.GetEncoding("UTF-8").GetString(body));
                // The cast throws if the reply is not a JSON object, which ends in the catch block
                // below.
                JObject jo = (JObject)JsonConvert.DeserializeObject(RevStr);
                // Removing request_data before mapping means CarParkOutResponseData.request_data
                // is null after this method, even when the reply carried that member.
                jo.Remove("request_data");
                resData = JsonConvert.DeserializeObject<CarParkOutResponseData>(jo.ToString());
                // A reply without request_key leaves both MsgId and objectId null.
                MsgId = resData.request_key;

                objectId = this.MsgId;
                Logger.GetRoot().Info(String.Format("[ONS-MQ]接收到报文【文本】：\r\n{0}", this.RevStr));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error(String.Format("接收上传出场记录应答报文时出错:......[{0}]", ex.Message));
            }
        }

        protected override byte[] PackBody()
        {
            return null;
        }
        #endregion

        #region 追加接收报文的打印信息
        public override string ToXml()
        {
            string logStr = String.Empty;
            logStr += String.Format("{0}: \r\n", GetPackageName());
            logStr += String.Format("{0} = {1}\r\n", "应答消息Id:", this.MsgId);
            logStr += String.Format("{0} = {1}\r\n", "应答内容:", this.RevStr);
            // The time shown is when this log text is built, not when the reply arrived.
            logStr += String.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return logStr;
        }
        #endregion
        
        #region 对象封装
        /// <summary>
        /// 报文对象
        /// </summary>
        public class CarParkOutResponseData
        {
            public string biz_type { get; set; }
            public int park_id { get; set; }
            public string request_data { get; set; }
            public string request_key { get; set; }
            public string response_code { get; set; }
            public ResponseData response_data { get; set; }
            public string response_message { get; set; }
            public string response_time { get; set; }

        }
        /// <summary>
        /// 报文body
        /// </summary>
        public class ResponseData
        {
            public ExportInfo ExportInfo { get; set; }
            public int carParkId { get; set; }
        }

        public class ExportInfo
        {
            public List<DATAS> data { get; set; }
        }

        /// <summary>
        /// Each entry reports a result for one record_id together with its plate and car park id.
        /// </summary>
        public class DATAS
        {
            public int result { get; set; }
            public int record_id { get; set; }
            public string licensePlateNumber { get; set; }
            public int carParkId { get; set; }
        }
        #endregion
    }
}
