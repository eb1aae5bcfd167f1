/*
 * Builds the outgoing body of an upload message for vehicle entry records. The caller sets
 * ReqData, which holds the parameters, a nested RequestData and a list of Datas records. PackBody
 * then serializes ReqData with Newtonsoft.Json, keeps that plain text in ReqPackText and logs it.
 * It passes the text through BJNetComm.encString_RC4_2 and returns the result as UTF-8 bytes.
 * ToXml reads ReqPackText and SendMsgId, so it shows request content only after PackBody has run.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    public class UploadCarParkInDataReqPack : ClientReqPackageMq
    {
        /// <summary>
        /// Newtonsoft.Json writes each property under its own name, with no attributes renaming
        /// them. These snake_case names are therefore the wire keys, and renaming a property
        /// changes the message.
        /// </summary>
        public class ParkInDataReqData
        {
            /// <summary>
            /// 业务类型 imageUpload
            /// </summary>
            public string biz_type { get; set; }
            /// <summary>
            /// 对接产品后台分配的唯一标识
            /// </summary>
            public string group_id { get; set; }
            /// <summary>
            /// 停车场编号
            /// </summary>
            public int park_id { get; set; }
            /// <summary>
            /// 当次请求时间，格式为 yyyyMMddHHmmssSSS
            /// </summary>
            public string request_time { get; set; }
            /// <summary>
            /// MD5 加 密 算 法 （ 对 biz_type+group_id+park_id+request_time+request_key 进 行
            /// </summary>
            public string request_key { get; set; }
            public RequestData request_data { get; set; }
        }

        public class RequestData
        {
            /// <summary>
            /// 停车场总车位数
            /// </summary>
            public int totalParkingNumer { get; set; }
            /// <summary>
            /// 剩余车位数
            /// </summary>
            public int remainParkingNumber { get; set; }
            /// <summary>
            /// 停车场编号
            /// </summary>
            public int parkId { get; set; }
            /// <summary>
            /// count is separate from data, and nothing here keeps it equal to data.Count. The
            /// caller sets both, for example count = 2 with a two-item list.
            /// </summary>
            public int count { get; set; }
            public List<Datas> data { get; set; }
        }

        /// <summary>
        /// One entry record per list item. The JSON keys come only from the property names, since
        /// no attribute renames them.
        /// </summary>
        public class Datas
        {
            // 记录唯一标识
            public int record_id { get; set; }
            // 入场时间3
            public string inTime { get; set; }
            // 车牌号4
            public string licensePlateNumber { get; set; }
            // 图片路径5
            public string imgName { get; set; }
            // 车位标识符6
            public string parkingNo { get; set; }
            // 入场通道标识7
            public string channelId { get; set; }
            // 入场通道名称8
            public string channelName { get; set; }
            // 备注9
            public string remarks1 { get; set; }
            // 入场方式11
            public int inType { get; set; }
            // 预约类型12
            public string reservation { get; set; }
            // 车辆类型13
            public int carType { get; set; }
            // 车辆类型名称14
            public string carTypeName { get; set; }
            // 收费规则15
            public string parking_charge_rule_id { get; set; }
            // 记录唯一标识id16
            public string guid { get; set; }
            // 可信度17
            public string reliability { get; set; }
            // 车主姓名18
            public string userName { get; set; }
            // 图像特征值19
            public string eigenvalue { get; set; }
            // 车辆颜色20
            public string vehicleColor { get; set; }
            // 车牌颜色21
            public string plateColor { get; set; }
            // 车辆品牌22
            public string carBrand { get; set; }
            // 车辆型号23
            public string vehicleType { get; set; }
            // 开闸方式24
            public string open_type { get; set; }
        }

        /// <summary>
        /// 请求参数
        /// </summary>
        public ParkInDataReqData ReqData { get; set; }

        /// <summary>
        /// Holds the JSON from the last PackBody call, before encryption. It stays null until then.
        /// </summary>
        public string ReqPackText { get; set; }

        /// <summary>
        /// Only ToXml reads this, and nothing in this class sets it.
        /// </summary>
        public string SendMsgId { get; set; }

        public override void SetBody(byte[] body) { }

        protected override byte[] PackBody()
        {
            return PackData(ReqData);
        }

        private byte[] PackData(ParkInDataReqData model)
        {
            // A null model serializes as the text null rather than throwing.
            var json_s = JsonConvert.SerializeObject(model);

            // Strips every leading '[' and every trailing ']' character, so a top-level array
            // would go out as its bare comma-separated elements.
            var json = json_s.TrimStart('[').TrimEnd(']');
            ReqPackText = json;
            Logger.GetRoot().Debug(string.Format("发送进场记录上传请求报文-加密前内容:......[{0}]", ReqPackText));


            // Only the encrypted text is turned into bytes. The log line and ReqPackText keep the
            // readable form.
            json = BJNetComm.encString_RC4_2(json);

            return Encoding.UTF8.GetBytes(json);
        }

        public override string GetPackageName()
        {
            return "进场记录上传请求报文";
        }

        /// <summary>
        /// Despite the name, this builds labelled plain-text lines, not XML. The time shown is when
        /// this method is called, not when the message was sent.
        /// </summary>
        public override string ToXml()
        {
            string xmlstr = string.Empty;
            xmlstr += string.Format("{0}: \r\n", GetPackageName());
            xmlstr += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);

            xmlstr += string.Format("{0} = {1}\r\n", "请求内容:", ReqPackText);
            xmlstr += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return xmlstr;
        }
    }
}
