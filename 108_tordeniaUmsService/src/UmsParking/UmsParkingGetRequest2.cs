/*
 * Intermediate request type for GET calls that adds no members to the base request. Its KnownType
 * list names two subclasses, so data-contract serialization can handle them through this type.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// GET请求基础对象
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(UmsParkingRealtimeStatusQueryRequest))]
    [KnownType(typeof(UmsParkingOrderRequest))]
    public class UmsParkingGetRequest2 : UmsParkingRequest
    {
        #region 构造函数

        public UmsParkingGetRequest2()
            : base()
        {

        }

        public UmsParkingGetRequest2(string appId)
            : base(appId)
        {
            AppId = appId;
        }

        #endregion
    }
}
