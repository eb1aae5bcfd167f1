using tordenia.os.Util;
using System;

namespace tordenia.os.Custom.Zenrerio
{
    /// <summary>
    /// Payment result message. Every member is IsRequired with EmitDefaultValue true, so empty
    /// strings and zero amounts are still written out.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    public class ZenrerioMQPayResult
    {
        public ZenrerioMQPayResult()
        {
            // The strings start as "" rather than null, so a required member never serializes as
            // null when the caller leaves it unset.
            this.plateNo = "";
            this.billID = "";
            // The placeholder time follows the "yyyy-MM-dd HH:mm:ss" layout that dealTime also
            // uses.
            this.billTime = "1971-01-01 00:00:01";
            this.shouldPay = 0;
            this.payStatus = 0;
            this.actualPay = 0;
            this.dealTime = "1971-01-01 00:00:01";
            this.orderCode = "";
            // paidType and payType both default to 1, which the listed value ranges allow.
            this.paidType = 1;
            this.payType = 1;
        }
        /// <summary>
        /// 车牌号
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string plateNo { get; set; }
        /// <summary>
        /// 停车场记录唯一编号
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string billID { get; set; }

        /// <summary>
        /// billTime is a plain string, so its date format is not checked here.
        /// </summary>
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string billTime { get; set; }
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int shouldPay { get; set; }
        // {"paramName": "payStatus", "required": true, "validate": true, "role": "国标参数表（第18项）", "unit": "中文", "valueType": "静态值", "desc": "0未  1已 2无需缴费", "valueRange": "0,1,2", "reserveValue":"", "maxLength": 64, "requireValue":0},
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int payStatus { get; set; }
        //{"paramName": "actualPay", "required": true, "validate": true, "role": "国标参数表（第19项）", "unit": "元", "valueType": "静态值", "desc": "实际支付金额", "valueRange": "", "reserveValue":"", "minValue": 0.0, "maxValue": 100000000.0},
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int actualPay { get; set; }
        //{"paramName": "dealTime", "required": true, "validate": true, "role": "国标参数表（第20项）", "unit": "中文", "valueType": "静态值", "desc": "缴费时间", "valueRange": "", "reserveValue":"", "maxLength": 64, "format": "yyyy-MM-dd_HH:mm:ss"},
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string dealTime { get; set; }
        //{"paramName": "orderCode", "required": false, "validate": false, "role": "国标参数表（第21项）", "unit": "中文", "valueType": "静态值", "desc": "缴费订单号", "valueRange": "", "reserveValue":"", "maxLength": 64},
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public string orderCode { get; set; }
        //{"paramName": "paidType", "required": true, "validate": true, "role": "国标参数表（第20项）", "unit": "中文", "valueType": "静态值", "desc": "1:停车 2:缴费", "valueRange": "1,2", "reserveValue":"", "maxLength": 64, "requireValue":1},

        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int paidType { get; set; }
        //{"paramName": "payType", "required": true, "validate": true, "role": "国标参数表（第21项）", "unit": "中文", "valueType": "静态值", "desc": "1:现金 2:微信支付 3:支付宝支付 4:银联支付 5:人工减免 6:人工减免 其它:其它", "valueRange": "1,2,3,4,5,6", "maxLength": 64, "reserveValue":"", "requireValue":1},
        [System.Runtime.Serialization.DataMember(IsRequired = true, EmitDefaultValue = true)]
        public int payType { get; set; }
    }
}
