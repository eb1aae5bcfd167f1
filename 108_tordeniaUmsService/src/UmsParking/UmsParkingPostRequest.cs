/*
 * Base for park self-run request types that carry a timestamp on top of the fields of
 * UmsParkingRequest. Both constructors stamp the current time from DateUtil.CreateTimestamp. The
 * KnownType attributes list the three subclasses so data contract serialization can handle them
 * through this base type.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using tordenia.Util;
namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联园区自营车无感支付请求基类。子类：
    /// <see cref="UmsParkingInRequest"/>
    /// <see cref="UmsParkingRefundRequest"/>
    /// <see cref="UmsParkingPayRequest"/>
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsParkingInRequest))]
    [KnownType(typeof(UmsParkingRefundRequest))]
    [KnownType(typeof(UmsParkingPayRequest))]
    public class UmsParkingPostRequest: UmsParkingRequest
    {
        /// <summary>
        /// 时间戳
        /// </summary>
        [DataMember(Name = "timestamp")]
        public Int64 Timestamp { get; set; }

        public UmsParkingPostRequest()
        {
            // The timestamp is taken when the object is built, not when it is sent.
            Timestamp = DateUtil.CreateTimestamp();
        }

        public UmsParkingPostRequest(string appId) : base(appId)
        {
            Timestamp = DateUtil.CreateTimestamp();
            // AppId is assigned again here after being passed to the base constructor.
            AppId = appId;
        }
    }
}
