/*
 * Models a refund status query for the car-park gateway. It adds the merchant order number
 * (orderId) and the refund serial number (upRefundId) to UmsParkingGetRequest, which receives the
 * appId through the constructors.
 */
using System;
using System.Xml.Serialization;
using tordenia.Util;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 退款状态查询申请
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingRefundQueryRequest : UmsParkingGetRequest
    {
        //停车场商户订单号
        private string outTradeNo;

        //退款流水号
        private string upRefundId;

        /// <summary>
        /// 商户订单号
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo
        {
            get { return this.outTradeNo; }
            set { this.outTradeNo = value; }
        }

        /// <summary>
        /// 退款流水号(联系银联支持)
        /// </summary>
        [DataMember(Name = "upRefundId")]
        public string UpRefundId
        {
            get { return this.upRefundId; }
            set { this.upRefundId = value; }
        }

        public UmsParkingRefundQueryRequest()
        {

        }

        public UmsParkingRefundQueryRequest(string appId)
            : base(appId)
        {
        }

        /// <summary>
        /// appId goes to the base class, and the two identifiers are stored unchecked, so null or
        /// empty values pass straight through.
        /// </summary>
        public UmsParkingRefundQueryRequest(string appId, string outTradeNo, string upRefundId)
            : base(appId)
        {
            this.OutTradeNo = outTradeNo;
            this.UpRefundId = upRefundId;
        }
    }
}
