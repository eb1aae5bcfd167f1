/*
 * Request body for the "bills.getQRCode" message, built on PosC2BRequest and adding bill, amount,
 * goods, callback and buyer identity fields. Every member is marked EmitDefaultValue = false, so a
 * null string, a null goods list or a zero TotalAmount is left out of the serialized body instead
 * of being sent as null or 0. Every constructor fixes the message type to "bills.getQRCode" and
 * the institution id to "QRPAYDEFAULT". The parameterless one sets them through properties; the
 * others pass them to the base constructor along with the caller's values.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.UmsService.PosC2B
{
    /// <summary>
    /// 生成订单二维码请求体
    /// </summary>
    [DataContract]
    public class PosC2BGetQrcodeRequest:PosC2BRequest
    {


        /// <summary>
        /// 账单描述
        /// </summary>
        private string billDesc;
        [DataMember(Name = "billDesc", EmitDefaultValue = false)]
        public string BillDesc
        {
            get { return billDesc; }
            set { billDesc = value; }
        }

        /// <summary>
        /// 支付金额，分
        /// </summary>
        private int totalAmount;
        /// <summary>
        /// Because of EmitDefaultValue = false, an amount of 0 is omitted rather than sent, while
        /// 1250 fen is sent as 1250, meaning 12.50 in whole units. As an int it tops out at
        /// 2,147,483,647 fen.
        /// </summary>
        [DataMember(Name = "totalAmount", EmitDefaultValue = false)]
        public int TotalAmount
        {
            get { return totalAmount; }
            set { totalAmount = value; }
        }


        /// <summary>
        /// 支付商品
        /// </summary>
        private List<PosC2BPayGood> goods;
        /// <summary>
        /// Only a null list is omitted; an empty list is not a default value and is serialized as
        /// an empty array.
        /// </summary>
        [DataMember(Name = "goods", EmitDefaultValue = false)]
        public List<PosC2BPayGood> Goods
        {
            get { return goods; }
            set { goods = value; }
        }

        /// <summary>
        /// 商户支付方ID
        /// </summary>
        private string memberId;
        [DataMember(Name = "memberId", EmitDefaultValue = false)]
        public string MemberId
        {
            get { return memberId; }
            set { memberId = value; }
        }

        /// <summary>
        /// 商户侧收银台编号
        /// </summary>
        private string counterNo;
        [DataMember(Name = "counterNo", EmitDefaultValue = false)]
        public string CounterNo
        {
            get { return counterNo; }
            set { counterNo = value; }
        }

        /// <summary>
        /// 交易超时时间
        /// </summary>
        private string expireTime;
        /// <summary>
        /// Passed through as a string; this class does not format or validate the time.
        /// </summary>
        [DataMember(Name = "expireTime", EmitDefaultValue = false)]
        public string ExpireTime
        {
            get { return expireTime; }
            set { expireTime = value; }
        }
        /// <summary>
        /// 支付结果通知地址
        /// </summary>
        private string notifyUrl;
        [DataMember(Name = "notifyUrl", EmitDefaultValue = false)]
        public string NotifyUrl
        {
            get { return notifyUrl; }
            set { notifyUrl = value; }
        }

        /// <summary>
        ///  页面跳转url
        /// </summary>
        private string returnUrl;
        [DataMember(Name = "returnUrl", EmitDefaultValue = false)]
        public string ReturnUrl
        {
            get { return returnUrl; }
            set { returnUrl = value; }
        }

        /// <summary>
        /// 用于生成二维码的信息ID
        /// </summary>
        private string qrcodeId;
        /// <summary>
        /// The wire name is "qrCodeId" with a capital C, unlike the spelling of the property and
        /// field.
        /// </summary>
        [DataMember(Name = "qrCodeId", EmitDefaultValue = false)]
        public string QrcodeId
        {
            get { return qrcodeId; }
            set { qrcodeId = value; }
        }

        /// <summary>
        /// 商户授权给渠道的产品ID或商户上送的标签
        /// </summary>
        private string systemId;
        [DataMember(Name = "systemId", EmitDefaultValue = false)]
        public string SystemId
        {
            get { return systemId; }
            set { systemId = value; }
        }
        /// <summary>
        /// 安全交易
        /// </summary>
        private string secureTransaction;
        [DataMember(Name = "secureTransaction", EmitDefaultValue = false)]
        public string SecureTransaction
        {
            get { return secureTransaction; }
            set { secureTransaction = value; }
        }

        /// <summary>
        /// 钱包参数
        /// </summary>
        private string walletOption;

        [DataMember(Name = "walletOption", EmitDefaultValue = false)]
        public string WalletOption
        {
            get { return walletOption; }
            set { walletOption = value; }
        }

        #region 银联支付业务扩充字段
        /// <summary>
        /// 姓名
        /// </summary>
        private string name;
        /// <summary>
        /// Like every other member, these buyer identity fields are omitted when null, so a request
        /// without them carries none of these keys.
        /// </summary>
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 手机号码
        /// </summary>
        private string mobile;
        [DataMember(Name = "mobile", EmitDefaultValue = false)]
        public string Mobile
        {
            get { return mobile; }
            set { mobile = value; }
        }
        /// <summary>
        /// 证件类型
        /// </summary>
        private string certType;
        [DataMember(Name = "certType", EmitDefaultValue = false)]
        public string CertType
        {
            get { return certType; }
            set { certType = value; }
        }

        /// <summary>
        /// 证件号码
        /// </summary>
        private string certNo;
        [DataMember(Name = "certNo", EmitDefaultValue = false)]
        public string CertNo
        {
            get { return certNo; }
            set { certNo = value; }
        }

        /// <summary>
        /// 是否固定买家，需要同时上送姓名、手机号、证件类型和证件号
        /// </summary>
        private String fixBuyer;
        /// <summary>
        /// The class does not check that Name, Mobile, CertType and CertNo are present when
        /// FixBuyer is set; the caller has to supply them together.
        /// </summary>
        [DataMember(Name = "fixBuyer", EmitDefaultValue = false)]
        public string FixBuyer
        {
            get { return fixBuyer; }
            set { fixBuyer = value; }
        }
        #endregion

        /// <summary>
        /// Sets only the message type and institution id; the timestamp, mid, tid and bill values
        /// that the other constructors take stay unset until assigned.
        /// </summary>
        public PosC2BGetQrcodeRequest()
        {
            MsgType = "bills.getQRCode";
            InstMid = "QRPAYDEFAULT";
        }

        /// <summary>
        /// Forwards the caller's msgSrc, timestamp, mid, tid, bill number and bill date to the
        /// base, together with the fixed message type and institution id. The overload below does
        /// the same with msgSrc null.
        /// </summary>
        public PosC2BGetQrcodeRequest(string msgSrc, DateTime requestTimestamp, string mid, string tid, string billNo, DateTime billDate)
            : base(msgSrc, "bills.getQRCode", requestTimestamp, mid, tid, "QRPAYDEFAULT", billNo, billDate)
        {

        }

        /// <summary>
        /// Passes null for msgSrc and the fixed "bills.getQRCode" message type, like the other
        /// constructors.
        /// </summary>
        public PosC2BGetQrcodeRequest( DateTime requestTimestamp, string mid, string tid, string billNo, DateTime billDate)
            : base(null,"bills.getQRCode", requestTimestamp, mid, tid, "QRPAYDEFAULT", billNo, billDate)
        {

        }
    }
}
