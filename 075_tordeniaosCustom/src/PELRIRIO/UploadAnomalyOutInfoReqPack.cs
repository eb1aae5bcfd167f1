/*
 * Builds the outgoing request for uploading anomalous exit records. A caller fills ReqData with
 * the envelope, the nested request_data block and its list of Datas entries. Packing then
 * serializes that model to JSON, keeps the text in ReqPackText, logs it, passes it through
 * BJNetComm.encString_RC4_2 and returns the result as UTF-8 bytes. ToXml only shows the body once
 * packing has run, because packing is where ReqPackText is filled.
 */
using tordenia.os.Communicator.Packages;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 上传异常出场记录请求报文
    /// </summary>
    public class UploadAnomalyOutInfoReqPack : ClientReqPackageMq
    {
        /// <summary>
        /// 请求消息Data
        /// </summary>
        public string ReqPackText { get; set; }

        /// <summary>
        /// 请求的消息ID
        /// </summary>
        public string SendMsgId { get; set; }
        /// <summary>
        /// Root object of the body and must be assigned before packing; a null value serializes to
        /// the literal text null rather than throwing.
        /// </summary>
        public CarParkOutDataReqData ReqData { get; set; }


        public override void SetBody(byte[] body)
        {
        }
        protected override byte[] PackBody()
        {
            // Packing always reads the current ReqData, so edits made between two packs show up in
            // the second.
            return PackData(ReqData);
        }
        private byte[] PackData(CarParkOutDataReqData model)
        {

            // With no attributes or settings, Json.NET writes every public property under its
            // exact C# name, so the mixed snake_case and camelCase names below are the wire names.
            string strTemp = JsonConvert.SerializeObject(model);
          
            #region 根据规范保留列表
            // Only leading '[' and trailing ']' characters are stripped; an object serializes as
            // {"biz_type":...,"request_data":{...,"data":[...]}}, which starts with '{' and ends
            // with '}', so it passes unchanged and the inner data list keeps its brackets.
            string notAddSbuJson = strTemp.TrimStart('[').TrimEnd(']');
            #endregion
            // Stored before the encoding step so the debug log and ToXml show the readable JSON
            // rather than the encoded text.
            ReqPackText = notAddSbuJson;
            Logger.GetRoot().Debug(string.Format("发送异常出场记录请求报文-加密前内容:......[{0}]", ReqPackText));

            string encodeStr = BJNetComm.encString_RC4_2(notAddSbuJson);


            // The string returned by the encoding call becomes the package body as UTF-8 bytes.
            return System.Text.Encoding.UTF8.GetBytes(encodeStr);
        }

        public class CarParkOutDataReqData
        {
            /// <summary>
            /// 业务类型
            /// </summary>
            public string biz_type { set; get; }

            /// <summary>
            /// 集团id
            /// </summary>
            public string group_id { set; get; }
            /// <summary>
            /// 停车场id
            /// </summary>
            public int park_id { set; get; }
            /// <summary>
            /// 请求时间
            /// </summary>
            public string request_time { set; get; }
            /// <summary>
            /// 初始化token-md5加密
            /// </summary>
            public string request_key { set; get; }
            public RequestData request_data { set; get; }
        }
        public class RequestData
        {
            /// <summary>
            /// 停车场编号
            /// </summary>
            public int parkId { set; get; }
            /// <summary>
            /// 数量
            /// </summary>
            public int count { set; get; }
            /// <summary>
            /// count is a separate field; nothing here sets it from data.Count, so the caller fills
            /// both.
            /// </summary>
            public List<Datas> data { set; get; }
        }
        public class Datas
        {
            /// <summary>
            /// 本地记录ID
            /// </summary>
            public int record_id { set; get; }

            /// <summary>
            /// 车牌号码
            /// </summary>
            public string licensePlateNumber { set; get; }
            /// <summary>
            /// 入场时间
            /// </summary>
            public string inTime { set; get; }
            /// <summary>
            /// 出场时间
            /// </summary>
            public string outTime { set; get; }
            /// <summary>
            /// 车辆类型
            /// </summary>
            public int chargeRuleID { set; get; }
            /// <summary>
            /// 车辆类型名称
            /// </summary>
            public string chargeRuleName { set; get; }
            /// <summary>
            /// 出口车道Id
            /// </summary>
            public int channelID { set; get; }
            /// <summary>
            /// 出口车道名称
            /// </summary>
            public string channelName { set; get; }
            /// <summary>
            /// 需缴费金额
            /// </summary>
            public int amount { set; get; }
            /// <summary>
            /// 操作员ID
            /// </summary>
            public int operatorID { set; get; }
            /// <summary>
            /// 操作员名称
            /// </summary>
            public string operator_name { set; get; }
            ///<summary>
            ///车辆类别
            ///</summary>
            public string car_type { get; set; }

            /// <summary>
            /// 只需传入对应的车场id和本地入场记录ID（plate_bs.pelririo_in_record_car_id）即可
            /// </summary>
            public int inRecordId { set; get; }
            /// <summary>
            /// 车辆规则
            /// </summary>
            public string remarks1 { set; get; }
            /// <summary>
            /// 全局唯一id
            /// </summary>
            public string guid { set; get; }

        }



        public override string GetPackageName()
        {
            return "上传异常出场记录请求报文";
        }
        /// <summary>
        /// Despite its name the method returns plain text lines rather than XML.
        /// </summary>
        public override string ToXml()
        {
            string sb = string.Empty;


            sb += string.Format("{0}: \r\n", GetPackageName());
            sb += string.Format("{0} = {1}\r\n", "请求消息Id:", this.SendMsgId);
            sb += string.Format("{0} = {1}\r\n", "请求内容:", this.ReqPackText);
            // The time printed is when ToXml runs, not the request_time carried in the body.
            sb += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);

            return sb;
        }

    }
}
