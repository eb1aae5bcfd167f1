/*
 * Builds the outgoing request for uploading plate-correction records. The caller fills ReqData
 * with the envelope and a request_data block whose entries pair the old and corrected plate with a
 * nested crdtmIn entry record. Packing serializes the model with Json.NET, stores the JSON in
 * ReqPackText and logs it. It then passes the text through BJNetComm.encString_RC4_2 and UTF-8
 * encodes the result, the same steps as the anomalous exit request but with a different model.
 * ToXml reads ReqPackText, so its summary only carries the body after packing has happened.
 */
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 上传修改车牌记录请求报文
    /// </summary>
    public class UploadCarUpdatePlateNoReqPack : ClientReqPackageMq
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
        /// Must be set before packing; a null value is serialized as the text null and sent as
        /// such.
        /// </summary>
        public CarUpdatePlateNoReqData ReqData { get; set; }


        public override void SetBody(byte[] body)
        {
        }
        protected override byte[] PackBody()
        {
            // Each call re-serializes ReqData and overwrites ReqPackText with the new JSON.
            return PackData(ReqData);
        }
        private byte[] PackData(CarUpdatePlateNoReqData model)
        {

            // Property names go out exactly as declared, so renaming a C# property changes the
            // field name the receiver sees.
            string strTemp = JsonConvert.SerializeObject(model);

            #region 根据规范保留列表
            // Because a serialized object begins with '{' and ends with '}', this trim changes
            // nothing for a populated model; only brackets at the very ends would be removed,
            // never those of the inner data list.
            string notAddSbuJson = strTemp.TrimStart('[').TrimEnd(']');
            #endregion
            // Kept as plain JSON before encoding so the log line and ToXml stay readable.
            ReqPackText = notAddSbuJson;
            Logger.GetRoot().Debug(string.Format("发送车牌纠正记录请求报文-加密前内容:......[{0}]", ReqPackText));

            string encodeStr = BJNetComm.encString_RC4_2(notAddSbuJson);


            // UTF-8 bytes of the encoded string form the package body.
            return System.Text.Encoding.UTF8.GetBytes(encodeStr);
        }

        public class CarUpdatePlateNoReqData
        {
            /// <summary>
            /// 车牌纠正记录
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
            /// Nothing here derives count from this list, so the caller sets both separately.
            /// </summary>
            public List<Datas> data { set; get; }
        }
        public class Datas
        {
            /// <summary>
            /// 本地纠正记录ID
            /// </summary>
            public int record_id { set; get; }
            /// <summary>
            /// 原车牌号码
            /// </summary>
            public string oldLicensePlateNumber { set; get; }
            /// <summary>
            /// 纠正车牌  
            /// </summary>
            public string licensePlateNumber { get; set; }
            /// <summary>
            /// 全局唯一id
            /// </summary>
            public string guid { set; get; }
            /// <summary>
            /// The entry record is written as its own nested JSON object under crdtmIn; if left
            /// null it appears as null.
            /// </summary>
            public CrdtmInModel crdtmIn { set; get; }
        }
        public class CrdtmInModel
        {
            /// <summary>
            /// 车辆驶入时间
            /// </summary>
            public string inTime { set; get; }
            /// <summary>
            ///  车牌号码
            /// </summary>
            public string licensePlateNumber { set; get; }
            /// <summary>
            /// 图片文件名(全路径)
            /// </summary>
            public string imgName { set; get; }
            /// <summary>
            /// 停车场编码
            /// </summary>
            public string parkingNo { set; get; }
            /// <summary>
            /// 车道Id
            /// </summary>
            public int channelId { set; get; }
            /// <summary>
            /// 车道名称
            /// </summary>
            public string channelName { set; get; }
            /// <summary>
            /// 入场类型
            /// </summary>
            public int inType { set; get; }
            /// <summary>
            /// 是否为预约车
            /// </summary>
            public int reservation { set; get; }
            /// <summary>
            /// 车辆类型
            /// </summary>
            public int carType { set; get; }
            /// <summary>
            /// 车辆类型名
            /// </summary>
            public string carTypeName { set; get; }
            /// <summary>
            /// 停车费计费规则ID
            /// </summary>
            public string parking_charge_rule_id { set; get; }
            /// <summary>
            /// 全局唯一id
            /// </summary>
            public string guid { set; get; }
            /// <summary>
            /// 车牌可靠度
            /// </summary>
            public string reliability { set; get; }
            /// <summary>
            /// These undocumented strings serialize like the rest; unset ones appear as JSON null
            /// under default Json.NET settings.
            /// </summary>
            public string userName { set; get; }
            public string eigenvalue { set; get; }
            public string vehicleColor { set; get; }
            public string plateColor { set; get; }
            public string carBrand { set; get; }
            public string vehicleType { set; get; }

        }

        public override string GetPackageName()
        {
            return "车牌纠正记录请求报文";
        }
        /// <summary>
        /// Returns plain text lines, not XML: the package name, message id, the packed JSON and the
        /// current time.
        /// </summary>
        public override string ToXml()
        {
            string sb = string.Empty;


            sb += string.Format("{0}: \r\n", GetPackageName());
            sb += string.Format("{0} = {1}\r\n", "请求消息Id:", this.SendMsgId);
            sb += string.Format("{0} = {1}\r\n", "请求内容:", this.ReqPackText);
            // DateTime.Now is read at call time, so it can differ from the request_time inside the
            // body.
            sb += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);

            return sb;
        }

    }
}
