/*
 * Builds the outgoing message for uploading gate-open records. OpenRecord.GetMessage turns
 * abnormal-data rows from the park module into OpenRecordModel entries, and From fills each entry
 * with fixed values and park settings from Util.Config. PackBody then serializes ReqData to JSON,
 * strips the outer square brackets, stores and logs the text, encrypts it with
 * BJNetComm.encString_RC4_2 and returns UTF-8 bytes. The constructors chain, so ReqData, its
 * request_data and the message list all exist from the start.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.PELRIRIO
{
    /// <summary>
    /// 上传开闸记录上传接口
    /// </summary>
    public class UploadOpenRecordReqPack : tordenia.os.Communicator.Packages.ClientReqPackageMq
    {
        /// <summary>
        /// 每个包的请求文本（加密前）
        /// </summary>
        public string ReqPackText { get; set; }
        /// <summary>
        /// 每个包的SendMsgId
        /// </summary>
        public string SendMsgId { get; set; }

        public OpenRecordReqData ReqData { get; set; }

        public UploadOpenRecordReqPack()
        {
            ReqData = new OpenRecordReqData();
        }
        public override void SetBody(byte[] body)
        {

        }
        /// <summary>
        /// Each call re-serializes the current ReqData and replaces ReqPackText.
        /// </summary>
        protected override byte[] PackBody()
        {
            return PackData(ReqData);
        }

        private byte[] PackData(OpenRecordReqData model)
        {
            var tmp = JsonConvert.SerializeObject(model);

            // Strips any leading '[' and trailing ']'; an object's JSON starts with '{', so it is
            // left as is.
            string enstr = tmp.TrimStart('[').TrimEnd(']');
            ReqPackText = enstr;

            Logger.GetRoot().Debug(string.Format("发送开闸记录上传请求报文-加密前内容:......[{0}]", ReqPackText));
            // Encryption replaces enstr, but ReqPackText still holds the readable copy for the log
            // and for ToXml.
            enstr = BJNetComm.encString_RC4_2(enstr);
            return Encoding.UTF8.GetBytes(enstr);
        }
        public override string GetPackageName()
        {
            return "开闸记录上传请求报文";
        }
        /// <summary>
        /// Plain labelled text rather than XML. The time is the moment of formatting, and
        /// ReqPackText is null before PackBody runs.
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
    }

    /// <summary>
    /// Envelope for the open-record upload; the constructor supplies request_data, so callers can
    /// fill it without a null check.
    /// </summary>
    public class OpenRecordReqData : BaseReqDataModel
    {

        public OpenRecordReqData()
        {
            request_data = new OpenRecord();

        }
        public OpenRecord request_data { get; set; }
    }

    public class OpenRecord
    {
        /// <summary>
        /// 岗亭编码
        /// </summary>
        public string carParkId { get; set; }
        /// <summary>
        /// 消息类型 111-进场 222-离场 333-设备状态 444-授权 555-图片 666 -车道实时 777-收费员授权 888-in_park变更为已离场0 999-请求订阅121-断开链接
        /// </summary>
        public string msgtype { get; set; }
        /// <summary>
        /// 消息队列topic名
        /// </summary>
        public string topic { get; set; }

        /// <summary>
        /// A public field rather than a property; Newtonsoft serializes public fields by default,
        /// so the list is written as message in the JSON.
        /// </summary>
        public List<OpenRecordModel> message;

        public OpenRecord()
        {
            message = new List<OpenRecordModel>();
        }



        /// <summary>
        /// Rebuilds message from the given rows. The list is cleared first, so a second call does
        /// not duplicate entries, and a null or empty input leaves it empty. For example, three
        /// rows give three entries in the same order.
        /// </summary>
        public void GetMessage(List<Park.AbnormalData.AbnormalDataModel> list)
        {
            message.Clear();
            if (list != null && list.Count > 0)
            {
                foreach (Park.AbnormalData.AbnormalDataModel item in list)
                {
                    var obj = new OpenRecordModel();
                    obj.From(item);
                    message.Add(obj);
                }
             
            }
        }


    }

    public class OpenRecordModel
    {

        /// <summary>
        /// 车场ID 车场唯一标识
        /// </summary>
        public string car_park_id { get; set; }
        /// <summary>
        /// 车场名称
        /// </summary>
        public string car_park_name { get; set; }
        /// <summary>
        /// 设备ID
        /// </summary>
        public string device_id { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string device_name { get; set; }
        /// <summary>
        /// 开门方式
        /// </summary>
        public string open_type { get; set; }
        /// <summary>
        /// 开门方式中文
        /// </summary>
        public string open_type_name { get; set; }
        /// <summary>
        ///  开门时间 （取发送方日期）
        /// </summary>
        public string event_time { get; set; }
        /// <summary>
        /// 收费员ID
        /// </summary>
        public string cashier_id { get; set; }
        /// <summary>
        /// 收费员名字
        /// </summary>
        public string cashier_name { get; set; }
        /// <summary>
        /// 开门图片
        /// Base64码
        /// </summary>
        public string gate_image { get; set; }
        /// <summary>
        /// 车牌号
        /// </summary>
        public string plate_no { get; set; }
        /// <summary>
        /// 开门原因文字
        /// </summary>
        public string gate_reason_words { get; set; }
        /// <summary>
        /// 开门原因语音
        /// Base64码
        /// </summary>
        public string gate_reason_voice { get; set; }
        /// <summary>
        /// 车道ID(u_car_lanes的id)
        /// </summary>
        public string lane_id { get; set; }
        /// <summary>
        /// 车道名称
        /// </summary>
        public string lane_name { get; set; }
        /// <summary>
        /// 记录类型
        /// </summary>
        public string data_type { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string remarks { get; set; }
        /// <summary>
        /// 原始数据
         ///对接方原始数据透传
        /// </summary>
        public string source_id { get; set; }
        /// <summary>
        /// 记录ID
        ///对接方的记录id，即自动ID。
        /// </summary>
        public string record_id { get; set; }
        /// <summary>
        /// 数据来源
        ///1：手控盒开闸、2:road系统开闸、3：引导explorer开闸、
        ///4：收费出口机开闸、5：过杆开闸、6：换卡开闸、7：离线开闸
        ///发送方源数据转换之后的 数据
        /// </summary>
        public string data_source { get; set; }


        /// <summary>
        /// Copies one abnormal-data row into the upload shape. Park ID and name are read from
        /// configuration on every call, and the open type is always 6 with its fixed label.
        /// </summary>
        public void From(Park.AbnormalData.AbnormalDataModel model)
        {
            car_park_id = Util.Config.Get("system.parkID");
            car_park_name = Util.Config.Get("system.parkName");
            device_id = model.DeviceId;
            device_name = model.DeviceName;
            open_type = "6";
            open_type_name = "手控盒开";
            // Uses a 24-hour clock, so 2:05:09 pm is written as 14:05:09.
            event_time = model.OccurDateTime.ToString("yyyy-MM-dd HH:mm:ss");
            cashier_id = Convert.ToString( model.OperID);
            cashier_name = model.OperName;
            gate_image = model.Photo;
            // plate_no is filled with the timestamp that DateUtil.GetTimestamp returns for the
            // occurrence time, written as text.
            plate_no = Util.DateUtil.GetTimestamp(model.OccurDateTime).ToString();
            gate_reason_words = "";
            gate_reason_voice = "";
            // The lane fields reuse the device ID and name, so lane_id always equals device_id.
            lane_id = model.DeviceId;
            lane_name = model.DeviceName;
            remarks = model.Remark;
            // source_id and record_id both carry AutoId, so the two always match.
            source_id = Convert.ToString(model.AutoId);
            record_id = Convert.ToString(model.AutoId);
            // Every record gets the fixed source 1 and the type openway.
            data_source="1";
            data_type = "openway";
        }
    }
}
