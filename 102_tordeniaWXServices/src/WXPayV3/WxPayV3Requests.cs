using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace tordenia.WXServices.WXPayV3
{
    /// <summary>
    /// 微信支付V3 退款申请参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class RefundRequest
    {
        [DataMember(EmitDefaultValue = false)]
        public string out_trade_no { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string out_refund_no { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string reason { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string notify_url { get; set; }

        [DataMember]
        public AmountRefund amount { get; set; }
    }

    /// <summary>
    /// 退款金额 (分)
    /// </summary>
    [Serializable]
    [DataContract]
    public class AmountRefund
    {
        [DataMember]
        public int refund { get; set; }

        [DataMember]
        public int total { get; set; }

        [DataMember]
        public string currency { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public List<FundsFromItem> from { get; set; }
    }

    /// <summary>
    /// 退款出资账户及金额
    /// </summary>
    [Serializable]
    [DataContract]
    public class FundsFromItem
    {
        [DataMember]
        public string account { get; set; }

        [DataMember]
        public int amount { get; set; }
    }

    /// <summary>
    /// 优惠商品信息
    /// </summary>
    [Serializable]
    [DataContract]
    public class GoodsDetail
    {
        [DataMember]
        public string merchant_goods_id { get; set; }

        [DataMember]
        public int unit_price { get; set; }

        [DataMember]
        public int refund_amount { get; set; }

        [DataMember]
        public int refund_quantity { get; set; }
    }

    /// <summary>
    /// 微信支付分停车入场参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class ParkInRequest
    {
        [DataMember(EmitDefaultValue = false)]
        public string out_parking_no { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string plate_number { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string plate_color { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string notify_url { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string start_time { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string parking_name { get; set; }

        [DataMember]
        public int free_duration { get; set; }
    }

    /// <summary>
    /// 平台证书列表
    /// </summary>
    [Serializable]
    [DataContract]
    public class CertificatesListRes
    {
        [DataMember]
        public List<CertificatesRes> data { get; set; }
    }

    /// <summary>
    /// 平台证书 (desKey: the certificate decrypted with the APIv3 key)
    /// </summary>
    [Serializable]
    [DataContract]
    public class CertificatesRes
    {
        [DataMember]
        public string serial_no { get; set; }

        [DataMember]
        public string effective_time { get; set; }

        [DataMember]
        public string expire_time { get; set; }

        [DataMember]
        public EncryptCertificate encrypt_certificate { get; set; }

        public string desKey { get; set; }
    }

    /// <summary>
    /// 加密的平台证书
    /// </summary>
    [Serializable]
    [DataContract]
    public class EncryptCertificate
    {
        [DataMember]
        public string algorithm { get; set; }

        [DataMember]
        public string nonce { get; set; }

        [DataMember]
        public string associated_data { get; set; }

        [DataMember]
        public string ciphertext { get; set; }
    }
}
