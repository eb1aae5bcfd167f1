/*
 * Request body for a pay call that sends the scanned QR code, merchant ID, trade number, date,
 * time and amount, each as a string under its snake_case key. The class has both [Serializable]
 * and [DataContract], so binary serializers copy the private fields while contract serializers use
 * the DataMember names. Six members are always written, and five optional ones are dropped when
 * null.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.ICBC
{
    [Serializable]
    [DataContract]
    public class ICBCB2CPayRequest
    {
        private string merId;
        private string qrCode;
        private string outTradeNo;
        private string tradeDate;
        private string tradeTime;
        private string attach;
        private string orderAmt;
        private string subAppId;
        private string goodsTag;
        private string goodsDetail;
        private string deviceInfo;
        /// <summary>
        /// These six members keep the default EmitDefaultValue, so a null value is still written as
        /// its key with a null.
        /// </summary>
        [DataMember(Name = "mer_id")]
        public string MerId
        {
            get{return merId;}
            set{merId = value;}
        }
        [DataMember(Name = "qr_code")]
        public string QrCode
        {
            get{return qrCode;}
            set{qrCode = value;}
        }
        [DataMember(Name = "out_trade_no")]
        public string OutTradeNo
        {
            get{return outTradeNo;}
            set{outTradeNo = value;}
        }
        [DataMember(Name = "trade_date")]
        public string TradeDate
        {
            get{return tradeDate;}
            set{tradeDate = value;}
        }
        [DataMember(Name = "trade_time")]
        public string TradeTime
        {
            get{return tradeTime;}
            set{tradeTime = value;}
        }
        /// <summary>
        /// EmitDefaultValue = false leaves attach out of the output entirely when it is null, and
        /// the same applies to the other optional members below.
        /// </summary>
        [DataMember(Name = "attach", EmitDefaultValue = false, IsRequired = false)]
        public string Attach
        {
            get{return attach;}
            set{attach = value;}
        }
        /// <summary>
        /// The amount is a preformatted string, so the serializer does no numeric formatting or
        /// rounding on it.
        /// </summary>
        [DataMember(Name = "order_amt")]
        public string OrderAmt
        {
            get{return orderAmt;}
            set{orderAmt = value;}
        }
        [DataMember(Name = "sub_app_id", EmitDefaultValue = false, IsRequired = false)]
        public string SubAppId
        {
            get{return subAppId;}
            set{subAppId = value;}
        }
        [DataMember(Name = "goods_tag", EmitDefaultValue = false, IsRequired = false)]
        public string GoodsTag
        {
            get{return goodsTag;}
            set{goodsTag = value;}
        }
        [DataMember(Name = "goods_detail", EmitDefaultValue = false, IsRequired = false)]
        public string GoodsDetail
        {
            get{return goodsDetail;}
            set{goodsDetail = value;}
        }
        [DataMember(Name = "device_info", EmitDefaultValue = false, IsRequired = false)]
        public string DeviceInfo
        {
            get{return deviceInfo;}
            set{deviceInfo = value;}
        }
    }
}
