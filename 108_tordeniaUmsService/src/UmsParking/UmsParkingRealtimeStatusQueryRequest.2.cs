/*
 * Request for a real-time status query with one extra field, the park code. It serializes under
 * the name parkId rather than the property name; appId and signature come from the base request.
 */
using tordenia.Util;
using System;
using System.Runtime.Serialization;

namespace tordenia.UmsService.UmsParking
{
    /// <summary>
    /// 银联智慧停车实时在线状态查询请求参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class UmsParkingRealtimeStatusQueryRequest : UmsParkingGetRequest2
    {
        #region 属性定义

        /// <summary>
        /// 停车场编号
        /// </summary>
        [DataMember(Name = "parkId")]
        public string ParkCode
        {
            get;
            set;

        }
        #endregion 属性定义

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public UmsParkingRealtimeStatusQueryRequest()
        {

        }
        #endregion
    }
}
