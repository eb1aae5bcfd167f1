/*
 * Defines the pay-notify message for parking deductions as data contracts.
 * UmsParkingPayNotifyRequest extends UmsParkingPostRequest2 with a single "data" member holding
 * UmsParkingPayNotifyRequestData, which carries the sync id, order id, UnionPay order id, amount,
 * status and two nested extension objects. Only OutTradeNo has a wire name that differs from its
 * property name.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 代扣支付成功后，先通知银联，银联再通知用户，用户 再通知商户请求体
    /// </summary>

    [Serializable]
    [DataContract]
    public class UmsParkingPayNotifyRequest : UmsParkingPostRequest2
    {
        /// <summary>
        /// Data starts null; a notify built with the parameterless constructor has no payload until
        /// Data is assigned.
        /// </summary>
        private UmsParkingPayNotifyRequestData _data = null;
        [DataMember(Name = "data")]
        public UmsParkingPayNotifyRequestData Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public UmsParkingPayNotifyRequest()
        { }
    }

    [Serializable]
    [DataContract]
    public class UmsParkingPayNotifyRequestData
    {

        private string _syncId = null;
        /// <summary>
        ///  调用 扫码枪 或 移动 POS 生成的流水号(关联 车辆流水 号)
        /// </summary>
        [DataMember(Name = "syncId")]
        public string SyncId
        {
            get { return _syncId; }
            set { _syncId = value; }
        }

        /// <summary>
        /// The wire key is orderId, not outTradeNo, so the incoming message must use orderId for
        /// this value to bind.
        /// </summary>
        private string _outTradeNo = null;

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo
        {
            get { return _outTradeNo; }
            set { _outTradeNo = value; }
        }

        private string _upOrderId = null;

        /// <summary>
        /// 银联交易流水号
        /// </summary>
        [DataMember(Name = "upOrderId")]
        public string UpOrderId
        {
            get { return _upOrderId; }
            set { _upOrderId = value; }
        }

        /// <summary>
        /// Amount and status default to 0, which is also what is left when the key is missing; 0 is
        /// not among the status codes listed below.
        /// </summary>
        private int _payAmount = 0;

        /// <summary>
        /// 收费金额
        /// </summary>
        [DataMember(Name = "payAmount")]
        public int PayAmount
        {
            get { return _payAmount; }
            set { _payAmount = value; }
        }

        private int _payStatus = 0;

        /// <summary>
        ///  收费状态： 1 正常收费   2 放弃支付   3 计时器错误  4 俭点器错误4站点连接错误  5 信息 生成错误  6   7 行驶证错误  8  IC 卡对帐  9 入场对帐不平10 放弃支付抛卡11 加密过程出错 12  检索到多条黑名单记录 13  调用黑卡监控接口失败 14 预支付  15  终止支付(开通了员工收费 管理保留类型，赋值为 true，故院路北三楼参加试点 的 3 个岗亭需要根据实际情况赋值) 
        /// </summary>
        [DataMember(Name = "payStatus")]
        public int PayStatus
        {
            get { return _payStatus; }
            set { _payStatus = value; }
        }

        private UmsParkingPayNotifyRequestDataReserved _reserved = null;

        /// <summary>
        /// 扩展字段
        /// </summary>
        [DataMember(Name = "reserved")]
        public UmsParkingPayNotifyRequestDataReserved Reserved
        {
            get { return _reserved; }
            set { _reserved = value; }
        }


        /// <summary>
        /// ExtraInfo reuses UmsParkingPayQueryResponseExt, so this notify and that query type share
        /// one extension shape.
        /// </summary>
        private UmsParkingPayQueryResponseExt _extraInfo = null;

        /// <summary>
        /// 扩展信息
        /// </summary>
        [DataMember(Name = "extraInfo")]
        public UmsParkingPayQueryResponseExt ExtraInfo
        {
            get { return _extraInfo; }
            set { _extraInfo = value; }
        }
    }

}
