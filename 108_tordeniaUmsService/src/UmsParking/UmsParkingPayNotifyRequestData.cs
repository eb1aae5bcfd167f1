/*
 * Payload of a payment-success notification. It holds ids, amount, status and two nested objects.
 * Two wire names differ from the property names: OutTradeNo is serialized as orderId, and the
 * extra information uses a query-response type.
 */
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking 
{
    /// <summary>
    /// 支付成功的推送 回调
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingPayNotifyRequestData
    {
        /// <summary>
        ///停车端支付流水号
        /// </summary>
        [DataMember(Name = "syncId")]
        public string SyncId {
            get;
            set;
        }

        /// <summary>
        ///外部支付订单号 有此字段则必传
        /// </summary>
        [DataMember(Name = "orderId")]
        public string OutTradeNo {
            // The property is named OutTradeNo, but the wire name is "orderId".
            get;
            set;
        }

        /// <summary>
        ///有此字段则必传
        /// </summary>
        [DataMember(Name = "upOrderId")]
        public string UpOrderId {
            get; 
            set;
        }

        /// <summary>
        ///支付费用
        /// </summary>
        [DataMember(Name = "payAmount")]
        public int PayAmount { 
            // An int, so a missing value reads as 0 instead of null. The unit is not defined here.
            get;
            set;
        }

        /// <summary>
        /// 支付状态
        /// </summary>
        [DataMember(Name = "payStatus")]
        public int PayStatus {
            // A numeric status code whose values this class does not define. A missing value reads
            // as 0.
            get;
            set;
        }

        /// <summary>
        /// 保留字段 
        /// </summary>
        [DataMember(Name = "reserved")]
        public UmsParkingPayNotifyRequestDataReserved Reserved {
            get;
            set;
        }

        /// <summary>
        /// 扩展信息 
        /// </summary>
        [DataMember(Name = "extraInfo")]
        public UmsParkingPayQueryResponseExt ExtraInfo { 
            // Reuses UmsParkingPayQueryResponseExt, so this notification shares its extra-info
            // shape with the query response.
            get;
            set;
        }
    }

}
