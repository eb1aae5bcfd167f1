/*
 * Builds the outgoing message for uploading long-term vehicle users. A caller fills ReqData, and
 * when the communicator base class asks for the body through PackBody, the data goes through
 * Newtonsoft to JSON. That JSON loses its outer square brackets, is kept in ReqPackText and
 * logged, then is encrypted with BJNetComm.encString_RC4_2 and returned as UTF-8 bytes. ToXml
 * reports that saved text together with SendMsgId, so it only shows content after packing has run.
 * The nested classes give the JSON shape: the envelope, request_data and the per-vehicle records.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 长期用户上传接口
    /// </summary>
    public class UploadLongUserInfoReqPack : tordenia.os.Communicator.Packages.ClientReqPackageMq
    {
        /// <summary>
        /// 每个包的请求文本（加密前）
        /// </summary>
        public string ReqPackText { get; set; }

        /// <summary>
        /// 每个包的SendMsgId
        /// </summary>
        public string SendMsgId { get; set; }

        /// <summary>
        /// Has no default value and must be set before packing; otherwise the serializer writes the
        /// text null for the whole body.
        /// </summary>
        public LongUserInfoReqData ReqData { get; set; }
        public override void SetBody(byte[] body)
        {

        }
        /// <summary>
        /// Called by the base package when it builds the message; every call re-serializes ReqData
        /// and overwrites ReqPackText.
        /// </summary>
        protected override byte[] PackBody()
        {
            return PackData(ReqData);
        }

        private byte[] PackData(LongUserInfoReqData model)
        {
            // With default settings, properties serialize under their declared names, so the
            // snake_case names below are the wire field names.
            var tmp = JsonConvert.SerializeObject(model);
            // Removes every leading '[' and trailing ']'. An object's JSON starts with '{' and
            // passes unchanged, while a one-element array such as [{...}] would become {...}.
            string enstr = tmp.TrimStart('[').TrimEnd(']');
           
            // Saved before encryption, so the debug log and ToXml show readable text.
            ReqPackText = enstr;

            Logger.GetRoot().Debug(string.Format("发送长期用户上传请求报文-加密前内容:......[{0}]", ReqPackText));

            // The encrypted text is turned into UTF-8 bytes, which become the package body.
            var str = BJNetComm.encString_RC4_2(enstr);
            return Encoding.UTF8.GetBytes(str);
        }
        public override string GetPackageName()
        {
            return "上传长期用户请求报文";
        }
        /// <summary>
        /// Produces plain labelled lines, not XML. The time shown is when this method runs, not
        /// when the package was sent, and ReqPackText is null until PackBody has run.
        /// </summary>
        public override string ToXml()
        {
            string stext = string.Empty;


            stext += string.Format("{0}: \r\n", GetPackageName());
            stext += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            stext += string.Format("{0} = {1}\r\n", "请求内容:", ReqPackText);
            stext += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return stext;
        }







        /// <summary>
        /// Outer envelope: the group and car park identifiers, request_time as yyyyMMddHHmmss text,
        /// a key, and the nested request_data payload.
        /// </summary>
        public class LongUserInfoReqData
        {
            public string biz_type { get; set; }
            /// <summary>
            /// 编组内部 ID
            /// </summary>
            public string group_id { get; set; }
            /// <summary>
            /// 车场内部 ID
            /// </summary>
            public int park_id { get; set; }
            /// <summary>
            /// 请求时间 格式:yyyyMMddHHmmss, 例如: 20180901120000
            /// </summary>
            public string request_time { get; set; }
            /// <summary>
            /// 密钥
            /// </summary>
            public string request_key { get; set; }
            /// <summary>
            /// Null unless assigned; nothing in this class creates it.
            /// </summary>
            public RequestData request_data { get; set; }
        }

        /// <summary>
        /// Payload for one upload. count is meant to match the size of data and must not be 0, but
        /// nothing here computes or enforces it.
        /// </summary>
        public class RequestData
        {
            /// <summary>
            /// 车场唯一标识
            /// </summary>
            public int parkId { get; set; }
            /// <summary>
            /// 长期车记录数,不能是 0 或空
            /// </summary>
            public int count { get; set; }
            /// <summary>
            /// 长期车数据
            /// </summary>
            public List<Datas> data { get; set; }

            /// <summary>
            /// 指令编码
            /// 900:远程修改数据
            /// </summary>
            public string command_no { get; set; }

            /// <summary>
            /// 发送方日期
            /// </summary>
            public string event_time { get; set; }

            /// <summary>
            /// 发送方流水号
            /// </summary>
            public string serial_number { get; set; }
        }

        /// <summary>
        /// One long-term vehicle record. Per the field notes, at least one of card_code and
        /// plate_no must be filled, though the class does not check this. Every value except
        /// record_id is text, so the caller formats dates and amounts.
        /// </summary>
        public class Datas
        {
            /// <summary>
            ///记录id 长期车的id
            /// </summary>
            public int record_id { get; set; }

            /// <summary>
            /// 长期车客户名称
            /// </summary>
            public string user_name { get; set; }

            /// <summary>
            /// 卡号 与车牌号至少需要一个不能为空
            /// </summary>
            public string card_code { get; set; }

            /// <summary>
            /// 车牌号 与卡号至少需要一个不能为空
            /// </summary>
            public string plate_no { get; set; }
            /// <summary>
            /// 关联固定车位号
            /// </summary>
            public string parking_space_number { get; set; }

            /// <summary>
            /// 关联长期车收费规则
            /// </summary>
            public string charge_rule_id { get; set; }

            /// <summary>
            /// 长期车类型
            /// </summary>
            public string user_propertiy { get; set; }
            /// <summary>
            /// 品牌
            /// </summary>
            public string car_label { get; set; }
            /// <summary>
            /// 颜色
            /// </summary>
            public string car_color { get; set; }
            /// <summary>
            /// 车型
            /// </summary>
            public string car_style_id { get; set; }
            /// <summary>
            ///联系方式
            /// </summary>
            public string user_tel { get; set; }
            /// <summary>
            /// 住址
            /// </summary>
            public string user_address { get; set; }
            /// <summary>
            /// 身份证号
            /// </summary>
            public string user_no { get; set; }
            /// <summary>
            /// 生效时间
            /// </summary>
            public string start_time { get; set; }
            /// <summary>
            /// 失效时间
            /// </summary>
            public string end_time { get; set; }

            /// <summary>
            /// 余额
            /// </summary>
            public string balance { get; set; }
            /// <summary>
            ///备注
            /// </summary>
            public string remarks1 { get; set; }
            /// <summary>
            /// 备注
            /// </summary>
            public string remarks2 { get; set; }
            /// <summary>
            /// 事件时间
            /// </summary>
            public string event_time { get; set; }
            /// <summary>
            /// 操作类型
            /// </summary>
            public string act { get; set; }

            /// <summary>
            /// 长期用户类型
            /// </summary>
            public string charge_user_type { get; set; }

            /// <summary>
            /// 数据来源
            /// </summary>
            public string data_source { get; set; }

            /// <summary>
            /// 对接方 Id 原始数据
            /// </summary>
            public string source_id { get; set; }

            /// <summary>
            /// 用户补充信息
            /// </summary>
            public string user_information { get; set; }

            /// <summary>
            /// 操作员名称
            /// </summary>
            public string operater_name { get; set; }

            /// <summary>
            /// 判断是否废弃，0表示正常，1表示废弃
            /// </summary>
            public string is_deactivated { get; set; }
            /// <summary>
            /// 三码合一关联产品信息的外键
            /// </summary>
            public string product_id { get; set; }
        }
    }
}
