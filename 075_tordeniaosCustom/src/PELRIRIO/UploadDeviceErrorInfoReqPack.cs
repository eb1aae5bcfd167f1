/*
 * Builds the outgoing device-fault alarm request and turns it into body bytes. Callers fill
 * ReqData with the envelope → RequestData → MessageData list tree and set SendMsgId. When the base
 * class asks PackBody for the body, PackData serializes ReqData to JSON, keeps that plaintext in
 * ReqPackText and logs it. It then passes the text through BJNetComm.encString_RC4_2 and returns
 * the result as UTF-8 bytes. ToXml reports ReqPackText, so it shows request content only after
 * PackBody has run. Incoming bodies are ignored.
 */
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 设备异常报警请求包
    /// </summary>
    public class UploadDeviceErrorInfoReqPack : ClientReqPackageMq
    {
        #region 设备异常报警数据报文

        /// <summary>
        /// 设备异常报警数据报文
        /// </summary>
        public class DeviceErrorInfoReqData
        {
            /// <summary>
            /// 网关和平台约定该参数为固定值：1005
            /// </summary>
            public string biz_type { get; set; }

            /// <summary>
            /// 在ES_IP_LIST中查询groupId，或配置文件获取
            /// </summary>
            public string group_id { get; set; }

            /// <summary>
            /// 负载均衡上规划好的parkid，以后parkid不能存在重复
            /// </summary>
            public int park_id { get; set; }

            /// <summary>
            /// 请求时间，格式yyyy-MM-dd HH:mm:ss（非必填）
            /// </summary>
            public string request_time { get; set; }

            /// <summary>
            /// 请求关键字,用于识别请求数据报，不填由平台填写（非必填）
            /// </summary>
            public string request_key { get; set; }

            /// <summary>
            /// 请求内容
            /// </summary>
            public RequestData request_data { get; set; }
        }

        /// <summary>
        /// 请求内容
        /// </summary>
        public class RequestData
        {
            /// <summary>
            /// 车场ID
            /// </summary>
            public int parkId { get; set; }
 

            /// <summary>
            /// 本批次数据条数（非必填）
            /// </summary>
            public int count { get; set; }

            /// <summary>
            /// 主数据【B】
            /// </summary>
            public List<MessageData> message { get; set; }

            /// <summary>
            /// 推送消息定义的Topic，和MQ约定为ESPARK_DEVICE_ERRORINFO_DATA，方便直接推送MQ，不用代码转换；
            /// </summary>
            public string topic { get; set; }

            /// <summary>
             /// 消息数据类型
             /// </summary>
            public string datatype { get; set; }

            /// <summary>
            /// 消息类型
            /// [1]：实时数据 
            /// [2]：批量数据 
            /// [3][存量数据] 
            /// [4]：其他 
            /// </summary>
            public string msgtype { get; set; }

            /// <summary>
            /// carParkId, 为停车订单最终主体数据编码，必填项
            /// </summary>
            public string carParkId { get; set; }
        }

        /// <summary>
        /// 主数据【B】
        /// </summary>
        public class MessageData
        {
            /// <summary>
              /// 车场ID（int类型）
              /// </summary>
            public int car_park_id { get; set; }

            /// <summary>
            /// 车场名称（字符串）[参数车场名称]
            /// </summary>
            public string car_park_name { get; set; }

            /// <summary>
            /// device_id, 停车场自定义的设备自动编码，在一个停车场内编码保持唯一
            /// </summary>
            public string device_id { get; set; }

            /// <summary>
            /// 设备名称（字符串）[参数异常设备名称]
            /// </summary>
            public string device_name { get; set; }

            /// <summary>
            /// 报警类型
            /// </summary>
            public string alarm_type { get; set; }

            /// <summary>
            /// 报警类型名称
            /// </summary>
            public string alarm_type_name { get; set; }

            /// <summary>
            /// 异常描述
            /// </summary>
            public string alarm_desc { get; set; }

            /// <summary>
            /// 事件时间，格式yyyy-MM-dd HH:mm:ss
            /// </summary>
            public string event_time { get; set; }

            /// <summary>
                /// 数据类型
                /// [1]：实时数据 
                /// [2]：批量数据 
                /// [3][存量数据] 
                /// [4]：其他 
                /// </summary>
            public string data_type { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string remarks { get; set; }

            /// <summary>
            /// 数据来源方系统标识
            /// </summary>
            public int source_id { get; set; }

            /// <summary>
            /// 数据来源方系统名称
            /// </summary>
            public string data_source { get; set; }
        }



        /// <summary>
        /// 动态数据记录 
        /// </summary>
        public class Datas
        {
            /// <summary>
            /// 主数据【B】
            /// </summary>
            public List<MessageData> message { get; set; }
        }

        #endregion


        #region 属性
        /// <summary>
        /// Holds the JSON before encryption; empty until PackBody runs and overwritten by each
        /// later call.
        /// </summary>
        private string _ReqPackText;

        /// <summary>
        /// Not assigned in this class; ToXml prints whatever the caller stored.
        /// </summary>
        private string _SendMsgId;
        /// <summary>
        /// Serialized as-is: a null value becomes the JSON literal null, and int fields left unset
        /// go out as 0.
        /// </summary>
        private DeviceErrorInfoReqData _ReqData;

        /// <summary>
        /// 请求包文本
        /// </summary>
        public string ReqPackText
        {
            get { return _ReqPackText; }
            set { _ReqPackText = value; }
        }

        public string SendMsgId
        {
            get { return _SendMsgId; }
            set { _SendMsgId = value; }
        }

        /// <summary>
        /// 设备异常报警请求数据
        /// </summary>
        public DeviceErrorInfoReqData ReqData
        {
            get { return _ReqData; }
            set { _ReqData = value; }
        }
        #endregion
        /// <summary>
        /// Request packages do not parse incoming bodies, so this overload does nothing.
        /// </summary>
        public override void SetBody(byte[] body) { }

        protected override byte[] PackBody()
        {
            // Each call re-serializes the current ReqData, so changes made after an earlier pack
            // appear in the next body.
            return PackData(ReqData);
        }

        /// <summary>
        /// 把对象的实例数据序列化为数据包中的Data字段
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private byte[] PackData(DeviceErrorInfoReqData model)
        {
            //将对象实例序列化为Json格式
            string reqDataJson = JsonConvert.SerializeObject(model);

            //去掉json字符串[]
            string reqPackText = reqDataJson.TrimStart('[').TrimEnd(']');
            // Saved before encryption so ToXml and the debug log show the readable request.
            // TrimStart and TrimEnd above strip every leading '[' and trailing ']', which changes
            // the text only when the serialized value is a JSON array; an object such as
            // {"biz_type":"1005",...} passes through unchanged.
            ReqPackText = reqPackText;
            Logger.GetRoot().Debug(string.Format("发送设备异常报警请求报文-加密前内容:......[{0}]", ReqPackText));
            //加密
            string ss = BJNetComm.encString_RC4_2(reqPackText);
            // The encrypted string, not the JSON, is what gets UTF-8 encoded into the body.
            return Encoding.UTF8.GetBytes(ss);
        }


        public override string GetPackageName()
        {
            return "设备异常报警请求报文";
        }

        /// <summary>
        /// Writes plain "label = value" lines rather than XML; the request time is taken when this
        /// method runs, not when the package was sent.
        /// </summary>
        public override string ToXml()
        {
            string xmlText = string.Empty;
            xmlText += string.Format("{0}: \r\n", GetPackageName());
            xmlText += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            xmlText += string.Format("{0} = {1}\r\n", "请求内容:", ReqPackText);
            xmlText += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return xmlText;
        }
    }
}
