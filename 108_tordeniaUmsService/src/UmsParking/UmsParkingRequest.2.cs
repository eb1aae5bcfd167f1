/*
 * Query requests for the parking service that carry a creation timestamp. UmsParkingGetRequest
 * stamps Timestamp from DateUtil.CreateTimestamp in both constructors. Its KnownType list lets the
 * listed query subclasses serialize where this base type is declared. UmsParkingPayQueryRequest
 * adds the order id, sent as "orderId".
 */
using System;
using System.Runtime.Serialization;
using tordenia.Util;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 基础请求体
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsParkingPayPreQueryRequest))]
    [KnownType(typeof(UmsParkingPayQueryRequest))]
    [KnownType(typeof(UmsParkingRefundQueryRequest))]
    public class UmsParkingGetRequest : UmsParkingRequest
    {
        private long timestamp;
        [DataMember(Name = "timestamp")]
        public long Timestamp
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        public UmsParkingGetRequest()
        {
            Timestamp = DateUtil.CreateTimestamp();
        }

        public UmsParkingGetRequest(string appId)
            : base(appId)
        {
            Timestamp = DateUtil.CreateTimestamp();
            AppId = appId;
        }
    }


    /// <summary>
    /// 缴费查询
    /// </summary>
    [DataContract]
    public class UmsParkingPayQueryRequest : UmsParkingGetRequest
    {
        private string outTradeNo;
        [DataMember(Name = "orderId")]
        public string OutTradeNo
        {
            get { return outTradeNo; }
            set { outTradeNo = value; }
        }

        public UmsParkingPayQueryRequest()
            : base()
        {
        }
        /// <summary>
        /// The implicit call to the parameterless base constructor sets Timestamp first; then AppId
        /// and the order id are assigned.
        /// </summary>
        public UmsParkingPayQueryRequest(string appId, string outTradeNo)
        {
            AppId = appId;
            OutTradeNo = outTradeNo;
        }
    }
}
