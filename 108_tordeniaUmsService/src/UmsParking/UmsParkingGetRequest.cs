/*
 * Serves as the base request type for the GET-style parking calls and adds a numeric timestamp to
 * the AppId from UmsParkingRequest. The KnownType attributes list the three derived query
 * requests, so DataContract serialization accepts them where this base type is declared.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银商停车GET请求参数类型类。
    /// </summary>
    [DataContract]
    [KnownType(typeof(UmsParkingPayPreQueryRequest))]
    [KnownType(typeof(UmsParkingPayQueryRequest))]
    [KnownType(typeof(UmsParkingRefundQueryRequest))]
    [Serializable]
    public class UmsParkingGetRequest : UmsParkingRequest
    {
        /// <summary>
        /// 获取或设置时间戳。
        /// </summary>
        /// <remarks>
        /// yyyy-mm-dd hh:mm:ss格式的时间戳；时区GMT+8 beijing。为必填字段。
        /// </remarks>
        [DataMember(Name = "timestamp")]
        public long Timestamp { get; set; }

        /// <summary>
        /// 初始化<see cref="UmsParkingGetRequest"/>类的新实例。
        /// </summary>
        public UmsParkingGetRequest()
        {
            // The timestamp is taken once, when the object is built. An instance sent later or
            // sent again keeps its original value.
            this.Timestamp = DateUtil.CreateTimestamp();
        }

        /// <summary>
        /// 用 appId 初始化<see cref="UmsParkingGetRequest"/>类的新实例。
        /// </summary>
        /// <param name="appId">[in]用户的appId。</param>
        public UmsParkingGetRequest(string appId)
            : base(appId)
        {
            this.Timestamp = DateUtil.CreateTimestamp();
            // The AppId is assigned here as well as passed to the base constructor, so it holds
            // appId whatever the base does with it.
            this.AppId = appId;
        }
    }
}
