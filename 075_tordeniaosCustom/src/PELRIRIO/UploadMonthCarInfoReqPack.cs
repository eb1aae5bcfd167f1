/*
 * Builds the outgoing long-term vehicle upload message. ReqData holds a MonthCarInfoReqData
 * envelope whose request_data carries a park id, a count and a list of per-vehicle Datas records.
 * When the base class asks for the body, PackBody serializes ReqData to JSON, keeps the plain text
 * in ReqPackText for logging, encrypts it with BJNetComm.encString_RC4_2 and returns the UTF-8
 * bytes. ReqData must be set before packing, and SetBody is empty because this package is only
 * sent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 长期车上传请求报文
    /// </summary>
    public class UploadMonthCarInfoReqPack : tordenia.os.Communicator.Packages.ClientReqPackageMq
    {
        #region 发送数据（回车会）
        /// <summary>
        /// Serialized by Newtonsoft.Json with no naming attributes, so each property name, in its
        /// mixed snake and camel case, appears unchanged as the JSON key.
        /// </summary>
        public class MonthCarInfoReqData
        {
            /// <summary>
            /// 业务类型
            /// </summary>
            public string biz_type { get; set; }

            /// <summary>
            /// 项目ID
            /// </summary>
            public string group_id { get; set; }

            /// <summary>
            /// 停车场Code
            /// </summary>
            public int park_id { get; set; }

            /// <summary>
            /// 请求时间
            /// </summary>
            public string request_time { get; set; }

            /// <summary>
            /// 请求唯一标识
            /// </summary>
            public string request_key { get; set; }

            /// <summary>
            /// 业务请求数据
            /// </summary>
            public RequestData request_data { get; set; }
        }

        public class RequestData
        {
            public int parkId { get; set; }

            /// <summary>
            /// count is not derived from data; the caller fills it, so it is sent as given even if
            /// the list length differs.
            /// </summary>
            public int count { get; set; }

            /// <summary>
            /// A null list serializes as JSON null and an empty one as [], since the default
            /// Newtonsoft settings keep null members.
            /// </summary>
            public List<Datas> data { get; set; }
        }

        /// <summary>
        /// One vehicle record; payment_amount is an int in cents, so a payment of 12.50 is sent as
        /// 1250, while dates, balance and codes go out as strings exactly as the caller formats
        /// them.
        /// </summary>
        public class Datas
        {
            /// <summary>
            /// 业务ID
            /// </summary>
            public int record_id { get; set; }

            /// <summary>
            /// 车主姓名
            /// </summary>
            public string userName { get; set; }
            /// <summary>
            /// 分配卡号
            /// </summary>
            public string card_code { get; set; }

            /// <summary>
            /// 车牌号
            /// </summary>
            public string licensePlateNumber { get; set; }

            /// <summary>
            /// 停车位编号
            /// </summary>
            public string parkingSpaceNumber { get; set; }

            /// <summary>
            /// 收费规则ID
            /// </summary>
            public string chargeRuleID { get; set; }

            /// <summary>
            /// 用户权益类型
            /// </summary>
            public string userPropertiy { get; set; }

            /// <summary>
            /// 车辆标签
            /// </summary>
            public string carLabel { get; set; }

            /// <summary>
            /// 车辆颜色
            /// </summary>
            public string carColor { get; set; }

            /// <summary>
            /// 车辆类型
            /// </summary>
            public string carStyleId { get; set; }

            /// <summary>
            /// 手机号
            /// </summary>
            public string userTel { get; set; }

            /// <summary>
            /// 住址
            /// </summary>
            public string userAddress { get; set; }

            /// <summary>
            /// 身份证号
            /// </summary>
            public string userNo { get; set; }

            /// <summary>
            /// 有效期开始时间
            /// </summary>
            public string startTime { get; set; }

            /// <summary>
            /// 有效期结束时间
            /// </summary>
            public string endTime { get; set; }

            /// <summary>
            /// 账户余额
            /// </summary>
            public string balance { get; set; }
            /// <summary>
            /// 事件时间
            /// </summary>
            public string eventTime { get; set; }
            /// <summary>
            /// 备注1
            /// </summary>
            public string note { get; set; }
            /// <summary>
            /// 备注2
            /// </summary>
            public string note1 { get; set; }
            /// <summary>
            /// 请求类型：0-添加权限,1-续期权限,2-暂停权限,3-更新权限（新增resetPeriod
            /// </summary>
            public string act { get; set; }

            /// <summary>
            /// 用户类型：40月租 41-随租
            /// </summary>
            public string charge_user_type { get; set; }
            /// <summary>
            /// 充值时间
            /// </summary>
            public string event_time { get; set; }

            /// <summary>
            /// 数据来源：PMS
            /// </summary>
            public string data_source { get; set; }
            /// <summary>
            /// 发起方数据记录ID：PMS（充值发起方）
            /// </summary>
            public string source_id { get; set; }

            /// <summary>
            /// 充值金额：单位：分
            /// </summary>
            public int payment_amount { get; set; }
            /// <summary>
            /// 权益类型
            /// </summary>
            public string property_right_type { get; set; }
        }
        #endregion

        /// <summary>
        /// 长期车上传报文内容
        /// </summary>
        public string ReqPackText { get; set; }

        /// <summary>
        /// 发送消息Id
        /// </summary>
        public string SendMsgId { get; set; }

        /// <summary>
        /// 长期车上传数据源
        /// </summary>
        public MonthCarInfoReqData ReqData { get; set; }

        public override void SetBody(byte[] body)
        {
        }

        protected override byte[] PackBody()
        {
            // PackBody is the base-class hook for the body; a null ReqData serializes to the text
            // null, which is still encrypted and returned.
            return PackData(this.ReqData);
        }

        private byte[] PackData(MonthCarInfoReqData model)
        {
            string jsonStr = JsonConvert.SerializeObject(model);

            string tmp;
            // The bracket trim only changes text wrapped in [ ]; serializing an object gives
            // {...}, so normally nothing is removed, and the same string is both logged and
            // encrypted.
            this.ReqPackText = tmp = jsonStr.TrimStart('[').TrimEnd(']');

            Util.Logger.GetRoot().Debug(string.Format("发送长期车上传请求报文-加密前内容:......[{0}]", this.ReqPackText));

            // Encryption runs on the trimmed JSON string, and the bytes returned are the UTF-8
            // form of the encrypted string, not of the JSON.
            string enctmp = BJNetComm.encString_RC4_2(tmp);
            return Encoding.UTF8.GetBytes(enctmp);
        }

        public override string GetPackageName()
        {
            return "长期车上传请求报文";
        }

        public override string ToXml()
        {
            string strXml = string.Empty;

            strXml += string.Format("{0}: \r\n", GetPackageName());
            // SendMsgId is set by the caller and ReqPackText only once PackBody runs, so ToXml
            // before packing shows empty content; the time is when ToXml is called.
            strXml += string.Format("{0} = {1}\r\n", "请求消息Id:", this.SendMsgId);
            strXml += string.Format("{0} = {1}\r\n", "请求内容:", this.ReqPackText);
            strXml += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);

            return strXml;
        }
    }
}
