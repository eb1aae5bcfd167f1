/*
 * Builds the outgoing message that uploads parking charge records. A caller fills ReqData: the
 * envelope, then RequestData, then a list of Datas rows. PackBody serializes this to JSON, keeps
 * the plain text in ReqPackText, logs it, passes it through BJNetComm.encString_RC4_2 and returns
 * the UTF-8 bytes. Nothing in this class assigns SendMsgId, so the caller must set it for ToXml to
 * show an id. ReqPackText is filled only as a side effect of PackBody, so ToXml shows an empty
 * content value until the body has been packed.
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
    /// 报文交换-上传收费记录请求报文
    /// </summary>
    public class UploadParkPayInfoReqPack : ClientReqPackageMq
    {

        #region 字段
        /// <summary>
        /// 请求入库字符串
        /// </summary>
        private string _ReqPackText;
        /// <summary>
        /// 请求入库字符串
        /// </summary>
        public string ReqPackText
        {
            get { return _ReqPackText; }
            set { this._ReqPackText = value; }
        }

        /// <summary>
        /// 发送报文Id
        /// </summary>
        private string _SendMsgId;
        /// <summary>
        /// 发送报文Id
        /// </summary>
        public string SendMsgId
        {
            get { return _SendMsgId; }
            set { this._SendMsgId = value; }
        }
        /// <summary>
        /// 构造数据的出场信息
        /// </summary>
        private UploadParkPayInfoReqPack.CarParkOutDataReqData _ReqData;
        /// <summary>
        /// Root of the payload PackBody sends; a null value is not rejected and serializes as the
        /// JSON literal null.
        /// </summary>
        public UploadParkPayInfoReqPack.CarParkOutDataReqData ReqData
        {
            get { return _ReqData; }
            set { _ReqData = value; }
        }

        #endregion

        public override void SetBody(byte[] body)
        {

        }

        /// <summary>
        /// Packs whatever ReqData holds at the moment of the call, so every field must be set
        /// before PackBody runs.
        /// </summary>
        protected override byte[] PackBody()
        {
            return PackData(ReqData);
        }


        /// <summary>
        /// The order is serialize, record, log, then encode. ReqPackText and the debug log
        /// therefore always hold the readable JSON, while only the returned bytes carry the encoded
        /// form.
        /// </summary>
        private byte[] PackData(CarParkOutDataReqData model)
        {
            // Uses Newtonsoft.Json defaults. Null strings are written as null, int and long fields
            // are always written (0 when unset), and no key is renamed, so names such as
            // receivablAmount go out exactly as spelled.
            string sendJson = JsonConvert.SerializeObject(model);
            // TrimStart and TrimEnd remove every leading '[' and trailing ']', so array output
            // such as [{"a":1}] becomes {"a":1}. A single object serializes starting with '{' and
            // ending with '}', so its text passes through unchanged.
            sendJson = sendJson.TrimStart('[').TrimEnd(']');
            //记录
            ReqPackText = sendJson;
            // The debug entry carries the full plaintext, including the base64 image in
            // deformityImage, so its size grows with that image.
            Logger.GetRoot().Debug(string.Format("发送收费记录上传请求报文-加密前内容:......[{0}]", ReqPackText));
            // Encoding happens after the text is stored and logged; the returned bytes come from
            // this encoded string, not from ReqPackText.
            sendJson = BJNetComm.encString_RC4_2(sendJson);

            // UTF-8 turns the encoded string into the body bytes; any non-ASCII character takes
            // more than one byte, so the byte count can exceed the string length.
            return System.Text.Encoding.UTF8.GetBytes(sendJson);
        }



        /// <summary>
        /// 报文类型的名称的扩展
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "上传收费记录请求报文";
        }


        /// <summary>
        /// 内容转XML
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            // Same plain-text layout as the reply type: a title line, then "label = value" lines
            // whose labels already end in a colon. A null SendMsgId or ReqPackText prints as an
            // empty value, and the timestamp is taken when this runs, not when the request was
            // sent.
            string xmlText = string.Empty;
            xmlText += string.Format("{0}: \r\n", GetPackageName());
            xmlText += string.Format("{0} = {1}\r\n", "请求消息Id:", SendMsgId);
            xmlText += string.Format("{0} = {1}\r\n", "请求内容:", ReqPackText);
            xmlText += string.Format("{0} = {1}\r\n", "请求时间:", DateTime.Now);
            return xmlText;
        }


        /// <summary>
        /// Envelope serialized as the top-level JSON object. request_time is a string, so its
        /// format is whatever the caller writes.
        /// </summary>
        public class CarParkOutDataReqData
        {

            private string _biz_type;
            /// <summary>
            /// biz_type
            /// 1-巡更管理
            /// 2-停车信息
            /// 3-车牌监控
            /// </summary>
            public string biz_type
            {
                get { return _biz_type; }
                set { _biz_type = value; }
            }


            private string _group_id;
            public string group_id
            {
                get { return _group_id; }
                set { _group_id = value; }
            }

            /// <summary>
            /// Declared int, so park_id is sent as a JSON number, and an unset value goes out as 0
            /// rather than being omitted.
            /// </summary>
            private int _park_id;
            public int park_id
            {
                get { return _park_id; }
                set { _park_id = value; }
            }

            private string _request_time;
            public string request_time
            {
                get { return _request_time; }
                set { _request_time = value; }
            }

            /// <summary>
            /// Set independently of SendMsgId; nothing here keeps the key in the payload equal to
            /// the id that ToXml prints.
            /// </summary>
            private string _request_key;
            public string request_key
            {
                get { return _request_key; }
                set { _request_key = value; }
            }

            /// <summary>
            /// Serialized as a nested object, unlike the reply type, where request_data is a
            /// string.
            /// </summary>
            private RequestData _request_data;
            public RequestData request_data
            {
                get { return _request_data; }
                set { _request_data = value; }
            }

        }

        /// <summary>
        /// 请求Request_msg
        /// </summary>
        public class RequestData
        {
            /// <summary>
            /// 校验参数
            /// </summary>
            /// 
            private int _parkId;
            /// <summary>
            /// 校验参数
            /// </summary>
            public int parkId
            {
                // parkId here and park_id in the envelope are separate fields with no link between
                // them, so both must be filled.
                get { return _parkId; }
                set { _parkId = value; }
            }


            /// <summary>
            /// count is not computed from data, so with three rows in data it stays 0 unless the
            /// caller sets it.
            /// </summary>
            private int _count;
            public int count
            {
                get { return _count; }
                set { _count = value; }
            }


            /// <summary>
            /// A null list serializes as null and an empty list as []. The bracket trim in PackData
            /// leaves these alone because the outer text starts with '{'.
            /// </summary>
            private List<Datas> _data;
            public List<Datas> data
            {
                get { return _data; }
                set { _data = value; }
            }



        }

        /// <summary>
        /// One charge record; every property becomes a key inside each element of the data array.
        /// </summary>
        public class Datas
        {
            /// <summary>
            /// 自动收费记录ID
            /// </summary>
            private long _record_id;
            /// <summary>
            /// 自动收费记录ID
            /// </summary>
            public long record_id
            {
                // A long, so ids beyond the int range fit here, unlike park_in_record_id and
                // park_out_record_id, which are int.
                get { return _record_id; }
                set { _record_id = value; }
            }

            /// <summary>
            /// 车主姓名
            /// </summary>
            private string _userName;
            /// <summary>
            /// 车主姓名
            /// </summary>
            public string userName
            {
                get { return _userName; }
                set { _userName = value; }
            }

            /// <summary>
            /// 车牌号码
            /// </summary>
            private string _licensePlateNumber;
            /// <summary>
            /// 车牌号码
            /// </summary>
            public string licensePlateNumber
            {
                get { return _licensePlateNumber; }
                set { _licensePlateNumber = value; }
            }

            /// <summary>
            /// 入场开闸时间
            /// </summary>
            private string _inTime;
            /// <summary>
            /// 入场开闸时间
            /// </summary>
            public string inTime
            {
                get { return _inTime; }
                set { _inTime = value; }
            }

            /// <summary>
            /// 出场开闸时间
            /// </summary>
            private string _outTime;
            /// <summary>
            /// 出场开闸时间
            /// </summary>
            public string outTime
            {
                get { return _outTime; }
                set { _outTime = value; }
            }

            /// <summary>
            /// 停车时长
            /// </summary>
            private int _stopTime;
            /// <summary>
            /// 停车时长
            /// </summary>
            public int stopTime
            {
                // An int with no unit stated in this code; if unset it is sent as 0.
                get { return _stopTime; }
                set { _stopTime = value; }
            }

            /// <summary>
            /// 应收金额
            /// </summary>
            private int _receivablAmount;
            /// <summary>
            /// 应收金额
            /// </summary>
            public int receivablAmount
            {
                // Amounts are int, so fractional values cannot be carried, and an unset amount is
                // sent as 0.
                get { return _receivablAmount; }
                set { _receivablAmount = value; }
            }

            /// <summary>
            /// 优惠金额（property=property+qrmi.vo.getPropertyMoney()）
            /// </summary>
            private int _reductionAmount;
            /// <summary>
            /// 优惠金额（property=property+qrmi.vo.getPropertyMoney()）
            /// </summary>
            public int reductionAmount
            {
                get { return _reductionAmount; }
                set { _reductionAmount = value; }
            }

            /// <summary>
            /// 实收金额（收费金额+property）
            /// </summary>
            private int _paidAmount;
            /// <summary>
            /// 实收金额（收费金额+property）
            /// </summary>
            public int paidAmount
            {
                // No check relates paidAmount to receivablAmount or reductionAmount; each is sent
                // as the caller set it.
                get { return _paidAmount; }
                set { _paidAmount = value; }
            }


            /// <summary>
            /// 收费类型
            /// 1:现金2:银行卡3:支付宝4:微信5:ETC，
            /// </summary>
            private int _chargeTypeId;
            /// <summary>
            /// 收费类型
            /// 1:现金2:银行卡3:支付宝4:微信5:ETC，
            /// </summary>
            public int chargeTypeId
            {
                // Sent as a plain number; nothing restricts it to the listed codes, so any int
                // goes out, including 0 when unset.
                get { return _chargeTypeId; }
                set { _chargeTypeId = value; }
            }

            /// <summary>
            /// 上传设备来源
            /// 1:硬件2:APP3:PC
            /// </summary>
            private int _chargeSource;
            /// <summary>
            /// 上传设备来源
            /// 1:硬件2:APP3:PC
            /// </summary>
            public int chargeSource
            {
                get { return _chargeSource; }
                set { _chargeSource = value; }
            }



            /// <summary>
            /// 第三方订单唯一字段
            /// </summary>
            private string _charge_channel;
            /// <summary>
            /// 第三方订单唯一字段
            /// </summary>
            public string charge_channel
            {
                get { return _charge_channel; }
                set { _charge_channel = value; }
            }

            /// <summary>
            /// 第三方终端
            /// </summary>
            private string _charge_terminal;
            /// <summary>
            /// 第三方终端
            /// </summary>
            public string charge_terminal
            {
                get { return _charge_terminal; }
                set { _charge_terminal = value; }
            }

            /// <summary>
            /// 收费规则编号，对应客户校园车辆类型
            /// </summary>
            private int _chargeRuleID;
            /// <summary>
            /// 收费规则编号，对应客户校园车辆类型
            /// </summary>
            public int chargeRuleID
            {
                get { return _chargeRuleID; }
                set { _chargeRuleID = value; }
            }

            /// <summary>
            /// 收费规则名称
            /// </summary>
            private string _chargeRuleName;
            /// <summary>
            /// 收费规则名称
            /// </summary>
            public string chargeRuleName
            {
                get { return _chargeRuleName; }
                set { _chargeRuleName = value; }
            }

            /// <summary>
            /// 收费通道
            /// </summary>
            private int _chargeChannelID;
            /// <summary>
            /// 收费通道
            /// </summary>
            public int chargeChannelID
            {
                get { return _chargeChannelID; }
                set { _chargeChannelID = value; }
            }

            /// <summary>
            /// 收费通道名称
            /// </summary>
            private string _chargeChannelName;
            /// <summary>
            /// 收费通道名称
            /// </summary>
            public string chargeChannelName
            {
                get { return _chargeChannelName; }
                set { _chargeChannelName = value; }
            }


            /// <summary>
            /// 操作员标识
            /// </summary>
            private int _operatorID;
            /// <summary>
            /// 操作员标识
            /// </summary>
            public int operatorID
            {
                get { return _operatorID; }
                set { _operatorID = value; }
            }


            /// <summary>
            /// 操作员名称
            /// </summary>
            private string _operatorName;
            /// <summary>
            /// 操作员名称
            /// </summary>
            public string operatorName
            {
                get { return _operatorName; }
                set { _operatorName = value; }
            }

            /// <summary>
            /// 充值类型
            /// 停车费充值=1
            /// 减免=2
            /// 补缴=3
            /// </summary>
            private int _amountType;
            /// <summary>
            /// 充值类型
            /// 停车费充值=1
            /// 减免=2
            /// 补缴=3
            /// </summary>
            public int amountType
            {
                get { return _amountType; }
                set { _amountType = value; }
            }

            /// <summary>
            ///备用字段1
            /// </summary>
            private string _remarks1;
            /// <summary>
            ///备用字段1
            /// </summary>
            public string remarks1
            {
                get { return _remarks1; }
                set { _remarks1 = value; }
            }

            /// <summary>
            ///备用字段2
            /// </summary>
            private string _remarks2;
            /// <summary>
            ///备用字段2
            /// </summary>
            public string remarks2
            {
                get { return _remarks2; }
                set { _remarks2 = value; }
            }
            /// <summary>
            ///车辆类型
            /// </summary>
            private int _carType;
            /// <summary>
            ///车辆类型
            /// </summary>
            public int carType
            {
                get { return _carType; }
                set { _carType = value; }
            }
            /// <summary>
            ///车辆类型名称
            /// </summary>
            private string _carTypeName;
            /// <summary>
            ///车辆类型名称
            /// </summary>
            public string carTypeName
            {
                get { return _carTypeName; }
                set { _carTypeName = value; }
            }

            /// <summary>
            ///优惠类型
            /// 1，停车时长优惠
            /// 2，折扣优惠
            /// 3，减免
            /// </summary>
            private int _reductionType;
            /// <summary>
            ///优惠类型
            /// 1，停车时长优惠
            /// 2，折扣优惠
            /// 3，减免
            /// </summary>
            public int reductionType
            {
                get { return _reductionType; }
                set { _reductionType = value; }
            }
            /// <summary>
            ///优惠类型名称
            /// </summary>
            private string _reductionTypeName;
            /// <summary>
            ///优惠类型名称
            /// </summary>
            public string reductionTypeName
            {
                get { return _reductionTypeName; }
                set { _reductionTypeName = value; }
            }
            /// <summary>
            ///充值时间
            /// </summary>
            private string _chargeDt;
            /// <summary>
            ///充值时间
            /// </summary>
            public string chargeDt
            {
                get { return _chargeDt; }
                set { _chargeDt = value; }
            }

            /// <summary>
            ///车牌图片base64
            /// </summary>
            private string _deformityImage;
            /// <summary>
            ///车牌图片base64
            /// </summary>
            public string deformityImage
            {
                // The base64 string is sent inline in the JSON, so its full length is added to the
                // packed body and to the debug log line.
                get { return _deformityImage; }
                set { _deformityImage = value; }
            }

            private string _version;
            public string version
            {
                get { return _version; }
                set { _version = value; }
            }

            private string _extend;
            public string extend
            {
                get { return _extend; }
                set { _extend = value; }
            }

            /// <summary>
            ///这笔交易的唯一标识
            /// </summary>
            private string _guid;
            /// <summary>
            ///这笔交易的唯一标识
            /// </summary>
            public string guid
            {
                // Carried as given; nothing here generates or checks it, so a duplicate value is
                // sent unchanged.
                get { return _guid; }
                set { _guid = value; }
            }


            /// <summary>
            /// An int, whereas record_id is long, so values above 2147483647 cannot be held here.
            /// </summary>
            private int _park_in_record_id;
            public int park_in_record_id
            {
                get { return _park_in_record_id; }
                set { _park_in_record_id = value; }
            }

            private int _park_out_record_id;
            public int park_out_record_id
            {
                get { return _park_out_record_id; }
                set { _park_out_record_id = value; }
            }



        }
    }
}
